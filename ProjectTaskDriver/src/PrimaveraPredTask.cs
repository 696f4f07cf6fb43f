using System;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Not to be used: Predecessors are modeled directly on the PrimaveraTask
    /// </summary>
    public class PrimaveraPredTask
    {
        /// <summary>
        /// The two IDs come from different numbering schemes, external for the task and internal
        /// for the predecessor, so they cannot be compared directly.
        /// </summary>
        public int TaskId { get; set; } // base task: zero based index (external ID)
        public int PredTaskId { get; set; } // pred: zero based index (internal ID)
        public String PredType { get; set; } //PC_FS PC_FF ect.
        public double LagHourCount { get; set; }

    }
}
