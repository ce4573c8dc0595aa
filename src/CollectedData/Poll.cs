/*
 * Base for poll runs: optional Id, start, end and optional report dates, with Complete and Cancel
 * left abstract for subclasses.
 */
using System;

namespace AgentCore.Data.CollectedData
{
    public abstract class Poll : IPoll
    {
        public abstract void Complete();
        public abstract void Cancel();
        public virtual long? Id { get; set; }
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual DateTime? ReportDate { get; set; }
    }
}
