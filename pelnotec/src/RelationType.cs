namespace pelnotec
{
    /// <summary>
    /// The kind of a link between two tasks; each subclass sets its two-letter abbreviation.
    /// </summary>
    public abstract class RelationType
    {
        public string Abbreviation { get; protected set; }
    }
}
