/*
 * Copies one scheduling-application resource into a plain object that can be read without further
 * calls back to the schedule. The constructor stores the resource and runs Convert, which reads
 * every property once. Numbers, dates and flags go through the matching ProjectUtils parser. Text
 * properties are copied as they are. The accrual mode and resource type are mapped onto SPACommon
 * enums, and each pay rate is wrapped in a ProjectPayRate. The getters only return the fields
 * Convert filled, so the values always reflect the last Convert call, not the live schedule.
 */
namespace ProjectTaskDriver {

using System;
using System.Collections.Generic;

using SPACommon;
using SPAInternal;

/// <summary>
/// Wraps one scheduling-application resource and exposes its fields as plain values through
/// IResource. Every value is read once, in Convert, and kept in fields. The getters never go back
/// to the schedule, so a change made to the schedule later shows up only after Convert runs again.
/// The constructor runs Convert on the resource it is given.
/// </summary>
public class ProjectResource: IResource {
	/// <summary>
	/// Builds a fully populated wrapper in one step, so callers never see an instance whose fields
	/// are still at their defaults. The argument is used both as the stored reference and as the
	/// input to Convert. A null resource therefore reaches Convert and throws at its first member
	/// access.
	/// </summary>
	public ProjectResource(Microsoft.Office.Interop.MSProject.Resource resource) {
		// Assigned here only. A later Convert call on another resource refills every value field
		// but leaves this reference pointing at the constructor's resource.
		this.resource = resource;
		// The returned reference is ignored, because Convert returns this instance and has already
		// written all fields.
		Convert(resource);
	}

	/// <summary>
	/// Lets a caller test an object before handing it to Convert. Passing an object for which this
	/// returns false leaves Convert's cast null, and Convert then fails. The method reads no state,
	/// so it gives the same answer on any instance.
	/// </summary>
	public bool CanConvert(object o) {
		bool retval = false;

		// The type test is false for null as well as for any other type, so null input yields
		// false rather than an exception.
		if(o is Microsoft.Office.Interop.MSProject.Resource) {
			retval = true;
		}

		return retval;
	}

	/// <summary>
	/// Overwrites this instance in place and returns it, so no new object is created. Fields are
	/// written one after another. If a property read or parse throws partway, the fields already
	/// assigned hold the new resource's values, and the rest keep whatever they held before, which
	/// is the previous resource's data on a second call.
	/// </summary>
	public IResource Convert(object o) {
		// The as-cast gives null instead of throwing for a wrong type. The next member access is
		// where a wrong-typed or null argument fails.
		Microsoft.Office.Interop.MSProject.Resource resource = o as Microsoft.Office.Interop.MSProject.Resource;

		// Reset first so the value from an earlier Convert call cannot survive. An accrual code
		// that matches none of the three checks below ends as NONE.
		accrueAt = SPACommon.AccrueAt.NONE;

		if(resource.AccrueAt != null) {
			// The three checks are separate ifs, but the property can equal only one constant, so
			// at most one assignment happens. For example, pjProrated skips the END and START
			// branches and leaves PRORATED.
			if(resource.AccrueAt == Microsoft.Office.Interop.MSProject.PjAccrueAt.pjEnd) {
				accrueAt = SPACommon.AccrueAt.END;
			}

			if(resource.AccrueAt == Microsoft.Office.Interop.MSProject.PjAccrueAt.pjProrated) {
				accrueAt = SPACommon.AccrueAt.PRORATED;
			}

			if(resource.AccrueAt == Microsoft.Office.Interop.MSProject.PjAccrueAt.pjStart) {
				accrueAt = SPACommon.AccrueAt.START;
			}
		}

		// Cost and work values all pass through ParseProjectDouble, and its result is stored
		// unchanged. How blank or non-numeric property values become a double is decided entirely
		// by that helper.
		actualCost = ProjectUtils.ParseProjectDouble(resource.ActualCost);
		actualOvertimeCost = ProjectUtils.ParseProjectDouble(resource.ActualOvertimeCost);
		actualOvertimeWork = ProjectUtils.ParseProjectDouble(resource.ActualOvertimeWork);
		actualWork = ProjectUtils.ParseProjectDouble(resource.ActualWork);
		acwp = ProjectUtils.ParseProjectDouble(resource.ACWP);
		// Dates go through ParseProjectDate. AvailableFrom and AvailableTo follow the same path as
		// the numbered custom dates further down.
		availableFrom = ProjectUtils.ParseProjectDate(resource.AvailableFrom);
		availableTo = ProjectUtils.ParseProjectDate(resource.AvailableTo);
		baselineCost = ProjectUtils.ParseProjectDouble(resource.BaselineCost);
		baselineWork = ProjectUtils.ParseProjectDouble(resource.BaselineWork);
		bcwp = ProjectUtils.ParseProjectDouble(resource.BCWP);
		bcws = ProjectUtils.ParseProjectDouble(resource.BCWS);
		// Yes/no properties are turned into bool by ParseProjectBool. The same helper is used for
		// every flag below.
		canLevel = ProjectUtils.ParseProjectBool(resource.CanLevel);
		// Text properties such as Code are copied without parsing, so the stored string is
		// whatever the property returns.
		code = resource.Code;
		confirmed = ProjectUtils.ParseProjectBool(resource.Confirmed);
		cost = ProjectUtils.ParseProjectDouble(resource.Cost);
		// Numbered custom slots are read in text order (1, 10, 2 … 9). Each line copies one slot
		// into the field of the same number. No line depends on another, so the order only matters
		// for which fields are already set if a read throws.
		cost1 = ProjectUtils.ParseProjectDouble(resource.Cost1);
		cost10 = ProjectUtils.ParseProjectDouble(resource.Cost10);
		cost2 = ProjectUtils.ParseProjectDouble(resource.Cost2);
		cost3 = ProjectUtils.ParseProjectDouble(resource.Cost3);
		cost4 = ProjectUtils.ParseProjectDouble(resource.Cost4);
		cost5 = ProjectUtils.ParseProjectDouble(resource.Cost5);
		cost6 = ProjectUtils.ParseProjectDouble(resource.Cost6);
		cost7 = ProjectUtils.ParseProjectDouble(resource.Cost7);
		cost8 = ProjectUtils.ParseProjectDouble(resource.Cost8);
		cost9 = ProjectUtils.ParseProjectDouble(resource.Cost9);
		costPerUse = ProjectUtils.ParseProjectDouble(resource.CostPerUse);
		costVariance = ProjectUtils.ParseProjectDouble(resource.CostVariance);
		cv = ProjectUtils.ParseProjectDouble(resource.CV);
		// The ten custom date slots map one-to-one onto date1 to date10 through ParseProjectDate.
		date1 = ProjectUtils.ParseProjectDate(resource.Date1);
		date10 = ProjectUtils.ParseProjectDate(resource.Date10);
		date2 = ProjectUtils.ParseProjectDate(resource.Date2);
		date3 = ProjectUtils.ParseProjectDate(resource.Date3);
		date4 = ProjectUtils.ParseProjectDate(resource.Date4);
		date5 = ProjectUtils.ParseProjectDate(resource.Date5);
		date6 = ProjectUtils.ParseProjectDate(resource.Date6);
		date7 = ProjectUtils.ParseProjectDate(resource.Date7);
		date8 = ProjectUtils.ParseProjectDate(resource.Date8);
		date9 = ProjectUtils.ParseProjectDate(resource.Date9);
		// Custom duration slots are kept as plain doubles from ParseProjectDouble, with no
		// conversion to a time span.
		duration1 = ProjectUtils.ParseProjectDouble(resource.Duration1);
		duration10 = ProjectUtils.ParseProjectDouble(resource.Duration10);
		duration2 = ProjectUtils.ParseProjectDouble(resource.Duration2);
		duration3 = ProjectUtils.ParseProjectDouble(resource.Duration3);
		duration4 = ProjectUtils.ParseProjectDouble(resource.Duration4);
		duration5 = ProjectUtils.ParseProjectDouble(resource.Duration5);
		duration6 = ProjectUtils.ParseProjectDouble(resource.Duration6);
		duration7 = ProjectUtils.ParseProjectDouble(resource.Duration7);
		duration8 = ProjectUtils.ParseProjectDouble(resource.Duration8);
		duration9 = ProjectUtils.ParseProjectDouble(resource.Duration9);
		// Copied as a raw string, like the other text fields.
		emailAddress = resource.EMailAddress;
		// The unnumbered Finish is read separately from the ten numbered custom finish slots that
		// follow it.
		finish = ProjectUtils.ParseProjectDate(resource.Finish);
		finish1 = ProjectUtils.ParseProjectDate(resource.Finish1);
		finish10 = ProjectUtils.ParseProjectDate(resource.Finish10);
		finish2 = ProjectUtils.ParseProjectDate(resource.Finish2);
		finish3 = ProjectUtils.ParseProjectDate(resource.Finish3);
		finish4 = ProjectUtils.ParseProjectDate(resource.Finish4);
		finish5 = ProjectUtils.ParseProjectDate(resource.Finish5);
		finish6 = ProjectUtils.ParseProjectDate(resource.Finish6);
		finish7 = ProjectUtils.ParseProjectDate(resource.Finish7);
		finish8 = ProjectUtils.ParseProjectDate(resource.Finish8);
		finish9 = ProjectUtils.ParseProjectDate(resource.Finish9);
		// All twenty custom flags pass through ParseProjectBool into flag1 to flag20.
		flag1 = ProjectUtils.ParseProjectBool(resource.Flag1);
		flag10 = ProjectUtils.ParseProjectBool(resource.Flag10);
		flag11 = ProjectUtils.ParseProjectBool(resource.Flag11);
		flag12 = ProjectUtils.ParseProjectBool(resource.Flag12);
		flag13 = ProjectUtils.ParseProjectBool(resource.Flag13);
		flag14 = ProjectUtils.ParseProjectBool(resource.Flag14);
		flag15 = ProjectUtils.ParseProjectBool(resource.Flag15);
		flag16 = ProjectUtils.ParseProjectBool(resource.Flag16);
		flag17 = ProjectUtils.ParseProjectBool(resource.Flag17);
		flag18 = ProjectUtils.ParseProjectBool(resource.Flag18);
		flag19 = ProjectUtils.ParseProjectBool(resource.Flag19);
		flag2 = ProjectUtils.ParseProjectBool(resource.Flag2);
		flag20 = ProjectUtils.ParseProjectBool(resource.Flag20);
		flag3 = ProjectUtils.ParseProjectBool(resource.Flag3);
		flag4 = ProjectUtils.ParseProjectBool(resource.Flag4);
		flag5 = ProjectUtils.ParseProjectBool(resource.Flag5);
		flag6 = ProjectUtils.ParseProjectBool(resource.Flag6);
		flag7 = ProjectUtils.ParseProjectBool(resource.Flag7);
		flag8 = ProjectUtils.ParseProjectBool(resource.Flag8);
		flag9 = ProjectUtils.ParseProjectBool(resource.Flag9);
		// Group and the hyperlink fields below are raw strings. The three hyperlink parts are
		// stored separately and are never combined here.
		group = resource.Group;
		groupBySummary = ProjectUtils.ParseProjectBool(resource.GroupBySummary);
		hyperlink = resource.Hyperlink;
		hyperlinkAddress = resource.HyperlinkAddress;
		hyperlinkHREF = resource.HyperlinkHREF;
		hyperlinkSubAddress = resource.HyperlinkSubAddress;
		initials = resource.Initials;
		materialLabel = resource.MaterialLabel;
		// MaxUnits is stored as the double that ParseProjectDouble returns, with no scaling
		// applied here.
		maxUnits = ProjectUtils.ParseProjectDouble(resource.MaxUnits);
		name = resource.Name;
		notes = resource.Notes;
		// Twenty custom number slots, each parsed by ParseProjectDouble into the field of the same
		// number.
		number1 = ProjectUtils.ParseProjectDouble(resource.Number1);
		number10 = ProjectUtils.ParseProjectDouble(resource.Number10);
		number11 = ProjectUtils.ParseProjectDouble(resource.Number11);
		number12 = ProjectUtils.ParseProjectDouble(resource.Number12);
		number13 = ProjectUtils.ParseProjectDouble(resource.Number13);
		number14 = ProjectUtils.ParseProjectDouble(resource.Number14);
		number15 = ProjectUtils.ParseProjectDouble(resource.Number15);
		number16 = ProjectUtils.ParseProjectDouble(resource.Number16);
		number17 = ProjectUtils.ParseProjectDouble(resource.Number17);
		number18 = ProjectUtils.ParseProjectDouble(resource.Number18);
		number19 = ProjectUtils.ParseProjectDouble(resource.Number19);
		number2 = ProjectUtils.ParseProjectDouble(resource.Number2);
		number20 = ProjectUtils.ParseProjectDouble(resource.Number20);
		number3 = ProjectUtils.ParseProjectDouble(resource.Number3);
		number4 = ProjectUtils.ParseProjectDouble(resource.Number4);
		number5 = ProjectUtils.ParseProjectDouble(resource.Number5);
		number6 = ProjectUtils.ParseProjectDouble(resource.Number6);
		number7 = ProjectUtils.ParseProjectDouble(resource.Number7);
		number8 = ProjectUtils.ParseProjectDouble(resource.Number8);
		number9 = ProjectUtils.ParseProjectDouble(resource.Number9);
		// Outline codes are copied as raw strings, ten slots in text order.
		outlineCode1 = resource.OutlineCode1;
		outlineCode10 = resource.OutlineCode10;
		outlineCode2 = resource.OutlineCode2;
		outlineCode3 = resource.OutlineCode3;
		outlineCode4 = resource.OutlineCode4;
		outlineCode5 = resource.OutlineCode5;
		outlineCode6 = resource.OutlineCode6;
		outlineCode7 = resource.OutlineCode7;
		outlineCode8 = resource.OutlineCode8;
		outlineCode9 = resource.OutlineCode9;
		// Overallocated is parsed as a bool at the moment Convert runs. It does not follow later
		// changes in the schedule.
		overallocated = ProjectUtils.ParseProjectBool(resource.Overallocated);
		overtimeCost = ProjectUtils.ParseProjectDouble(resource.OvertimeCost);
		overtimeRate = ProjectUtils.ParseProjectDouble(resource.OvertimeRate);
		overtimeWork = ProjectUtils.ParseProjectDouble(resource.OvertimeWork);

		// A fresh list on every Convert call. A list handed out by an earlier PayRates read keeps
		// its old contents and is not refilled.
		payRates = new List<IPayRate>();

		// Walks the resource's pay-rate collection in its enumeration order. An empty collection
		// leaves the list empty, not null.
		foreach(Microsoft.Office.Interop.MSProject.PayRate payRate in resource.PayRates) {
			// Each pay rate is wrapped in its own ProjectPayRate, which handles the reading of
			// that rate's values.
			payRates.Add(new ProjectPayRate(payRate));
		}

		// The PeakUnits property is stored in the field peak and exposed through the Peak getter.
		peak = ProjectUtils.ParseProjectDouble(resource.PeakUnits);
		percentWorkComplete = ProjectUtils.ParseProjectDouble(resource.PercentWorkComplete);
		regularWork = ProjectUtils.ParseProjectDouble(resource.RegularWork);
		remainingCost = ProjectUtils.ParseProjectDouble(resource.RemainingCost);
		remainingOvertimeCost = ProjectUtils.ParseProjectDouble(resource.RemainingOvertimeCost);
		remainingOvertimeWork = ProjectUtils.ParseProjectDouble(resource.RemainingOvertimeWork);
		remainingWork = ProjectUtils.ParseProjectDouble(resource.RemainingWork);
		responsePending = ProjectUtils.ParseProjectBool(resource.ResponsePending);
		standardRate = ProjectUtils.ParseProjectDouble(resource.StandardRate);
		// The ten custom start dates mirror the finish dates above and use the same parser.
		start1 = ProjectUtils.ParseProjectDate(resource.Start1);
		start10 = ProjectUtils.ParseProjectDate(resource.Start10);
		start2 = ProjectUtils.ParseProjectDate(resource.Start2);
		start3 = ProjectUtils.ParseProjectDate(resource.Start3);
		start4 = ProjectUtils.ParseProjectDate(resource.Start4);
		start5 = ProjectUtils.ParseProjectDate(resource.Start5);
		start6 = ProjectUtils.ParseProjectDate(resource.Start6);
		start7 = ProjectUtils.ParseProjectDate(resource.Start7);
		start8 = ProjectUtils.ParseProjectDate(resource.Start8);
		start9 = ProjectUtils.ParseProjectDate(resource.Start9);
		// Thirty text slots are copied directly, in text order, into text1 to text30.
		text1 = resource.Text1;
		text10 = resource.Text10;
		text11 = resource.Text11;
		text12 = resource.Text12;
		text13 = resource.Text13;
		text14 = resource.Text14;
		text15 = resource.Text15;
		text16 = resource.Text16;
		text17 = resource.Text17;
		text18 = resource.Text18;
		text19 = resource.Text19;
		text2 = resource.Text2;
		text20 = resource.Text20;
		text21 = resource.Text21;
		text22 = resource.Text22;
		text23 = resource.Text23;
		text24 = resource.Text24;
		text25 = resource.Text25;
		text26 = resource.Text26;
		text27 = resource.Text27;
		text28 = resource.Text28;
		text29 = resource.Text29;
		text3 = resource.Text3;
		text30 = resource.Text30;
		text4 = resource.Text4;
		text5 = resource.Text5;
		text6 = resource.Text6;
		text7 = resource.Text7;
		text8 = resource.Text8;
		text9 = resource.Text9;
		// UniqueID is turned into its string form with ToString instead of being parsed like the
		// other numeric values, so callers receive text.
		uniqueID = resource.UniqueID.ToString();
		updateNeeded = ProjectUtils.ParseProjectBool(resource.UpdateNeeded);
		// VAC is also stored through ToString, unlike the other cost figures that go through
		// ParseProjectDouble. Its getter therefore returns a string.
		vac = resource.VAC.ToString();
		work = ProjectUtils.ParseProjectDouble(resource.Work);
		workVariance = ProjectUtils.ParseProjectDouble(resource.WorkVariance);

		// Only pjResourceTypeMaterial maps to MATERIAL. Every other type value, including any not
		// listed here, becomes WORK.
		resourceType = resource.Type == Microsoft.Office.Interop.MSProject.PjResourceTypes.pjResourceTypeMaterial ?
			SPACommon.ProjectResourceType.MATERIAL : SPACommon.ProjectResourceType.WORK;

		// Returning this lets a caller chain the call or use the result as an IResource, though it
		// is the same object that was passed nothing new.
		return this;
	}

	/// <summary>
	/// Every getter from here on returns a field that Convert filled. None of them reads the stored
	/// resource, so each read is cheap and repeats the value from the last Convert call.
	/// </summary>
	public AccrueAt AccrueAt {
		get {
			return accrueAt;
		}
	}

	public double ActualCost {
		get {
			return actualCost;
		}
	}

	public double ActualOvertimeCost {
		get {
			return actualOvertimeCost;
		}
	}

	public double ActualOvertimeWork {
		get {
			return actualOvertimeWork;
		}
	}

	public double ActualWork {
		get {
			return actualWork;
		}
	}

	public double ACWP {
		get {
			return acwp;
		}
	}

	public DateTime AvailableFrom {
		get {
			return availableFrom;
		}
	}

	public DateTime AvailableTo {
		get {
			return availableTo;
		}
	}

	public double BaselineCost {
		get {
			return baselineCost;
		}
	}

	public double BaselineWork {
		get {
			return baselineWork;
		}
	}

	public double BCWP {
		get {
			return bcwp;
		}
	}

	public double BCWS {
		get {
			return bcws;
		}
	}

	public bool CanLevel {
		get {
			return canLevel;
		}
	}

	public string Code {
		get {
			return code;
		}
	}

	public bool Confirmed {
		get {
			return confirmed;
		}
	}

	public double Cost {
		get {
			return cost;
		}
	}

	public double Cost1 {
		get {
			return cost1;
		}
	}

	public double Cost10 {
		get {
			return cost10;
		}
	}

	public double Cost2 {
		get {
			return cost2;
		}
	}

	public double Cost3 {
		get {
			return cost3;
		}
	}

	public double Cost4 {
		get {
			return cost4;
		}
	}

	public double Cost5 {
		get {
			return cost5;
		}
	}

	public double Cost6 {
		get {
			return cost6;
		}
	}

	public double Cost7 {
		get {
			return cost7;
		}
	}

	public double Cost8 {
		get {
			return cost8;
		}
	}

	public double Cost9 {
		get {
			return cost9;
		}
	}

	public double CostPerUse {
		get {
			return costPerUse;
		}
	}

	public double CostVariance {
		get {
			return costVariance;
		}
	}

	public double CV {
		get {
			return cv;
		}
	}

	public DateTime Date1 {
		get {
			return date1;
		}
	}

	public DateTime Date10 {
		get {
			return date10;
		}
	}

	public DateTime Date2 {
		get {
			return date2;
		}
	}

	public DateTime Date3 {
		get {
			return date3;
		}
	}

	public DateTime Date4 {
		get {
			return date4;
		}
	}

	public DateTime Date5 {
		get {
			return date5;
		}
	}

	public DateTime Date6 {
		get {
			return date6;
		}
	}

	public DateTime Date7 {
		get {
			return date7;
		}
	}

	public DateTime Date8 {
		get {
			return date8;
		}
	}

	public DateTime Date9 {
		get {
			return date9;
		}
	}

	public double Duration1 {
		get {
			return duration1;
		}
	}

	public double Duration10 {
		get {
			return duration10;
		}
	}

	public double Duration2 {
		get {
			return duration2;
		}
	}

	public double Duration3 {
		get {
			return duration3;
		}
	}

	public double Duration4 {
		get {
			return duration4;
		}
	}

	public double Duration5 {
		get {
			return duration5;
		}
	}

	public double Duration6 {
		get {
			return duration6;
		}
	}

	public double Duration7 {
		get {
			return duration7;
		}
	}

	public double Duration8 {
		get {
			return duration8;
		}
	}

	public double Duration9 {
		get {
			return duration9;
		}
	}

	public string EMailAddress {
		get {
			return emailAddress;
		}
	}

	public DateTime Finish {
		get {
			return finish;
		}
	}

	public DateTime Finish1 {
		get {
			return finish1;
		}
	}

	public DateTime Finish10 {
		get {
			return finish10;
		}
	}

	public DateTime Finish2 {
		get {
			return finish2;
		}
	}

	public DateTime Finish3 {
		get {
			return finish3;
		}
	}

	public DateTime Finish4 {
		get {
			return finish4;
		}
	}

	public DateTime Finish5 {
		get {
			return finish5;
		}
	}

	public DateTime Finish6 {
		get {
			return finish6;
		}
	}

	public DateTime Finish7 {
		get {
			return finish7;
		}
	}

	public DateTime Finish8 {
		get {
			return finish8;
		}
	}

	public DateTime Finish9 {
		get {
			return finish9;
		}
	}

	public bool Flag1 {
		get {
			return flag1;
		}
	}

	public bool Flag10 {
		get {
			return flag10;
		}
	}

	public bool Flag11 {
		get {
			return flag11;
		}
	}

	public bool Flag12 {
		get {
			return flag12;
		}
	}

	public bool Flag13 {
		get {
			return flag13;
		}
	}

	public bool Flag14 {
		get {
			return flag14;
		}
	}

	public bool Flag15 {
		get {
			return flag15;
		}
	}

	public bool Flag16 {
		get {
			return flag16;
		}
	}

	public bool Flag17 {
		get {
			return flag17;
		}
	}

	public bool Flag18 {
		get {
			return flag18;
		}
	}

	public bool Flag19 {
		get {
			return flag19;
		}
	}

	public bool Flag2 {
		get {
			return flag2;
		}
	}

	public bool Flag20 {
		get {
			return flag20;
		}
	}

	public bool Flag3 {
		get {
			return flag3;
		}
	}

	public bool Flag4 {
		get {
			return flag4;
		}
	}

	public bool Flag5 {
		get {
			return flag5;
		}
	}

	public bool Flag6 {
		get {
			return flag6;
		}
	}

	public bool Flag7 {
		get {
			return flag7;
		}
	}

	public bool Flag8 {
		get {
			return flag8;
		}
	}

	public bool Flag9 {
		get {
			return flag9;
		}
	}

	public string Group {
		get {
			return group;
		}
	}

	public bool GroupBySummary {
		get {
			return groupBySummary;
		}
	}

	public string Hyperlink {
		get {
			return hyperlink;
		}
	}

	public string HyperlinkAddress {
		get {
			return hyperlinkAddress;
		}
	}

	public string HyperlinkHREF {
		get {
			return hyperlinkHREF;
		}
	}

	public string HyperlinkSubAddress {
		get {
			return hyperlinkSubAddress;
		}
	}

	public string Initials {
		get {
			return initials;
		}
	}

	public string MaterialLabel {
		get {
			return materialLabel;
		}
	}

	public double MaxUnits {
		get {
			return maxUnits;
		}
	}

	public string Name {
		get {
			return name;
		}
	}

	public string Notes {
		get {
			return notes;
		}
	}

	public double Number1 {
		get {
			return number1;
		}
	}

	public double Number10 {
		get {
			return number10;
		}
	}

	public double Number11 {
		get {
			return number11;
		}
	}

	public double Number12 {
		get {
			return number12;
		}
	}

	public double Number13 {
		get {
			return number13;
		}
	}

	public double Number14 {
		get {
			return number14;
		}
	}

	public double Number15 {
		get {
			return number15;
		}
	}

	public double Number16 {
		get {
			return number16;
		}
	}

	public double Number17 {
		get {
			return number17;
		}
	}

	public double Number18 {
		get {
			return number18;
		}
	}

	public double Number19 {
		get {
			return number19;
		}
	}

	public double Number2 {
		get {
			return number2;
		}
	}

	public double Number20 {
		get {
			return number20;
		}
	}

	public double Number3 {
		get {
			return number3;
		}
	}

	public double Number4 {
		get {
			return number4;
		}
	}

	public double Number5 {
		get {
			return number5;
		}
	}

	public double Number6 {
		get {
			return number6;
		}
	}

	public double Number7 {
		get {
			return number7;
		}
	}

	public double Number8 {
		get {
			return number8;
		}
	}

	public double Number9 {
		get {
			return number9;
		}
	}

	public string OutlineCode1 {
		get {
			return outlineCode1;
		}
	}

	public string OutlineCode10 {
		get {
			return outlineCode10;
		}
	}

	public string OutlineCode2 {
		get {
			return outlineCode2;
		}
	}

	public string OutlineCode3 {
		get {
			return outlineCode3;
		}
	}

	public string OutlineCode4 {
		get {
			return outlineCode4;
		}
	}

	public string OutlineCode5 {
		get {
			return outlineCode5;
		}
	}

	public string OutlineCode6 {
		get {
			return outlineCode6;
		}
	}

	public string OutlineCode7 {
		get {
			return outlineCode7;
		}
	}

	public string OutlineCode8 {
		get {
			return outlineCode8;
		}
	}

	public string OutlineCode9 {
		get {
			return outlineCode9;
		}
	}

	public bool Overallocated {
		get {
			return overallocated;
		}
	}

	public double OvertimeCost {
		get {
			return overtimeCost;
		}
	}

	public double OvertimeRate {
		get {
			return overtimeRate;
		}
	}

	public double OvertimeWork {
		get {
			return overtimeWork;
		}
	}

	/// <summary>
	/// Returns the list itself, not a copy. Changes a caller makes to it are seen by every other
	/// reader until the next Convert call replaces it.
	/// </summary>
	public List<IPayRate> PayRates {
		get {
			return payRates;
		}
	}

	/// <summary>
	/// Exposes the value read from PeakUnits.
	/// </summary>
	public double Peak {
		get {
			return peak;
		}
	}

	public double PercentWorkComplete {
		get {
			return percentWorkComplete;
		}
	}

	public double RegularWork {
		get {
			return regularWork;
		}
	}

	public double RemainingCost {
		get {
			return remainingCost;
		}
	}

	public double RemainingOvertimeCost {
		get {
			return remainingOvertimeCost;
		}
	}

	public double RemainingOvertimeWork {
		get {
			return remainingOvertimeWork;
		}
	}

	public double RemainingWork {
		get {
			return remainingWork;
		}
	}

	/// <summary>
	/// Holds one of two values only, MATERIAL or WORK, as chosen in Convert.
	/// </summary>
	public SPACommon.ProjectResourceType ResourceType {
		get {
			return resourceType;
		}
	}

	public bool ResponsePending {
		get {
			return responsePending;
		}
	}

	public DateTime Start1 {
		get {
			return start1;
		}
	}

	public DateTime Start10 {
		get {
			return start10;
		}
	}

	public DateTime Start2 {
		get {
			return start2;
		}
	}

	public DateTime Start3 {
		get {
			return start3;
		}
	}

	public DateTime Start4 {
		get {
			return start4;
		}
	}

	public DateTime Start5 {
		get {
			return start5;
		}
	}

	public DateTime Start6 {
		get {
			return start6;
		}
	}

	public DateTime Start7 {
		get {
			return start7;
		}
	}

	public DateTime Start8 {
		get {
			return start8;
		}
	}

	public DateTime Start9 {
		get {
			return start9;
		}
	}

	public double StandardRate {
		get {
			return standardRate;
		}
	}

	public string Text1 {
		get {
			return text1;
		}
	}

	public string Text10 {
		get {
			return text10;
		}
	}

	public string Text11 {
		get {
			return text11;
		}
	}

	public string Text12 {
		get {
			return text12;
		}
	}

	public string Text13 {
		get {
			return text13;
		}
	}

	public string Text14 {
		get {
			return text14;
		}
	}

	public string Text15 {
		get {
			return text15;
		}
	}

	public string Text16 {
		get {
			return text16;
		}
	}

	public string Text17 {
		get {
			return text17;
		}
	}

	public string Text18 {
		get {
			return text18;
		}
	}

	public string Text19 {
		get {
			return text19;
		}
	}

	public string Text2 {
		get {
			return text2;
		}
	}

	public string Text20 {
		get {
			return text20;
		}
	}

	public string Text21 {
		get {
			return text21;
		}
	}

	public string Text22 {
		get {
			return text22;
		}
	}

	public string Text23 {
		get {
			return text23;
		}
	}

	public string Text24 {
		get {
			return text24;
		}
	}

	public string Text25 {
		get {
			return text25;
		}
	}

	public string Text26 {
		get {
			return text26;
		}
	}

	public string Text27 {
		get {
			return text27;
		}
	}

	public string Text28 {
		get {
			return text28;
		}
	}

	public string Text29 {
		get {
			return text29;
		}
	}

	public string Text3 {
		get {
			return text3;
		}
	}

	public string Text30 {
		get {
			return text30;
		}
	}

	public string Text4 {
		get {
			return text4;
		}
	}

	public string Text5 {
		get {
			return text5;
		}
	}

	public string Text6 {
		get {
			return text6;
		}
	}

	public string Text7 {
		get {
			return text7;
		}
	}

	public string Text8 {
		get {
			return text8;
		}
	}

	public string Text9 {
		get {
			return text9;
		}
	}

	/// <summary>
	/// Returns the ToString form of the resource's UniqueID, so comparisons against it are string
	/// comparisons.
	/// </summary>
	public string UniqueID {
		get {
			return uniqueID;
		}
	}

	public bool UpdateNeeded {
		get {
			return updateNeeded;
		}
	}

	/// <summary>
	/// A string, not a double, because Convert stores the ToString form of VAC.
	/// </summary>
	public string VAC {
		get {
			return vac;
		}
	}

	public double Work {
		get {
			return work;
		}
	}

	public double WorkVariance {
		get {
			return workVariance;
		}
	}

	/// <summary>
	/// The resource passed to the constructor. The value fields below are filled by Convert rather
	/// than read through this reference.
	/// </summary>
	private Microsoft.Office.Interop.MSProject.Resource resource;
	/// <summary>
	/// Starts as NONE on each Convert and is changed only by a matching accrual check.
	/// </summary>
	private SPACommon.AccrueAt accrueAt;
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
	private string code;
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
	private string emailAddress;
	/// <summary>
	/// The unnumbered finish date. The fields after it, finish1 to finish10, hold the custom finish
	/// slots.
	/// </summary>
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
	private string group;
	private bool groupBySummary;
	private string hyperlink;
	private string hyperlinkAddress;
	private string hyperlinkHREF;
	private string hyperlinkSubAddress;
	private string initials;
	private string materialLabel;
	private double maxUnits;
	private string name;
	private string notes;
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
	private string outlineCode1;
	private string outlineCode10;
	private string outlineCode2;
	private string outlineCode3;
	private string outlineCode4;
	private string outlineCode5;
	private string outlineCode6;
	private string outlineCode7;
	private string outlineCode8;
	private string outlineCode9;
	private bool overallocated;
	private double overtimeCost;
	private double overtimeRate;
	private double overtimeWork;
	/// <summary>
	/// Replaced by a new list on every Convert. Readers that kept the old list still hold the old
	/// ProjectPayRate wrappers.
	/// </summary>
	private List<IPayRate> payRates;
	/// <summary>
	/// Filled from PeakUnits, not from a property named Peak.
	/// </summary>
	private double peak;
	private double percentWorkComplete;
	private double regularWork;
	private double remainingCost;
	private double remainingOvertimeCost;
	private double remainingOvertimeWork;
	private double remainingWork;
	/// <summary>
	/// Set by the material/work choice at the end of Convert, which runs after all other fields are
	/// filled.
	/// </summary>
	private ProjectResourceType resourceType;
	private bool responsePending;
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
	private string text1;
	private string text10;
	private string text11;
	private string text12;
	private string text13;
	private string text14;
	private string text15;
	private string text16;
	private string text17;
	private string text18;
	private string text19;
	private string text2;
	private string text20;
	private string text21;
	private string text22;
	private string text23;
	private string text24;
	private string text25;
	private string text26;
	private string text27;
	private string text28;
	private string text29;
	private string text3;
	private string text30;
	private string text4;
	private string text5;
	private string text6;
	private string text7;
	private string text8;
	private string text9;
	/// <summary>
	/// The string form of the numeric unique ID, kept as text for the UniqueID getter.
	/// </summary>
	private string uniqueID;
	private bool updateNeeded;
	/// <summary>
	/// String form of VAC, stored as text while the related cost fields are doubles.
	/// </summary>
	private string vac;
	private double work;
	private double workVariance;
}

}
