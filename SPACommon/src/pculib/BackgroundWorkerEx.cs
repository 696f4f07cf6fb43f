using System.ComponentModel;

namespace pculib
{
    /// <summary>
    /// A background worker that reports progress with a status text and can be cancelled.
    /// </summary>
    public class BackgroundWorkerEx : BackgroundWorker
    {
        public BackgroundWorkerEx()
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Raises ProgressChanged with the percentage and the status text as its user state.
        /// </summary>
        public void ReportProgress(int percentProgress, string status)
        {
            base.ReportProgress(percentProgress, status);
        }
    }
}
