using System;
using System.Collections.Generic;
using System.Linq;
using SPACommon;
using System.Data;
using SPAInternal;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Holds one resource row read from the scheduling database. Only name, e-mail, type, budgeted
    /// cost, budgeted work, rate and max units are ever filled. Every other IResource getter
    /// throws, so callers may read only Name, EMailAddress, ResourceType, Cost, Work, StandardRate
    /// and MaxUnits.
    /// </summary>
    public class PrimaveraResource : IResource
    {
        /*The standard resource field that denotes when an actual cost will be accrued.*/
        private AccrueAt accrueAt;
        /*The standard resource field that denotes a resource's actual cost. A Cost value must existfor this field to display a value.*/
        private double actualCost;
        /*The standard resource field that denotes a resource's project-to-date overtime cost.*/
        private double actualOvertimeCost;
        /*The standard resource field that denotes a resource's project-to-date overtime work. An OvertimeWork value must exist for this field to display a value.*/
        private double actualOvertimeWork;
        /*The standard resource field that denotes the resource's actual work stored at the assignment level and summed to the resource level. A Work value must exist for this field to display a value.*/
        private double actualWork;
        /*The standard resource field that denotes the actual cost of work performed for a resource, as calculated by the EVM system.*/
        private double acwp;
        /*The standard resource field that denotes the beginning of the time frame in which a resource is available to work on tasks.*/
        private DateTime availableFrom;
        /*The standard resource field that denotes the end of the time frame in which a resource is available to work on tasks.*/
        private DateTime availableTo;
        /*The standard resource field that denotes the cost of resource assignements as entered in the Baseline Cost column.*/
        private double baselineCost;
        /*The standard resource field that denotes the planned amount of work, in hours, for the assignment as defined in the Baseline Work column.*/
        private double baselineWork;
        /*The standard resource field that denotes the budget at completion for a resource.*/
        private double bcwp;
        /*The standard resource field that denotes the total cost of the work that was scheduled, through the status date, for a resource.*/
        private double bcws;
        /*This resource field denotes whether a resource is leveled.*/
        private bool canLevel;
        /*The standard resource field that denotes a code that corresponds to a particular resource.*/
        private string code;
        /*This resource field denotes whether a resource has confirmed a task assignment.*/
        private bool confirmed;
        /*This resource field denotes the total cost of a resource.*/
        private double cost;
        /*This resource field denotes the Cost custom field.*/
        private double cost1;
        /*This resource field denotes the Cost10 custom field.*/
        private double cost10;
        /*This resource field denotes the Cost2 custom field.*/
        private double cost2;
        /*This resource field denotes the Cost3 custom field.*/
        private double cost3;
        /*This resource field denotes the Cost4 custom field.*/
        private double cost4;
        /*This resource field denotes the Cost5 custom field.*/
        private double cost5;
        /*This resource field denotes the Cost6 custom field.*/
        private double cost6;
        /*This resource field denotes the Cost7 custom field.*/
        private double cost7;
        /*This resource field denotes the Cost8 custom field.*/
        private double cost8;
        /*This resource field denotes the Cost9 custom field.*/
        private double cost9;
        /*This resource field denotes the Cost Per Use value for a resource.*/
        private double costPerUse;
        /*The difference between a resource's Baseline Cost and Cost fields.*/
        private double costVariance;
        /*This resource field denotes a schedule variance at completion and is calculated by subtracting the BAC (BudgetAtCompletion) from the EAC (EstimateAtCompletion).*/
        private double cv;
        /*This resource field denotes the Date1 custom field.*/
        private DateTime date1;
        /*This resource field denotes the Date10 custom field.*/
        private DateTime date10;
        /*This resource field denotes the Date2 custom field.*/
        private DateTime date2;
        /*This resource field denotes the Date3 custom field.*/
        private DateTime date3;
        /*This resource field denotes the Date4 custom field.*/
        private DateTime date4;
        /*This resource field denotes the Date5 custom field.*/
        private DateTime date5;
        /*This resource field denotes the Date6 custom field.*/
        private DateTime date6;
        /*This resource field denotes the Date7 custom field.*/
        private DateTime date7;
        /*This resource field denotes the Date8 custom field.*/
        private DateTime date8;
        /*This resource field denotes the Date9 custom field.*/
        private DateTime date9;
        /*This resource field denotes the Duration1 custom field.*/
        private double duration1;
        /*This resource field denotes the Duration10 custom field.*/
        private double duration10;
        /*This resource field denotes the Duration2 custom field.*/
        private double duration2;
        /*This resource field denotes the Duration3 custom field.*/
        private double duration3;
        /*This resource field denotes the Duration4 custom field.*/
        private double duration4;
        /*This resource field denotes the Duration5 custom field.*/
        private double duration5;
        /*This resource field denotes the Duration6 custom field.*/
        private double duration6;
        /*This resource field denotes the Duration7 custom field.*/
        private double duration7;
        /*This resource field denotes the Duration8 custom field.*/
        private double duration8;
        /*This resource field denotes the Duration9 custom field.*/
        private double duration9;
        /*This resource field denotes the email address of a resource.*/
        private string emailAddress;
        /*This resource field denotes the ending date and time of a resource. The Entry table (represented by the AssignmentsDataSet and All Assignments report views) also has a Finish field, which represents the assignment's ending date and time.*/
        private DateTime finish;
        /*This resource field denotes the Finish1 custom field.*/
        private DateTime finish1;
        /*This resource field denotes the Finish10 custom field.*/
        private DateTime finish10;
        /*This resource field denotes the Finish2 custom field.*/
        private DateTime finish2;
        /*This resource field denotes the Finish3 custom field.*/
        private DateTime finish3;
        /*This resource field denotes the Finish4 custom field.*/
        private DateTime finish4;
        /*This resource field denotes the Finish5 custom field.*/
        private DateTime finish5;
        /*This resource field denotes the Finish6 custom field.*/
        private DateTime finish6;
        /*This resource field denotes the Finish7 custom field.*/
        private DateTime finish7;
        /*This resource field denotes the Finish8 custom field.*/
        private DateTime finish8;
        /*This resource field denotes the Finish9 custom field.*/
        private DateTime finish9;
        /*This resource field denotes the Flag1 custom field.*/
        private bool flag1;
        /*This resource field denotes the Flag10 custom field.*/
        private bool flag10;
        /*This resource field denotes the Flag11 custom field.*/
        private bool flag11;
        /*This resource field denotes the Flag12 custom field.*/
        private bool flag12;
        /*This resource field denotes the Flag13 custom field.*/
        private bool flag13;
        /*This resource field denotes the Flag14 custom field.*/
        private bool flag14;
        /*This resource field denotes the Flag15 custom field.*/
        private bool flag15;
        /*This resource field denotes the Flag16 custom field.*/
        private bool flag16;
        /*This resource field denotes the Flag17 custom field.*/
        private bool flag17;
        /*This resource field denotes the Flag18 custom field.*/
        private bool flag18;
        /*This resource field denotes the Flag19 custom field.*/
        private bool flag19;
        /*This resource field denotes the Flag2 custom field.*/
        private bool flag2;
        /*This resource field denotes the Flag20 custom field.*/
        private bool flag20;
        /*This resource field denotes the Flag3 custom field.*/
        private bool flag3;
        /*This resource field denotes the Flag4 custom field.*/
        private bool flag4;
        /*This resource field denotes the Flag5 custom field.*/
        private bool flag5;
        /*This resource field denotes the Flag6 custom field.*/
        private bool flag6;
        /*This resource field denotes the Flag7 custom field.*/
        private bool flag7;
        /*This resource field denotes the Flag8 custom field.*/
        private bool flag8;
        /*This resource field denotes the Flag9 custom field.*/
        private bool flag9;
        /*This resource field denotes the Work Group field for a resource.*/
        private string group;
        /*This resource field denotes whether tasks are grouped by a resource.*/
        private bool groupBySummary;
        /*This resource field denotes the Hyperlink custom field.*/
        private string hyperlink;
        /*This resource field denotes the address of the file linked to a specified resource.*/
        private string hyperlinkAddress;
        /*This resource field denotes the Hyperlink Href custom field.*/
        private string hyperlinkHREF;
        /*This resource field denotes a target address within the file designated by the Hyperlink Address field.*/
        private string hyperlinkSubAddress;
        /*This resource field denotes the initials of a resource.*/
        private string initials;
        /*This resource field denotes the unit of measure for material resources.*/
        private string materialLabel;
        /*This resource field denotes the maximum units of assignment for a resource.*/
        private double maxUnits;
        /*This resource field denotes the name of a resource.*/
        private string name;
        /*This resource field denotes the notes associated with a resource.*/
        private string notes;
        /*This resource field denotes the Number1 custom field.*/
        private double number1;
        /*This resource field denotes the Number10 custom field.*/
        private double number10;
        /*This resource field denotes the Number11 custom field.*/
        private double number11;
        /*This resource field denotes the Number12 custom field.*/
        private double number12;
        /*This resource field denotes the Number13 custom field.*/
        private double number13;
        /*This resource field denotes the Number14 custom field.*/
        private double number14;
        /*This resource field denotes the Number15 custom field.*/
        private double number15;
        /*This resource field denotes the Number16 custom field.*/
        private double number16;
        /*This resource field denotes the Number17 custom field.*/
        private double number17;
        /*This resource field denotes the Number18 custom field.*/
        private double number18;
        /*This resource field denotes the Number19 custom field.*/
        private double number19;
        /*This resource field denotes the Number2 custom field.*/
        private double number2;
        /*This resource field denotes the Number20 custom field.*/
        private double number20;
        /*This resource field denotes the Number3 custom field.*/
        private double number3;
        /*This resource field denotes the Number4 custom field.*/
        private double number4;
        /*This resource field denotes the Number5 custom field.*/
        private double number5;
        /*This resource field denotes the Number6 custom field.*/
        private double number6;
        /*This resource field denotes the Number7 custom field.*/
        private double number7;
        /*This resource field denotes the Number8 custom field.*/
        private double number8;
        /*This resource field denotes the Number9 custom field.*/
        private double number9;
        /*This resource field denotes the OutlineCode1 custom field.*/
        private string outlineCode1;
        /*This resource field denotes the OutlineCode10 custom field.*/
        private string outlineCode10;
        /*This resource field denotes the OutlineCode2 custom field.*/
        private string outlineCode2;
        /*This resource field denotes the OutlineCode3 custom field.*/
        private string outlineCode3;
        /*This resource field denotes the OutlineCode4 custom field.*/
        private string outlineCode4;
        /*This resource field denotes the OutlineCode5 custom field.*/
        private string outlineCode5;
        /*This resource field denotes the OutlineCode6 custom field.*/
        private string outlineCode6;
        /*This resource field denotes the OutlineCode7 custom field.*/
        private string outlineCode7;
        /*This resource field denotes the OutlineCode8 custom field.*/
        private string outlineCode8;
        /*This resource field denotes the OutlineCode9 custom field.*/
        private string outlineCode9;
        /*This resource field denotes whether resource assignments extend past the resource's maximum availability.*/
        private bool overallocated;
        /*This resource field denotes the overtime cost assigned to a resource.*/
        private double overtimeCost;
        /*This resource field denotes the overtime rate assigned to a resource.*/
        private double overtimeRate;
        /*This resource field denotes the amount of overtime work scheduled for a resource.*/
        private double overtimeWork;
        /*This resource field denotes the pay rates of a resource.*/
        private List<IPayRate> payRates;
        /*This resource field denotes the peak number of units for a resource.*/
        private double peak;
        /*This resource field denotes the percent of work complete for a resource.*/
        private double percentWorkComplete;
        /*This resource field denotes the scheduled amount of non-overtime work assigned to a resource.*/
        private double regularWork;
        /*This resource field denotes the Remaining Cost assigned to a resource.*/
        private double remainingCost;
        /*This resource field denotes the Remaining Overtime Cost assigned to a resource.*/
        private double remainingOvertimeCost;
        /*This resource field denotes the Remaining Overtime Work assigned to a resource.*/
        private double remainingOvertimeWork;
        /*This resource field denotes the number of hours of a task assignment that remain to be performed.*/
        private double remainingWork;
        /*This resource field denotes whether a response is pending from a resource regarding a task assignment.*/
        private bool responsePending;
        /*This resource field denotes the Start1 custom field.*/
        private DateTime start1;
        /*This resource field denotes the Start10 custom field.*/
        private DateTime start10;
        /*This resource field denotes the Start2 custom field.*/
        private DateTime start2;
        /*This resource field denotes the Start3 custom field.*/
        private DateTime start3;
        /*This resource field denotes the Start4 custom field.*/
        private DateTime start4;
        /*This resource field denotes the Start5 custom field.*/
        private DateTime start5;
        /*This resource field denotes the Start6 custom field.*/
        private DateTime start6;
        /*This resource field denotes the Start7 custom field.*/
        private DateTime start7;
        /*This resource field denotes the Start8 custom field.*/
        private DateTime start8;
        /*This resource field denotes the Start9 custom field.*/
        private DateTime start9;
        /*This resource field denotes the assigned standard pay rate per unit for a resource.*/
        private double standardRate;
        /*This resource field denotes the Text1 custom field.*/
        private string text1;
        /*This resource field denotes the Text10 custom field.*/
        private string text10;
        /*This resource field denotes the Text11 custom field.*/
        private string text11;
        /*This resource field denotes the Text12 custom field.*/
        private string text12;
        /*This resource field denotes the Text13 custom field.*/
        private string text13;
        /*This resource field denotes the Text14 custom field.*/
        private string text14;
        /*This resource field denotes the Text15 custom field.*/
        private string text15;
        /*This resource field denotes the Text16 custom field.*/
        private string text16;
        /*This resource field denotes the Text17 custom field.*/
        private string text17;
        /*This resource field denotes the Text18 custom field.*/
        private string text18;
        /*This resource field denotes the Text19 custom field.*/
        private string text19;
        /*This resource field denotes the Text2 custom field.*/
        private string text2;
        /*This resource field denotes the Text20 custom field.*/
        private string text20;
        /*This resource field denotes the Text21 custom field.*/
        private string text21;
        /*This resource field denotes the Text22 custom field.*/
        private string text22;
        /*This resource field denotes the Text23 custom field.*/
        private string text23;
        /*This resource field denotes the Text24 custom field.*/
        private string text24;
        /*This resource field denotes the Text25 custom field.*/
        private string text25;
        /*This resource field denotes the Text26 custom field.*/
        private string text26;
        /*This resource field denotes the Text27 custom field.*/
        private string text27;
        /*This resource field denotes the Text28 custom field.*/
        private string text28;
        /*This resource field denotes the Text29 custom field.*/
        private string text29;
        /*This resource field denotes the Text3 custom field.*/
        private string text3;
        /*This resource field denotes the Text30 custom field.*/
        private string text30;
        /*This resource field denotes the Text4 custom field.*/
        private string text4;
        /*This resource field denotes the Text5 custom field.*/
        private string text5;
        /*This resource field denotes the Text6 custom field.*/
        private string text6;
        /*This resource field denotes the Text7 custom field.*/
        private string text7;
        /*This resource field denotes the Text8 custom field.*/
        private string text8;
        /*This resource field denotes the Text9 custom field.*/
        private string text9;
        /*This resource representation of the TaskUID field in the Tasks project table. A unique ID number applied to a resource when the resource is created.*/
        private string uniqueID;
        /*This resource field denotes whether the assignment must be updated.*/
        private bool updateNeeded;
        /*This resource field denotes the Variance at Completion of a resource.*/
        private string vac;
        /*This resource field denotes the amount of work assigned to a resource.*/
        private double work;
        /*This resource field denotes the difference between Baseline Work and Work.*/
        private double workVariance;
        /*This resource field denotes the type of a resource.*/
        private SPACommon.ProjectResourceType resourceType;

        /// <summary>
        /// Checks only the runtime type. A DataRow from any table passes, even one without the
        /// columns Convert reads, so the column check happens only inside Convert.
        /// </summary>
        public bool CanConvert(object o)
        {
            // A null argument fails the is test, so null yields false here.
            if (o is DataRow) return true;
            else return false;
        }

        /// <summary>
        /// Fills this same instance from a DataRow and returns it, so no new object is made.
        /// Converting a second row with the same instance overwrites the first row's values in
        /// every reference already handed out. Callers who need several resources should use one
        /// instance per row.
        /// </summary>
        public IResource Convert(object o)
        {
            // The as cast turns any non-DataRow, or null, into null instead of throwing an
            // InvalidCastException.
            DataRow or = o as DataRow;

            // Returns null rather than throwing, so callers must check the result. In this case no
            // field is changed, and the instance keeps whatever an earlier Convert set.
            if (or == null)
                return null;

            // The column names must match the query that built the row exactly. A name missing
            // from the table makes the row lookup fail, not produce a default.
            this.name = or.GetNullableValue<string>("RSRC_NAME");
            // Stored as is, with no format check. EMailAddress hands back exactly what the column
            // held.
            this.emailAddress = or.GetNullableValue<string>("EMAIL_ADDR");

            // Read as a raw string and mapped below to the two-valued ProjectResourceType.
            string resourceTypeText = or.GetNullableValue<string>("RSRC_TYPE");

            // The comparison is case-insensitive through ToLower, so "RT_Labor" and "rt_labor"
            // both give Resource. Every other value becomes Material, for example "RT_Mat" or
            // "RT_Equip", so equipment-type rows are not told apart from material ones; so does a
            // row with no type string. ToLower uses the current culture, so a culture with unusual
            // casing rules could change the result of the match.
            this.resourceType = (resourceTypeText != null && resourceTypeText.ToLower() == "rt_labor") ? ProjectResourceType.Resource : ProjectResourceType.Material;

            // The budgeted cost from the source is stored as the resource's Cost. The Cost getter
            // reports the planned budget, not an actual or accrued cost.
            this.cost = or.GetNullableValue<double>("BudgetedCost");
            // The budgeted work is stored as Work, in whatever unit the source column uses. No
            // conversion to hours or minutes is done here.
            this.work = or.GetNullableValue<double>("BudgetedWork");
            // Kept as StandardRate. Overtime rate and cost per use stay unset and their getters
            // throw.
            this.standardRate = or.GetNullableValue<double>("Rate");
            // Kept unchanged as MaxUnits, so its scale, such as a fraction or a percentage, is
            // whatever the source column holds.
            this.maxUnits = or.GetNullableValue<double>("MaxUnits");

            // Returns the instance itself so the call can be chained or used directly as the
            // IResource result.
            return this;
        }


        // IResource member UNSUPPORTED
        // Fields should not be used
        public AccrueAt AccrueAt
        {
            // Reading this throws NotImplementedException. The same holds for every getter below
            // that is not backed by a field set in Convert, so a generic loop over all IResource
            // properties fails at the first one.
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Actual values are never read from the row. Callers needing spent cost must use another
        /// source, because Cost holds only the budget.
        /// </summary>
        public double ActualCost
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double ActualOvertimeCost
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double ActualOvertimeWork
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Throws. Work gives only the budgeted amount, and no actual or remaining split exists.
        /// </summary>
        public double ActualWork
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// All earned-value getters (ACWP, BCWP, BCWS, CV) throw, so no earned-value report can be
        /// built from this type.
        /// </summary>
        public double ACWP
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// The availability window is never set, so reading either end throws rather than returning
        /// a default date.
        /// </summary>
        public DateTime AvailableFrom
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime AvailableTo
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Baselines are not read, so CostVariance and WorkVariance cannot be derived either.
        /// </summary>
        public double BaselineCost
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double BaselineWork
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double BCWP
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double BCWS
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Leveling and confirmation flags throw, so a scheduler that levels resources cannot query
        /// this type.
        /// </summary>
        public bool CanLevel
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Code
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Confirmed
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Returns the BudgetedCost column value captured by the most recent Convert on this
        /// instance.
        /// </summary>
        public double Cost
        {
            get { return this.cost; }
        }
        /// <summary>
        /// All ten Cost custom fields throw, whatever number they carry.
        /// </summary>
        public double Cost1
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Cost10
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Cost2
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Cost3
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Cost4
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Cost5
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Cost6
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Cost7
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Cost8
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Cost9
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Cost per use is not read from the row. A cost model needing a fixed per-use charge gets
        /// an exception, not zero.
        /// </summary>
        public double CostPerUse
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double CostVariance
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double CV
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Date custom fields throw. They are DateTime and have no null form, so returning a
        /// default would be indistinguishable from a real date.
        /// </summary>
        public DateTime Date1
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Date10
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Date2
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Date3
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Date4
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Date5
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Date6
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Date7
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Date8
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Date9
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Duration custom fields throw for all ten indexes.
        /// </summary>
        public double Duration1
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Duration10
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Duration2
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Duration3
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Duration4
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Duration5
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Duration6
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Duration7
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Duration8
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Duration9
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Returns the EMAIL_ADDR value from the last Convert, which may be empty or absent
        /// depending on the row.
        /// </summary>
        public string EMailAddress
        {
            get { return this.emailAddress; }
        }
        /// <summary>
        /// Finish throws even though the backing field exists, because Convert never sets it.
        /// </summary>
        public DateTime Finish
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Finish1
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Finish10
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Finish2
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Finish3
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Finish4
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Finish5
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Finish6
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Finish7
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Finish8
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Finish9
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// All twenty Flag custom fields throw. None of them defaults to false.
        /// </summary>
        public bool Flag1
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag10
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag11
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag12
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag13
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag14
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag15
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag16
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag17
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag18
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag19
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag2
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag20
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag3
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag4
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag5
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag6
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag7
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag8
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool Flag9
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Grouping, hyperlink, initials and material label fields all throw. Material resources
        /// therefore have no unit label, even when ResourceType is Material.
        /// </summary>
        public string Group
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public bool GroupBySummary
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Hyperlink
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string HyperlinkAddress
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string HyperlinkHREF
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string HyperlinkSubAddress
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Initials
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string MaterialLabel
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Returns the MaxUnits column value from the last Convert unchanged.
        /// </summary>
        public double MaxUnits
        {
            get { return this.maxUnits; }
        }
        /// <summary>
        /// Returns RSRC_NAME from the last Convert. It is the only identifying value available,
        /// because UniqueID and Code throw.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }
        /// <summary>
        /// Throws, like every other text field that Convert does not read.
        /// </summary>
        public string Notes
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Number custom fields 1 through 20 all throw.
        /// </summary>
        public double Number1
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number10
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number11
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number12
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number13
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number14
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number15
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number16
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number17
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number18
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number19
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number2
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number20
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number3
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number4
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number5
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number6
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number7
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number8
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double Number9
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Outline codes throw, so no hierarchy can be rebuilt from these resources.
        /// </summary>
        public string OutlineCode1
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string OutlineCode10
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string OutlineCode2
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string OutlineCode3
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string OutlineCode4
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string OutlineCode5
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string OutlineCode6
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string OutlineCode7
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string OutlineCode8
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string OutlineCode9
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Over-allocation is not computed. Callers must derive it themselves from Work and
        /// MaxUnits.
        /// </summary>
        public bool Overallocated
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double OvertimeCost
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Only the standard rate is kept, so any overtime figure must be worked out outside this
        /// type.
        /// </summary>
        public double OvertimeRate
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double OvertimeWork
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Throws instead of returning an empty list. A caller iterating pay rates must catch the
        /// exception, not test for Count == 0.
        /// </summary>
        public List<IPayRate> PayRates
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Peak and percent complete throw, because progress data is not read.
        /// </summary>
        public double Peak
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double PercentWorkComplete
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double RegularWork
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// The remaining values throw. Only budgeted totals are known.
        /// </summary>
        public double RemainingCost
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double RemainingOvertimeCost
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double RemainingOvertimeWork
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public double RemainingWork
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Throws like the other assignment-status getters.
        /// </summary>
        public bool ResponsePending
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Start custom fields throw for all ten indexes.
        /// </summary>
        public DateTime Start1
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Start10
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Start2
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Start3
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Start4
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Start5
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Start6
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Start7
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Start8
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public DateTime Start9
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Returns the Rate column as read. It carries no time unit, so a caller must know the
        /// source's unit before multiplying it by Work.
        /// </summary>
        public double StandardRate
        {
            get { return this.standardRate; }
        }
        /// <summary>
        /// All thirty Text custom fields throw.
        /// </summary>
        public string Text1
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text10
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text11
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text12
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text13
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text14
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text15
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text16
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text17
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text18
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text19
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text2
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text20
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text21
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text22
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text23
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text24
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text25
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text26
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text27
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text28
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text29
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text3
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text30
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text4
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text5
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text6
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text7
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text8
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        public string Text9
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Throws. Two resources with the same name cannot be told apart by id through this type.
        /// </summary>
        public string UniqueID
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Throws, like the other assignment-status getters.
        /// </summary>
        public bool UpdateNeeded
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Throws. The field behind it is declared as string even though the other money values are
        /// double.
        /// </summary>
        public string VAC
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Returns BudgetedWork from the last Convert. With a budget-based rate, the budget equals
        /// Work times StandardRate, e.g. 40 × 25 = 1000 when the source is consistent.
        /// </summary>
        public double Work
        {
            get { return this.work; }
        }
        /// <summary>
        /// Throws, because baselines are not read.
        /// </summary>
        public double WorkVariance
        {
            get { throw new NotImplementedException("Field not yet implemented"); }
        }
        /// <summary>
        /// Holds only Resource or Material, as mapped in Convert.
        /// </summary>
        public ProjectResourceType ResourceType
        {
            get { return this.resourceType; }
        }
    }
}
