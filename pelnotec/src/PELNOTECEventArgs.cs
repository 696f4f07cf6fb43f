using System;

namespace pelnotec
{
    public class PELNOTECEventArgs : EventArgs
    {

        /// <summary>
        /// Leaves PELNOTECAction null, so handlers must allow a missing action name.
        /// </summary>
        public PELNOTECEventArgs()
        {
        }

        public PELNOTECEventArgs(string pelnotecAction)
        {
            this.PELNOTECAction = pelnotecAction;
        }

        public string PELNOTECAction { get; set; }

    }
}
