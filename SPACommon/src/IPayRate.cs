using System;

namespace SPACommon
{
    /// <summary>
    /// One cost rate of a resource. CanConvert tells whether Convert can read the given source
    /// object; Convert returns a filled pay rate.
    /// </summary>
    public interface IPayRate
    {
        bool CanConvert(object o);

        IPayRate Convert(object o);

        double StandardRate { get; }

        double OvertimeRate { get; }

        DateTime EffectiveDate { get; }

        double CostPerUse { get; }
    }
}
