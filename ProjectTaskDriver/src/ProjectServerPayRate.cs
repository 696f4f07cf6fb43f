using System;
using SPACommon;
using PDS = ProjectTaskDriver.ProjectService.ProjectDataSet;

namespace ProjectTaskDriver
{
    /// <summary>
    /// The pay rate of a Project Server resource, from its row: standard and overtime rate and
    /// cost per use, which hold from the start (no effective date). A missing value reads as 0.
    /// </summary>
    public class ProjectServerPayRate : IPayRate
    {
        private double standardRate;
        private double overtimeRate;
        private double costPerUse;

        public bool CanConvert(object o)
        {
            return o is PDS.ProjectResourceRow;
        }

        public IPayRate Convert(object o)
        {
            PDS.ProjectResourceRow res = o as PDS.ProjectResourceRow;
            standardRate = res.IsRES_STD_RATENull() ? 0 : res.RES_STD_RATE;
            overtimeRate = res.IsRES_OVT_RATENull() ? 0 : res.RES_OVT_RATE;
            costPerUse = res.IsRES_COST_PER_USENull() ? 0 : res.RES_COST_PER_USE;
            return this;
        }

        public double StandardRate
        {
            get { return standardRate; }
        }

        public double OvertimeRate
        {
            get { return overtimeRate; }
        }

        public DateTime EffectiveDate
        {
            get { return DateTime.MinValue; }
        }

        public double CostPerUse
        {
            get { return costPerUse; }
        }
    }
}
