using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SPAInternal
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// The exception's type and message, then those of each inner exception, then, unless
        /// left out, the stack trace.
        /// </summary>
        public static string ToFormattedExceptionString(this Exception exception, bool includeStackTrace = true)
        {
            string result = exception.GetType().Name + ": " + exception.Message;
            for (Exception inner = exception.InnerException; inner != null; inner = inner.InnerException)
            {
                result += "\n" + inner.GetType().Name + ": " + inner.Message;
            }

            return includeStackTrace ? result + "\n" + exception.StackTrace : result;
        }

        /// <summary>
        /// Drops the characters a path may not hold.
        /// </summary>
        public static string RemoveInvalidDirectoryChars(this string value)
        {
            if (value == null)
            {
                return null;
            }

            return new string(value.Where(c => !Path.GetInvalidPathChars().Contains(c)).ToArray());
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        /// <summary>
        /// True when the value is a number: neither NaN nor infinite.
        /// </summary>
        public static bool IsANumber(this double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items)
        {
            return new ObservableCollection<T>(items);
        }

        /// <summary>
        /// The column's value as T: the default of T for DBNull, numbers converted to T rather
        /// than cast.
        /// </summary>
        public static T GetNullableValue<T>(this IDataRecord record, string column)
        {
            return ConvertValue<T>(record[column]);
        }

        public static T GetNullableValue<T>(this DataRow row, string column)
        {
            return ConvertValue<T>(row[column]);
        }

        private static T ConvertValue<T>(object value)
        {
            if (value == null || value is DBNull)
            {
                return default(T);
            }

            return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
