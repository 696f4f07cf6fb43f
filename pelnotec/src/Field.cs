namespace pelnotec
{
    /// <summary>
    /// Holds one value of a field; an object without that field holds no Field at all.
    /// </summary>
    public class Field<T>
    {
        private T _Value;

        public Field(T aValue)
        {
            this._Value = aValue;
        }

        public T Value
        {
            get
            {
                return this._Value;
            }
        }
    }

    public class TaskUniqueID : Field<int>
    {
        public TaskUniqueID(int aValue) : base(aValue)
        {
        }
    }

    /// <summary>
    /// The summary task that a task sits under.
    /// </summary>
    public class TaskParent : Field<Task>
    {
        public TaskParent(Task aTask) : base(aTask)
        {
        }
    }

    public class TaskConstraint : Field<Constraint>
    {
        public TaskConstraint(Constraint aConstraint) : base(aConstraint)
        {
        }
    }

    public class TaskFixedCostAccrual : Field<FixedCostAccrualKind>
    {
        public TaskFixedCostAccrual(FixedCostAccrualKind aKind) : base(aKind)
        {
        }
    }

    /// <summary>
    /// A task's notes, as rich text.
    /// </summary>
    public class TaskNotes
    {
        public TaskNotes(string aRichText)
        {
            this.RichText = new Field<string>(aRichText);
        }

        public Field<string> RichText { get; private set; }
    }

    public class Calendar
    {
        public Calendar(string aName)
        {
            this.Name = new Field<string>(aName);
        }

        public Field<string> Name { get; private set; }
    }

    /// <summary>
    /// A link to another task: the task at the other end, the kind of link and its lag.
    /// </summary>
    public class Relation
    {
        public Field<Task> Task { get; set; }

        public Field<RelationType> Type { get; set; }

        public Field<TimeValue> Lag { get; set; }
    }
}
