namespace pelnotec
{
    /// <summary>
    /// A resource of a project, with its cost rate table.
    /// </summary>
    public class Resource
    {
        public Resource()
        {
            CostRates = new Set<CostRate>();
        }

        public Field<int> UniqueID { get; set; }

        public Field<string> Name { get; set; }

        public Field<string> Initials { get; set; }

        public Field<ResourceKind> Kind { get; set; }

        public Field<ResourceAccrueAtKind> AccrueAt { get; set; }

        public Set<CostRate> CostRates { get; set; }
    }
}
