using System;

namespace pelnotec
{
    /// <summary>
    /// An amount of money per unit of time, e.g. 50 per hour.
    /// </summary>
    public class Rate
    {
        public Rate(double aValue)
        {
            this.Value = aValue;
        }

        public double Value { get; private set; }
    }

    public class StandardRate
    {
        public StandardRate(Rate aRate)
        {
            this.Rate = aRate;
        }

        public Rate Rate { get; private set; }
    }

    public class OvertimeRate
    {
        public OvertimeRate(Rate aRate)
        {
            this.Rate = aRate;
        }

        public Rate Rate { get; private set; }
    }

    public class CostPerUse
    {
        public CostPerUse(double aValue)
        {
            this.Value = aValue;
        }

        public double Value { get; private set; }
    }

    public class CostRateEffectiveDate
    {
        public CostRateEffectiveDate(DateTime aDateTime)
        {
            this.Value = aDateTime;
        }

        public DateTime Value { get; private set; }
    }

    /// <summary>
    /// One entry of a resource's cost rate table; any part may be missing (null).
    /// </summary>
    public class CostRate
    {
        public StandardRate StandardRate { get; set; }

        public OvertimeRate OvertimeRate { get; set; }

        public CostPerUse CostPerUse { get; set; }

        public CostRateEffectiveDate EffectiveDate { get; set; }
    }
}
