using System;

namespace SPACommon.Objects
{
    /// <summary>
    /// Progress of a task extraction, raised by a provider through its ExtractionUpdate handler.
    /// </summary>
    public class TaskExtractionArgs : EventArgs
    {
        public string ProjectName { get; set; }

        public string StatusText { get; set; }

        /// <summary>
        /// True when one more task was extracted.
        /// </summary>
        public bool TaskExtracted { get; set; }

        public bool NewFile { get; set; }

        public bool LastTask { get; set; }

        public int TaskCount { get; set; }

        public bool HadError { get; set; }

        public bool HadWarning { get; set; }
    }
}
