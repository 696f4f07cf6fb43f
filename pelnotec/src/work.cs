/*
 * Defines small type hierarchies that name scheduling options: resource kinds, work contours,
 * booking types, accrual kinds, earned value methods, task types and date constraints. Most
 * classes have no members, so an option is known only by its runtime type. Constraints and task
 * types get a fixed label from an overridden property, while fixed cost accruals set their label
 * in their constructors. TimeValueEnumeration gathers the time unit types into a list.
 */
using System;
using System.Collections.Generic;
namespace pelnotec
{
	/// <summary>
	/// Has no state, so kinds are told apart only by type, for example WorkResource versus
	/// MaterialResource.
	/// </summary>
	public class ResourceKind {}
	public class WorkResource : ResourceKind {}
	/// <summary>
	/// Each subclass returns a constant label; those deriving from ConstraintWithDate also carry a
	/// date.
	/// </summary>
	public abstract class Constraint
	{
		public abstract string DisplayName { get; }
	}
	public class AsLateAsPossible: Constraint
	{
		public override string DisplayName
		{
			get
			{
				return "As Late As Possible";
			}
		}
	}
	public class WorkContourKind {}
	public class TurtleWorkContour : WorkContourKind {}
	public class EarlyPeakWorkContour : WorkContourKind {}
	public class BellWorkContour : WorkContourKind {}
	public class CostResource : ResourceKind {}
	public class ResourceAccrueAtKind {}
	public class ResourceAccrueAtEnd : ResourceAccrueAtKind {}
	/// <summary>
	/// Unlike Constraint, the label is stored data: subclass constructors assign it, a bare
	/// instance reads null, and the public setter lets callers overwrite it.
	/// </summary>
	public class FixedCostAccrualKind
	{
		private string _DisplayName;
		public string DisplayName
		{
			get
			{
				return _DisplayName;
			}
			set
			{
				_DisplayName = value;
			}
		}
	}
	public class StartFixedCostAccrual : FixedCostAccrualKind
	{
		public StartFixedCostAccrual()
		{
			DisplayName = "Start";
		}
	}
	/// <summary>
	/// The DateTime is fixed at construction and can only be read afterwards.
	/// </summary>
	public class ConstraintDate
	{
		private DateTime _Value;
		public	ConstraintDate ( DateTime aDateTime )
		{
			_Value = aDateTime;
		}
		public DateTime Value
		{
			get
			{
				return _Value;
			}
		}
	}
	public class BookingType {}
	public class Proposed : BookingType {}
	/// <summary>
	/// The date starts null until assigned and can be replaced at any time; the label is still left
	/// to subclasses.
	/// </summary>
	public abstract class ConstraintWithDate : Constraint
	{
		private ConstraintDate _ConstraintDate;
		public ConstraintDate ConstraintDate
		{
			get
			{
				return _ConstraintDate;
			}
			set
			{
				_ConstraintDate = value;
			}
		}
	}
	public class MustStartOn : ConstraintWithDate
	{
		public override string DisplayName
		{
			get
			{
				return "Must Start On";
			}
		}
	}
	public class BackLoadedWorkContour : WorkContourKind {}
	public class EarnedValueMethodType {}
	public class PhysicalPercentCompleteMethod : EarnedValueMethodType {}
	public class ResourceAccrueAtStart : ResourceAccrueAtKind {}
	public class Committed : BookingType {}
	public class FixedWork : TaskType
	{
		public override string DisplayName
		{
			get
			{
				return "Fixed Work";
			}
		}
	}
	public class FrontLoadedWorkContour : WorkContourKind {}
	/// <summary>
	/// Keeps the TaskType passed in, including null, and never changes it.
	/// </summary>
	public class TaskTypeField : CalculatedField
	{
		private TaskType _Value;
		public TaskTypeField ( TaskType aValue )
		{
			_Value = aValue;
		}
		public TaskType Value
		{
			get
			{
				return _Value;
			}
		}
	}
	public class LatePeakWorkContour : WorkContourKind {}
	public class ContouredWorkContour : WorkContourKind {}
	public class DoublePeakWorkContour : WorkContourKind {}
	/// <summary>
	/// Holds Type objects, not instances; each construction builds a new list. The plain units take
	/// indexes 0 to 6, and the elapsed units start at index 7. Percent and Year appear in opposite
	/// order in the two groups, so index arithmetic between them does not line up at the end. Being
	/// a List, it can be changed after construction.
	/// </summary>
	public class TimeValueEnumeration : List<Type>
	{
		public TimeValueEnumeration()
		{
			Add(typeof(Minute));
			Add(typeof(Hour));
			Add(typeof(Day));
			Add(typeof(Week));
			Add(typeof(Month));
			Add(typeof(Percent));
			Add(typeof(Year));
			Add(typeof(ElapsedMinute));
			Add(typeof(ElapsedHour));
			Add(typeof(ElapsedDay));
			Add(typeof(ElapsedWeek));
			Add(typeof(ElapsedMonth));
			Add(typeof(ElapsedYear));
			Add(typeof(ElapsedPercent));
		}
	}
	public class FinishNoEarlierThan : ConstraintWithDate
	{
		public override string DisplayName
		{
			get
			{
				return "Finish No Earlier Than";
			}
		}
	}
	public class FixedDuration : TaskType
	{
		public override string DisplayName
		{
			get
			{
				return "Fixed Duration";
			}
		}
	}
	public class StartNoEarlierThan : ConstraintWithDate
	{
		public override string DisplayName
		{
			get
			{
				return "Start No Earlier Than";
			}
		}
	}
	public class FixedUnits : TaskType
	{
		public override string DisplayName
		{
			get
			{
				return "Fixed Units";
			}
		}
	}
	public class FlatWorkContour : WorkContourKind {}
	public class ResourceAccrueAtProrated : ResourceAccrueAtKind {}
	public class StartNoLaterThan : ConstraintWithDate
	{
		public override string DisplayName
		{
			get
			{
				return "Start No Later Than";
			}
		}
	}
	public class MustFinishOn : ConstraintWithDate
	{
		public override string DisplayName
		{
			get
			{
				return "Must Finish On";
			}
		}
	}
	public class PercentCompleteMethod : EarnedValueMethodType {}
	public class MaterialResource : ResourceKind {}
	public class ProratedFixedCostAccrual : FixedCostAccrualKind
	{
		public ProratedFixedCostAccrual()
		{
			DisplayName = "Prorated";
		}
	}
	public class EndFixedCostAccrual : FixedCostAccrualKind
	{
		public EndFixedCostAccrual()
		{
			DisplayName = "End";
		}
	}
	public class FinishNoLaterThan : ConstraintWithDate
	{
		public override string DisplayName
		{
			get
			{
				return "Finish No Later Than";
			}
		}
	}
	/// <summary>
	/// Derives directly from Constraint, so like AsLateAsPossible it has no date.
	/// </summary>
	public class AsSoonAsPossible: Constraint
	{
		public override string DisplayName
		{
			get
			{
				return "As Soon As Possible";
			}
		}
	}
}
