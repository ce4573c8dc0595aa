/*
 * Status records for a periodic task's previous and next runs, for the reporting cycle's state and
 * outcome, and for a location's identity. Each status type with a Default builds it fresh on every
 * read.
 */
using System;
using System.Runtime.Serialization;


namespace AgentCore.Data.Remote
{

    public class PeriodicalTaskStatus
    {

        [DataMember]
        public DateTime? PreviousRunAt { get; set; }

        [DataMember]
        public DateTime? NextRunAt { get; set; }

        [DataMember]
        public bool IsRunning { get; set; }

        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// Before any run: not running, status "-" and no run times.
        /// </summary>
        public static PeriodicalTaskStatus Default => new PeriodicalTaskStatus
        {
            IsRunning = false,
            Status = "-",
            PreviousRunAt = null,
            NextRunAt = null
        };
    }

    [DataContract]
    public class ReportingStatus
    {

        [DataMember]
        public DateTime? LastReportAt { get; set; }

        [DataMember]
        public bool IsBusy { get; set; }

        [DataMember]
        public DateTime? NextAt { get; set; }

        [DataMember]
        public bool PreviousReportSuccess { get; set; }

        [DataMember]
        public string PreviousReportStatus { get; set; }

        /// <summary>
        /// PreviousReportSuccess starts true with an empty status text; IsBusy stays at its false
        /// default.
        /// </summary>
        public static ReportingStatus Default => new ReportingStatus
        {
            LastReportAt = null,
            PreviousReportStatus = "",
            PreviousReportSuccess = true,
            NextAt = null
        };
    }

    [DataContract]
    public class LocationInfo
    {
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string CompanyName { get; set; }
    }
}
