using System.Linq;
using System;

namespace ProjectTaskDriver
{
    using Microsoft.Office.Project.Server.Library;
    using Microsoft.Office.Interop.MSProject;
    using System.Xml.Serialization;
    using System.Web;
    using SPAInternal;
    using SPACommon;

    ///--<summary>
    ///-- A PayRate class defines a resource payrate.
    ///-- In MS Project, task rate table has no effective data column. 
    ///-- The only effective rate is resource cost rate table. 
    ///-- The "AssignmentRateChanged" event on ClusterAssignement object
    ///-- always refers to effective resource rate. And it seems that it does not 
    ///-- care whether or not MS Project is using scheduling engine. So no need
    ///-- to check what rate should be returned in "GetPayRate" of ClusterResource.
    ///-- It is always from resource cost rate table; Also "RateChanged" event of
    ///-- ClusterTask returns nothing if MS Project *Use Task Rate Table* is a 
    ///-- project-level option.
    ///--<summary>
    public class ProjectPayRate : SPACommon.IPayRate
    {
        #region Private members    

        // The standard rate of pay for resource.
        private double standardRate;

        // The overtime rate of pay for resource.
        private double overtimeRate;

        // The effective date of this PayRate. 
        // MS Project does not use this field.
        //
        private DateTime effectiveDate;

        // The cost per use of pay for resource.
        private double costPerUse;

        #endregion // Private members        

        #region Constructors
        /// <summary>
        /// This constructor creates IPayRate object from an MS Project PayRate object.
        /// </summary>
        public ProjectPayRate(PayRate payRate)
        {
            // The constructor delegates to Convert, so every field is filled from the interop
            // PayRate before the object is returned; there is no other way to set these values.
            Convert(payRate);
        }

        #endregion // Constructors
        #region IConverter Members

        /// <summary>
        /// Checks only the runtime type and never inspects the value; a null argument gives false.
        /// </summary>
        public bool CanConvert(Object o)
        {
            bool result = false;
            if (o is PayRate)
            {
                result = true;
            }

            return (result);
        }

        /// <summary>
        /// The object is cast with "as", so anything that is not a PayRate gives null and the first
        /// property read throws; call CanConvert first. Convert overwrites all four fields and
        /// returns this instance rather than a new one.
        /// </summary>
        public IPayRate Convert(Object o)
        {
            PayRate payRate = o as PayRate;
            standardRate = ProjectUtils.ParseProjectDouble(payRate.StandardRate);
            overtimeRate = ProjectUtils.ParseProjectDouble(payRate.OvertimeRate);
            // The effective date is read here even though MS Project does not use it for task
            // rates; only the resource cost rate table carries one.
            effectiveDate = ProjectUtils.ParseProjectDate(payRate.EffectiveDate);
            costPerUse = ProjectUtils.ParseProjectDouble(payRate.CostPerUse);
            return this;
        }
        #endregion
        #region Public Properties

        public double StandardRate
        {
            get 
            {
                return standardRate;
            }
        }

        public double OvertimeRate
        {
            get
            {
                return overtimeRate;
            }
        }

        public DateTime EffectiveDate
        {
            get
            {
                return effectiveDate;
            }
        }

        public double CostPerUse
        {
            get
            {
                return costPerUse;
            }
        }
        #endregion        
    }
}
