/*
 * Turns a Project Server resource row from the typed ProjectDataSet into an IResource snapshot
 * whose read-only properties expose the row's values. A caller tests an object with CanConvert and
 * then passes it to Convert. Convert copies each mapped column into a private field, puts a fixed
 * default in place of a null column, sets fields that have no source column to constants, and
 * returns the same instance. The only state is that set of fields, which Convert and the getters
 * share; they hold type defaults until Convert runs, and calling Convert again reloads the mapped
 * fields from the new row. Pay rates come from ProjectServerPayRate, which reads the same row.
 */
using System;
using System.Collections.Generic;

using ProjectTaskDriver;
using ProjectTaskDriver.ProjectService;
using Microsoft.Office.Project.Server.Library;
using SPACommon;

using PDS = ProjectTaskDriver.ProjectService.ProjectDataSet;

namespace ProjectTaskDriver {
	/// <summary>
	/// One instance is both the converter and the converted resource: Convert fills this object's
	/// fields and returns it. Holding several resources therefore needs one ProjectServerResource
	/// per row, because reusing one instance would make every earlier result show the latest row.
	/// </summary>
	public class ProjectServerResource:IResource {
		private PDS.ProjectResourceRow resource;

		/// <summary>
		/// These back the getters below. Until Convert runs they hold the CLR defaults: 0, false,
		/// null strings, default(DateTime) and a null pay-rate list. Convert instead uses empty
		/// strings for absent text, so a string property reads null only before conversion.
		/// </summary>
		private AccrueAt accrueAt;
		private double actualCost;
		private double actualOvertimeCost;
		private double actualOvertimeWork;
		private double actualWork;
		private double acwp;
		private DateTime availableFrom;
		private DateTime availableTo;
		private double baselineCost;
		private double baselineWork;
		private double bcwp;
		private double bcws;
		private bool canLevel;
		private String code;
		private bool confirmed;
		private double cost;
		private double cost1;
		private double cost10;
		private double cost2;
		private double cost3;
		private double cost4;
		private double cost5;
		private double cost6;
		private double cost7;
		private double cost8;
		private double cost9;
		private double costPerUse;
		private double costVariance;
		private double cv;
		private DateTime date1;
		private DateTime date10;
		private DateTime date2;
		private DateTime date3;
		private DateTime date4;
		private DateTime date5;
		private DateTime date6;
		private DateTime date7;
		private DateTime date8;
		private DateTime date9;
		private double duration1;
		private double duration10;
		private double duration2;
		private double duration3;
		private double duration4;
		private double duration5;
		private double duration6;
		private double duration7;
		private double duration8;
		private double duration9;
		private String emailAddress;
		private DateTime finish;
		private DateTime finish1;
		private DateTime finish10;
		private DateTime finish2;
		private DateTime finish3;
		private DateTime finish4;
		private DateTime finish5;
		private DateTime finish6;
		private DateTime finish7;
		private DateTime finish8;
		private DateTime finish9;
		private bool flag1;
		private bool flag10;
		private bool flag11;
		private bool flag12;
		private bool flag13;
		private bool flag14;
		private bool flag15;
		private bool flag16;
		private bool flag17;
		private bool flag18;
		private bool flag19;
		private bool flag2;
		private bool flag20;
		private bool flag3;
		private bool flag4;
		private bool flag5;
		private bool flag6;
		private bool flag7;
		private bool flag8;
		private bool flag9;
		private String group;
		private bool groupBySummary;
		private String hyperlink;
		private String hyperlinkAddress;
		private String hyperlinkHREF;
		private String hyperlinkSubAddress;
		private String initials;
		private String materialLabel;
		private double maxUnits;
		private String name;
		private String notes;
		private double number1;
		private double number10;
		private double number11;
		private double number12;
		private double number13;
		private double number14;
		private double number15;
		private double number16;
		private double number17;
		private double number18;
		private double number19;
		private double number2;
		private double number20;
		private double number3;
		private double number4;
		private double number5;
		private double number6;
		private double number7;
		private double number8;
		private double number9;
		private String outlineCode1;
		private String outlineCode10;
		private String outlineCode2;
		private String outlineCode3;
		private String outlineCode4;
		private String outlineCode5;
		private String outlineCode6;
		private String outlineCode7;
		private String outlineCode8;
		private String outlineCode9;
		private bool overallocated;
		private double overtimeCost;
		private double overtimeRate;
		private double overtimeWork;
		/// <summary>
		/// Convert rebuilds this as a new one-element list on every call, so a caller still holding
		/// the previous list keeps the old pay rate.
		/// </summary>
		private List<IPayRate> payRates;
		private double peak;
		private double percentWorkComplete;
		private double regularWork;
		private double remainingCost;
		private double remainingOvertimeCost;
		private double remainingOvertimeWork;
		private double remainingWork;
		private bool responsePending;
		/// <summary>
		/// Stays at the enum's zero value when RES_TYPE is null or holds a code other than Generic,
		/// Material or Work.
		/// </summary>
		private ProjectResourceType resourceType;
		private DateTime start1;
		private DateTime start10;
		private DateTime start2;
		private DateTime start3;
		private DateTime start4;
		private DateTime start5;
		private DateTime start6;
		private DateTime start7;
		private DateTime start8;
		private DateTime start9;
		private double standardRate;
		private String text1;
		private String text10;
		private String text11;
		private String text12;
		private String text13;
		private String text14;
		private String text15;
		private String text16;
		private String text17;
		private String text18;
		private String text19;
		private String text2;
		private String text20;
		private String text21;
		private String text22;
		private String text23;
		private String text24;
		private String text25;
		private String text26;
		private String text27;
		private String text28;
		private String text29;
		private String text3;
		private String text30;
		private String text4;
		private String text5;
		private String text6;
		private String text7;
		private String text8;
		private String text9;
		/// <summary>
		/// Holds the row's RES_UID rendered with ToString, so the identifier is exposed as text
		/// rather than in the column's own type.
		/// </summary>
		private String uniqueID;
		private bool updateNeeded;
		/// <summary>
		/// Kept as text. Convert stores RES_VAC through ToString and gives "" when the column is
		/// null, unlike the other cost figures, which are doubles that default to 0.
		/// </summary>
		private String vac;
		private double work;
		private double workVariance;
		/// <summary>
		/// Only stores the row. No field is filled until Convert is called, so the properties
		/// return CLR defaults if read straight after construction.
		/// </summary>
		public ProjectServerResource (PDS.ProjectResourceRow resource) {
			this.resource = resource;
		}
		/// <summary>
		/// A pure type test on the argument, independent of the row given to the constructor. The
		/// `is` test is false for null or any other type, so CanConvert(null) returns false without
		/// throwing. Checking it before Convert avoids the null dereference Convert hits on an
		/// argument that is not a row.
		/// </summary>
		public bool CanConvert (Object o) {
			bool canConvert = false;
			if (o is PDS.ProjectResourceRow) {
				canConvert= true;
			}
			return canConvert;
		}
		/// <summary>
		/// Copies the row into this instance and returns this. The `as` cast yields null for
		/// anything that is not a ProjectResourceRow, and the first res.Is...Null call then throws
		/// NullReferenceException. Each nullable column is tested with its typed-dataset Is...Null
		/// method before it is read, because reading a null column through the typed property
		/// throws.
		/// </summary>
		public IResource Convert (Object o) {
			PDS.ProjectResourceRow res = o as PDS.ProjectResourceRow;
			// Preset so that a null column, or a code outside 1 to 3, leaves the enum's zero value
			// instead of the value from a previous Convert. For example, RES_ACCRUE_AT = 2 selects
			// AtEnd, while 4 matches no case and keeps the preset.
			accrueAt = default(AccrueAt);
			if (!res.IsRES_ACCRUE_ATNull()) {
				switch (res.RES_ACCRUE_AT) {
					case 1:
						accrueAt = AccrueAt.AtBeginning;
						break;
					case 2:
						accrueAt = AccrueAt.AtEnd;
						break;
					case 3:
						accrueAt = AccrueAt.Prorated;
						break;
				}
			}
			// Null numeric columns become 0, so a consumer can't tell a missing actual cost from a
			// real zero. The same pattern repeats for every double column read below.
			if (res.IsRES_ACT_COSTNull()) {
				actualCost = 0;
			} else {
				actualCost = res.RES_ACT_COST;
			}
			if (res.IsRES_ACT_OVT_COSTNull()) {
				actualOvertimeCost = 0;
			} else {
				actualOvertimeCost = res.RES_ACT_OVT_COST;
			}
			if (res.IsRES_ACT_OVT_WORKNull()) {
				actualOvertimeWork = 0;
			} else {
				actualOvertimeWork = res.RES_ACT_OVT_WORK;
			}
			if (res.IsRES_ACT_WORKNull()) {
				actualWork = 0;
			} else {
				actualWork = res.RES_ACT_WORK;
			}
			if (res.IsRES_ACWPNull()) {
				acwp = 0;
			} else {
				acwp = res.RES_ACWP;
			}
			// Null availability dates become DateTime.MinValue at both ends. A row with neither
			// date arrives as MinValue to MinValue, so range checks have to treat MinValue as
			// unset rather than as a real date.
			if (res.IsRES_AVAIL_FROMNull()) {
				availableFrom = DateTime.MinValue;
			} else {
				availableFrom = res.RES_AVAIL_FROM;
			}
			if (res.IsRES_AVAIL_TONull()) {
				availableTo = DateTime.MinValue;
			} else {
				availableTo = res.RES_AVAIL_TO;
			}
			// No column is read for the baseline figures, so they are always 0 after Convert.
			baselineCost = 0;
			baselineWork = 0;
			if (res.IsRES_BCWPNull()) {
				bcwp = 0;
			} else {
				bcwp = res.RES_BCWP;
			}
			if (res.IsRES_BCWSNull()) {
				bcws = 0;
			} else {
				bcws = res.RES_BCWS;
			}
			// A null boolean column becomes false, so a missing leveling setting is
			// indistinguishable from an explicit false.
			if (res.IsRES_CAN_LEVELNull()) {
				canLevel = false;
			} else {
				canLevel = res.RES_CAN_LEVEL;
			}
			// Null text columns become the empty string. Together with the constant "" fields and
			// the ToString results further down, this means every string property is non-null
			// after Convert.
			if (res.IsRES_CODENull()) {
				code = "";
			} else {
				code = res.RES_CODE;
			}
			// Confirmed has no source column and is always false after Convert.
			confirmed = false;
			if (res.IsRES_COSTNull()) {
				cost = 0;
			} else {
				cost = res.RES_COST;
			}
			// The numbered custom fields (Cost, Date, Duration, Finish, Flag, Number, OutlineCode,
			// Start and Text) are not read from the row at all. Each call resets them to 0,
			// MinValue, false or "", which keeps the same values on every conversion.
			cost1 = 0;
			cost10 = 0;
			cost2 = 0;
			cost3 = 0;
			cost4 = 0;
			cost5 = 0;
			cost6 = 0;
			cost7 = 0;
			cost8 = 0;
			cost9 = 0;
			if (res.IsRES_COST_PER_USENull()) {
				costPerUse = 0;
			} else {
				costPerUse = res.RES_COST_PER_USE;
			}
			if (res.IsRES_COST_VARNull()) {
				costVariance = 0;
			} else {
				costVariance = res.RES_COST_VAR;
			}
			if (res.IsRES_CVNull()) {
				cv = 0;
			} else {
				cv = res.RES_CV;
			}
			date1 = DateTime.MinValue;
			date10 = DateTime.MinValue;
			date2 = DateTime.MinValue;
			date3 = DateTime.MinValue;
			date4 = DateTime.MinValue;
			date5 = DateTime.MinValue;
			date6 = DateTime.MinValue;
			date7 = DateTime.MinValue;
			date8 = DateTime.MinValue;
			date9 = DateTime.MinValue;
			duration1 = 0;
			duration10 = 0;
			duration2 = 0;
			duration3 = 0;
			duration4 = 0;
			duration5 = 0;
			duration6 = 0;
			duration7 = 0;
			duration8 = 0;
			duration9 = 0;
			// Email comes from the WRES_ column family rather than RES_; it is the only such
			// column read here.
			if (res.IsWRES_EMAILNull()) {
				emailAddress = "";
			} else {
				emailAddress = res.WRES_EMAIL;
			}
			finish1 = DateTime.MinValue;
			finish10 = DateTime.MinValue;
			finish2 = DateTime.MinValue;
			finish3 = DateTime.MinValue;
			finish4 = DateTime.MinValue;
			finish5 = DateTime.MinValue;
			finish6 = DateTime.MinValue;
			finish7 = DateTime.MinValue;
			finish8 = DateTime.MinValue;
			finish9 = DateTime.MinValue;
			flag1 = false;
			flag10 = false;
			flag11 = false;
			flag12 = false;
			flag13 = false;
			flag14 = false;
			flag15 = false;
			flag16 = false;
			flag17 = false;
			flag18 = false;
			flag19 = false;
			flag2 = false;
			flag20 = false;
			flag3 = false;
			flag4 = false;
			flag5 = false;
			flag6 = false;
			flag7 = false;
			flag8 = false;
			flag9 = false;
			if (res.IsRES_GROUPNull()) {
				group = "";
			} else {
				group = res.RES_GROUP;
			}
			groupBySummary = false;
			// Hyperlink takes the friendly-name column. HyperlinkHREF has no source and is always
			// "", so only the friendly name, address and sub-address reflect the row.
			if (res.IsRES_HYPERLINK_FRIENDLY_NAMENull()) {
				hyperlink = "";
			} else {
				hyperlink = res.RES_HYPERLINK_FRIENDLY_NAME;
			}
			if (res.IsRES_HYPERLINK_ADDRESSNull()) {
				hyperlinkAddress = "";
			} else {
				hyperlinkAddress = res.RES_HYPERLINK_ADDRESS;
			}
			hyperlinkHREF = "";
			if (res.IsRES_HYPERLINK_SUB_ADDRESSNull()) {
				hyperlinkSubAddress = "";
			} else {
				hyperlinkSubAddress = res.RES_HYPERLINK_SUB_ADDRESS;
			}
			if (res.IsRES_INITIALSNull()) {
				initials = "";
			} else {
				initials = res.RES_INITIALS;
			}
			if (res.IsRES_MATERIAL_LABELNull()) {
				materialLabel = "";
			} else {
				materialLabel = res.RES_MATERIAL_LABEL;
			}
			if (res.IsRES_MAX_UNITSNull()) {
				maxUnits = 0;
			} else {
				maxUnits = res.RES_MAX_UNITS;
			}
			if (res.IsRES_NAMENull()) {
				name = "";
			} else {
				name = res.RES_NAME;
			}
			if (res.IsRES_NOTESNull()) {
				notes = "";
			} else {
				notes = res.RES_NOTES;
			}
			number1 = 0;
			number10 = 0;
			number11 = 0;
			number12 = 0;
			number13 = 0;
			number14 = 0;
			number15 = 0;
			number16 = 0;
			number17 = 0;
			number18 = 0;
			number19 = 0;
			number2 = 0;
			number20 = 0;
			number3 = 0;
			number4 = 0;
			number5 = 0;
			number6 = 0;
			number7 = 0;
			number8 = 0;
			number9 = 0;
			outlineCode1 = "";
			outlineCode10 = "";
			outlineCode2 = "";
			outlineCode3 = "";
			outlineCode4 = "";
			outlineCode5 = "";
			outlineCode6 = "";
			outlineCode7 = "";
			outlineCode8 = "";
			outlineCode9 = "";
			// Overallocation is taken from the row as stored; nothing here derives it from Peak or
			// MaxUnits.
			if (res.IsRES_IS_OVERALLOCATEDNull()) {
				overallocated = false;
			} else {
				overallocated = res.RES_IS_OVERALLOCATED;
			}
			if (res.IsRES_OVT_COSTNull()) {
				overtimeCost = 0;
			} else {
				overtimeCost = res.RES_OVT_COST;
			}
			if (res.IsRES_OVT_RATENull()) {
				overtimeRate = 0;
			} else {
				overtimeRate = res.RES_OVT_RATE;
			}
			if (res.IsRES_OVT_WORKNull()) {
				overtimeWork = 0;
			} else {
				overtimeWork = res.RES_OVT_WORK;
			}
			if (res.IsRES_PEAKNull()) {
				peak = 0;
			} else {
				peak = res.RES_PEAK;
			}
			// Copied without scaling, so PercentWorkComplete keeps whatever range the column uses.
			if (res.IsRES_PCT_WORK_COMPLETENull()) {
				percentWorkComplete = 0;
			} else {
				percentWorkComplete = res.RES_PCT_WORK_COMPLETE;
			}
			if (res.IsRES_REG_WORKNull()) {
				regularWork = 0;
			} else {
				regularWork = res.RES_REG_WORK;
			}
			if (res.IsRES_REM_COSTNull()) {
				remainingCost = 0;
			} else {
				remainingCost = res.RES_REM_COST;
			}
			if (res.IsRES_REM_OVT_COSTNull()) {
				remainingOvertimeCost = 0;
			} else {
				remainingOvertimeCost = res.RES_REM_OVT_COST;
			}
			if (res.IsRES_REM_OVT_WORKNull()) {
				remainingOvertimeWork = 0;
			} else {
				remainingOvertimeWork = res.RES_REM_OVT_WORK;
			}
			if (res.IsRES_REM_WORKNull()) {
				remainingWork = 0;
			} else {
				remainingWork = res.RES_REM_WORK;
			}
			// ResponsePending, and UpdateNeeded further down, have no source column and are always
			// false after Convert.
			responsePending = false;
			// Preset for the same reason as accrueAt: a null RES_TYPE, or a value that matches
			// none of the three cases, keeps the enum's zero value. The integer column is cast
			// straight to Resource.Type, so the mapping follows that library enum's numeric
			// values. For example, a row whose RES_TYPE equals (int)Resource.Type.Material yields
			// MaterialResource.
			resourceType = default(ProjectResourceType);
			if (!res.IsRES_TYPENull()) {
				Resource.Type t = (Resource.Type) res.RES_TYPE;
				switch (t) {
					case Resource.Type.Generic:
						resourceType = ProjectResourceType.GenericResource;
						break;
					case Resource.Type.Material:
						resourceType = ProjectResourceType.MaterialResource;
						break;
					case Resource.Type.Work:
						resourceType = ProjectResourceType.WorkResource;
						break;
				}
			}
			if (res.IsRES_STD_RATENull()) {
				standardRate = 0;
			} else {
				standardRate = res.RES_STD_RATE;
			}
			// The row carries one set of rates, which becomes the resource's only pay rate.
			payRates = new List<IPayRate> { new ProjectServerPayRate().Convert(res) };
			start1 = DateTime.MinValue;
			start10 = DateTime.MinValue;
			start2 = DateTime.MinValue;
			start3 = DateTime.MinValue;
			start4 = DateTime.MinValue;
			start5 = DateTime.MinValue;
			start6 = DateTime.MinValue;
			start7 = DateTime.MinValue;
			start8 = DateTime.MinValue;
			start9 = DateTime.MinValue;
			text1 = "";
			text10 = "";
			text11 = "";
			text12 = "";
			text13 = "";
			text14 = "";
			text15 = "";
			text16 = "";
			text17 = "";
			text18 = "";
			text19 = "";
			text2 = "";
			text20 = "";
			text21 = "";
			text22 = "";
			text23 = "";
			text24 = "";
			text25 = "";
			text26 = "";
			text27 = "";
			text28 = "";
			text29 = "";
			text3 = "";
			text30 = "";
			text4 = "";
			text5 = "";
			text6 = "";
			text7 = "";
			text8 = "";
			text9 = "";
			// RES_UID is read without an Is...Null check, unlike the other columns, so the row is
			// required to carry a value here.
			uniqueID = res.RES_UID.ToString();
			updateNeeded = false;
			// VAC is the one numeric column turned into text, giving "" rather than 0 when absent.
			if (res.IsRES_VACNull()) {
				vac = "";
			} else {
				vac = res.RES_VAC.ToString();
			}
			// Total and variance work follow the same null-to-0 rule as the cost columns above.
			if (res.IsRES_WORKNull()) {
				work = 0;
			} else {
				work = res.RES_WORK;
			}
			if (res.IsRES_WORK_VARNull()) {
				workVariance = 0;
			} else {
				workVariance = res.RES_WORK_VAR;
			}
			return this;
		}
		/// <summary>
		/// Read-only views of the fields, reporting the values from the most recent Convert call;
		/// another Convert call is the only way to change them.
		/// </summary>
		public AccrueAt AccrueAt { get { return accrueAt; } }
		public double ActualCost { get { return actualCost; } }
		public double ActualOvertimeCost { get { return actualOvertimeCost; } }
		public double ActualOvertimeWork { get { return actualOvertimeWork; } }
		public double ActualWork { get { return actualWork; } }
		public double ACWP { get { return acwp; } }
		public DateTime AvailableFrom { get { return availableFrom; } }
		public DateTime AvailableTo { get { return availableTo; } }
		public double BaselineCost { get { return baselineCost; } }
		public double BaselineWork { get { return baselineWork; } }
		public double BCWP { get { return bcwp; } }
		public double BCWS { get { return bcws; } }
		public bool CanLevel { get { return canLevel; } }
		public String Code { get { return code; } }
		public bool Confirmed { get { return confirmed; } }
		public double Cost { get { return cost; } }
		public double Cost1 { get { return cost1; } }
		public double Cost10 { get { return cost10; } }
		public double Cost2 { get { return cost2; } }
		public double Cost3 { get { return cost3; } }
		public double Cost4 { get { return cost4; } }
		public double Cost5 { get { return cost5; } }
		public double Cost6 { get { return cost6; } }
		public double Cost7 { get { return cost7; } }
		public double Cost8 { get { return cost8; } }
		public double Cost9 { get { return cost9; } }
		public double CostPerUse { get { return costPerUse; } }
		public double CostVariance { get { return costVariance; } }
		public double CV { get { return cv; } }
		public DateTime Date1 { get { return date1; } }
		public DateTime Date10 { get { return date10; } }
		public DateTime Date2 { get { return date2; } }
		public DateTime Date3 { get { return date3; } }
		public DateTime Date4 { get { return date4; } }
		public DateTime Date5 { get { return date5; } }
		public DateTime Date6 { get { return date6; } }
		public DateTime Date7 { get { return date7; } }
		public DateTime Date8 { get { return date8; } }
		public DateTime Date9 { get { return date9; } }
		public double Duration1 { get { return duration1; } }
		public double Duration10 { get { return duration10; } }
		public double Duration2 { get { return duration2; } }
		public double Duration3 { get { return duration3; } }
		public double Duration4 { get { return duration4; } }
		public double Duration5 { get { return duration5; } }
		public double Duration6 { get { return duration6; } }
		public double Duration7 { get { return duration7; } }
		public double Duration8 { get { return duration8; } }
		public double Duration9 { get { return duration9; } }
		public String EMailAddress { get { return emailAddress; } }
		public DateTime Finish { get { return finish; } }
		public DateTime Finish1 { get { return finish1; } }
		public DateTime Finish10 { get { return finish10; } }
		public DateTime Finish2 { get { return finish2; } }
		public DateTime Finish3 { get { return finish3; } }
		public DateTime Finish4 { get { return finish4; } }
		public DateTime Finish5 { get { return finish5; } }
		public DateTime Finish6 { get { return finish6; } }
		public DateTime Finish7 { get { return finish7; } }
		public DateTime Finish8 { get { return finish8; } }
		public DateTime Finish9 { get { return finish9; } }
		public bool Flag1 { get { return flag1; } }
		public bool Flag10 { get { return flag10; } }
		public bool Flag11 { get { return flag11; } }
		public bool Flag12 { get { return flag12; } }
		public bool Flag13 { get { return flag13; } }
		public bool Flag14 { get { return flag14; } }
		public bool Flag15 { get { return flag15; } }
		public bool Flag16 { get { return flag16; } }
		public bool Flag17 { get { return flag17; } }
		public bool Flag18 { get { return flag18; } }
		public bool Flag19 { get { return flag19; } }
		public bool Flag2 { get { return flag2; } }
		public bool Flag20 { get { return flag20; } }
		public bool Flag3 { get { return flag3; } }
		public bool Flag4 { get { return flag4; } }
		public bool Flag5 { get { return flag5; } }
		public bool Flag6 { get { return flag6; } }
		public bool Flag7 { get { return flag7; } }
		public bool Flag8 { get { return flag8; } }
		public bool Flag9 { get { return flag9; } }
		public String Group { get { return group; } }
		public bool GroupBySummary { get { return groupBySummary; } }
		public String Hyperlink { get { return hyperlink; } }
		public String HyperlinkAddress { get { return hyperlinkAddress; } }
		public String HyperlinkHREF { get { return hyperlinkHREF; } }
		public String HyperlinkSubAddress { get { return hyperlinkSubAddress; } }
		public String Initials { get { return initials; } }
		public String MaterialLabel { get { return materialLabel; } }
		public double MaxUnits { get { return maxUnits; } }
		public String Name { get { return name; } }
		public String Notes { get { return notes; } }
		public double Number1 { get { return number1; } }
		public double Number10 { get { return number10; } }
		public double Number11 { get { return number11; } }
		public double Number12 { get { return number12; } }
		public double Number13 { get { return number13; } }
		public double Number14 { get { return number14; } }
		public double Number15 { get { return number15; } }
		public double Number16 { get { return number16; } }
		public double Number17 { get { return number17; } }
		public double Number18 { get { return number18; } }
		public double Number19 { get { return number19; } }
		public double Number2 { get { return number2; } }
		public double Number20 { get { return number20; } }
		public double Number3 { get { return number3; } }
		public double Number4 { get { return number4; } }
		public double Number5 { get { return number5; } }
		public double Number6 { get { return number6; } }
		public double Number7 { get { return number7; } }
		public double Number8 { get { return number8; } }
		public double Number9 { get { return number9; } }
		public String OutlineCode1 { get { return outlineCode1; } }
		public String OutlineCode10 { get { return outlineCode10; } }
		public String OutlineCode2 { get { return outlineCode2; } }
		public String OutlineCode3 { get { return outlineCode3; } }
		public String OutlineCode4 { get { return outlineCode4; } }
		public String OutlineCode5 { get { return outlineCode5; } }
		public String OutlineCode6 { get { return outlineCode6; } }
		public String OutlineCode7 { get { return outlineCode7; } }
		public String OutlineCode8 { get { return outlineCode8; } }
		public String OutlineCode9 { get { return outlineCode9; } }
		public bool Overallocated { get { return overallocated; } }
		public double OvertimeCost { get { return overtimeCost; } }
		public double OvertimeRate { get { return overtimeRate; } }
		public double OvertimeWork { get { return overtimeWork; } }
		/// <summary>
		/// Returns the list itself, not a copy. A caller that adds or removes rates changes this
		/// resource's list until the next Convert replaces it.
		/// </summary>
		public List<IPayRate> PayRates { get { return payRates; } }
		public double Peak { get { return peak; } }
		public double PercentWorkComplete { get { return percentWorkComplete; } }
		public double RegularWork { get { return regularWork; } }
		public double RemainingCost { get { return remainingCost; } }
		public double RemainingOvertimeCost { get { return remainingOvertimeCost; } }
		public double RemainingOvertimeWork { get { return remainingOvertimeWork; } }
		public double RemainingWork { get { return remainingWork; } }
		public bool ResponsePending { get { return responsePending; } }
		public ProjectResourceType ResourceType { get { return resourceType; } }
		public DateTime Start1 { get { return start1; } }
		public DateTime Start10 { get { return start10; } }
		public DateTime Start2 { get { return start2; } }
		public DateTime Start3 { get { return start3; } }
		public DateTime Start4 { get { return start4; } }
		public DateTime Start5 { get { return start5; } }
		public DateTime Start6 { get { return start6; } }
		public DateTime Start7 { get { return start7; } }
		public DateTime Start8 { get { return start8; } }
		public DateTime Start9 { get { return start9; } }
		public double StandardRate { get { return standardRate; } }
		public String Text1 { get { return text1; } }
		public String Text10 { get { return text10; } }
		public String Text11 { get { return text11; } }
		public String Text12 { get { return text12; } }
		public String Text13 { get { return text13; } }
		public String Text14 { get { return text14; } }
		public String Text15 { get { return text15; } }
		public String Text16 { get { return text16; } }
		public String Text17 { get { return text17; } }
		public String Text18 { get { return text18; } }
		public String Text19 { get { return text19; } }
		public String Text2 { get { return text2; } }
		public String Text20 { get { return text20; } }
		public String Text21 { get { return text21; } }
		public String Text22 { get { return text22; } }
		public String Text23 { get { return text23; } }
		public String Text24 { get { return text24; } }
		public String Text25 { get { return text25; } }
		public String Text26 { get { return text26; } }
		public String Text27 { get { return text27; } }
		public String Text28 { get { return text28; } }
		public String Text29 { get { return text29; } }
		public String Text3 { get { return text3; } }
		public String Text30 { get { return text30; } }
		public String Text4 { get { return text4; } }
		public String Text5 { get { return text5; } }
		public String Text6 { get { return text6; } }
		public String Text7 { get { return text7; } }
		public String Text8 { get { return text8; } }
		public String Text9 { get { return text9; } }
		/// <summary>
		/// Text form of RES_UID as set in Convert; null only if read before any conversion.
		/// </summary>
		public String UniqueID { get { return uniqueID; } }
		public bool UpdateNeeded { get { return updateNeeded; } }
		/// <summary>
		/// Empty string when the row had no VAC value; otherwise the value's ToString text.
		/// </summary>
		public String VAC { get { return vac; } }
		public double Work { get { return work; } }
		public double WorkVariance { get { return workVariance; } }
	}
}
