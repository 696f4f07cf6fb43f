/*
 * Plain settable record pairing a resource id and a task id with a name and two costs.
 */
namespace ProjectTaskDriver
{
    public class PrimaveraTaskResource
    {
        public int ResourceId { get; set; }
        public int TaskId { get; set; }

        public string ResourceName { get; set; }

        public double CostPerQty { get; set; }
        public double TargetCost { get; set; }
    }
}
