// Stand-in for the java.lang and java.util members that MPXJ's .NET assembly exposes and that the
// mpxj connector calls.
using System;
using System.Collections.Generic;

namespace java.lang
{
    public abstract class Number
    {
        public abstract int intValue();

        public abstract double doubleValue();
    }

    public class Integer : Number
    {
        private readonly int value;

        public Integer(int value)
        {
            this.value = value;
        }

        public override int intValue()
        {
            return value;
        }

        public override double doubleValue()
        {
            return value;
        }
    }

    public class Double : Number
    {
        private readonly double value;

        public Double(double value)
        {
            this.value = value;
        }

        public override int intValue()
        {
            return (int)value;
        }

        public override double doubleValue()
        {
            return value;
        }
    }
}

namespace java.util
{
    public interface ListIterator
    {
        bool hasNext();

        object next();
    }

    public interface List
    {
        int size();

        object get(int index);

        ListIterator listIterator();
    }

    public class ArrayList : List
    {
        private readonly List<object> items = new List<object>();

        public void add(object item)
        {
            items.Add(item);
        }

        public int size()
        {
            return items.Count;
        }

        public object get(int index)
        {
            return items[index];
        }

        public ListIterator listIterator()
        {
            return new Iterator(items);
        }

        private class Iterator : ListIterator
        {
            private readonly List<object> items;
            private int index;

            public Iterator(List<object> items)
            {
                this.items = items;
            }

            public bool hasNext()
            {
                return index < items.Count;
            }

            public object next()
            {
                return items[index++];
            }
        }
    }

    /// <summary>
    /// A point in time, as milliseconds since 1970-01-01 in local time.
    /// </summary>
    public class Date
    {
        private static readonly DateTime epoch = new DateTime(1970, 1, 1);
        private readonly long time;

        public Date(DateTime dateTime)
        {
            // java.util.Date.getTime counts milliseconds from 1970-01-01 UTC. This subtraction
            // ignores the DateTime's kind and counts from a wall-clock 1970, so the result differs
            // from Java's by the zone offset wherever the DateTime is not UTC.
            time = (long)(dateTime - epoch).TotalMilliseconds;
        }

        public long getTime()
        {
            return time;
        }
    }
}
