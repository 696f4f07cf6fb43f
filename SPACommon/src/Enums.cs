namespace SPACommon
{
    /// <summary>
    /// Task constraint kinds, numbered as Microsoft Project numbers them. The providers spell them
    /// differently, so each further name is an alias of the same value.
    /// </summary>
    public enum ConstraintType
    {
        None = -1,
        AsSoonAsPossible = 0,
        AsLateAsPossible = 1,
        MustStartOn = 2,
        MustFinishOn = 3,
        StartNoEarlierThan = 4,
        StartNoLaterThan = 5,
        FinishNoEarlierThan = 6,
        FinishNoLaterThan = 7,

        ASAP = AsSoonAsPossible,
        As_Soon_As_Possible = AsSoonAsPossible,
        ALAP = AsLateAsPossible,
        MSO = MustStartOn,
        MSON = MustStartOn,
        MFO = MustFinishOn,
        MFON = MustFinishOn,
        SNET = StartNoEarlierThan,
        SNLT = StartNoLaterThan,
        FNET = FinishNoEarlierThan,
        FNLT = FinishNoLaterThan
    }

    /// <summary>
    /// When a resource's cost is accrued.
    /// </summary>
    public enum AccrueAt
    {
        NONE = 0,
        START = 1,
        END = 2,
        PRORATED = 3,

        AtBeginning = START,
        AtEnd = END,
        Prorated = PRORATED
    }

    /// <summary>
    /// The kind of a resource: work (people and equipment), material, or a generic placeholder.
    /// </summary>
    public enum ProjectResourceType
    {
        WORK = 0,
        MATERIAL = 1,
        GenericResource = 2,

        WorkResource = WORK,
        Resource = WORK,
        MaterialResource = MATERIAL,
        Material = MATERIAL
    }
}
