/*
 * Pairs a string value with the index of the marker it belongs to.
 */
using System.Runtime.CompilerServices;
using log4net;

namespace AgentCore.Data.CollectedData
{
    public class PrinterMarkerColorant
    {
        public long MarkerIndex { get; set; }
        public string Value { get; set; }
    }


}
