namespace pelnotec
{
    public interface INotifier
    {
        /// <summary>
        /// Handlers receive a PELNOTECEventArgs whose PELNOTECAction names what happened.
        /// </summary>
        event PELNOTECEventHandler PELNOTECEvent;
    }

    public delegate void PELNOTECEventHandler(object sender, PELNOTECEventArgs args);
}
