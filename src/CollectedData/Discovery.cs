/*
 * Base for discovery runs: an optional Id, start and end dates, and an abstract Complete that each
 * subclass implements.
 */
using System;

namespace AgentCore.Data.CollectedData
{
    public abstract class Discovery : IDiscovery
    {
        public abstract void Complete();
        public virtual long? Id { get; set; }
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
    }
}
