using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SPAInternal
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// The exception's type and message, then those of each inner exception, then the stack
        /// trace.
        /// </summary>
        public static string ToFormattedExceptionString(this Exception exception)
        {
            string result = exception.GetType().Name + ": " + exception.Message;
            for (Exception inner = exception.InnerException; inner != null; inner = inner.InnerException)
            {
                result += "\n" + inner.GetType().Name + ": " + inner.Message;
            }

            return result + "\n" + exception.StackTrace;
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

        public static bool IsNullOrEmpty(this IEnumerable items)
        {
            return items == null || !items.GetEnumerator().MoveNext();
        }

        /// <summary>
        /// True when the text reads as a number in the current culture.
        /// </summary>
        public static bool IsANumber(this string value)
        {
            double number;
            return double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out number);
        }
    }
}
