using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Element lookups by local name in any namespace, as UN/CEFACT files come in several schema
    /// versions. Values come back as "{line:position}value" so that issues can point into the file.
    /// </summary>
    public static class UNCEFACTXElementExtensions
    {
        /// <summary>
        /// The first child with the given local name, or null. When it is missing the issue
        /// handler, if any, is told.
        /// </summary>
        public static XElement ElementAnyNS(this XElement parent, string name, Action<string, UNCEFACTElementRequirement, IEnumerable<XElement>, XElement> issueHandler = null)
        {
            if (parent == null)
            {
                return null;
            }

            XElement element = parent.ElementsAnyNS(name).FirstOrDefault();
            if (element == null && issueHandler != null)
            {
                issueHandler(name, null, Enumerable.Empty<XElement>(), parent);
            }

            return element;
        }

        public static IEnumerable<XElement> ElementsAnyNS(this XElement parent, string name)
        {
            if (parent == null)
            {
                return Enumerable.Empty<XElement>();
            }

            return parent.Elements().Where(e => e.Name.LocalName == name);
        }

        /// <summary>
        /// The first descendant along a dotted path of local names, e.g.
        /// "EffectiveBasePeriod.StartDateTime": a descendant EffectiveBasePeriod, then its child
        /// StartDateTime. Null when there is none; the issue handler, if any, is told.
        /// </summary>
        public static XElement DescendantAnyNS(this XElement ancestor, string path, Action<string, UNCEFACTElementRequirement, IEnumerable<XElement>, XElement> issueHandler = null)
        {
            if (ancestor == null)
            {
                return null;
            }

            string[] names = path.Split('.');
            XElement found = null;
            foreach (XElement start in ancestor.Descendants().Where(e => e.Name.LocalName == names[0]))
            {
                found = start;
                for (int i = 1; i < names.Length && found != null; i++)
                {
                    found = found.ElementsAnyNS(names[i]).FirstOrDefault();
                }

                if (found != null)
                {
                    break;
                }
            }

            if (found == null && issueHandler != null)
            {
                issueHandler(path, null, Enumerable.Empty<XElement>(), ancestor);
            }

            return found;
        }

        /// <summary>
        /// "{line:position}value", or null when the element is absent or empty.
        /// </summary>
        public static string ValueLI(this XElement element)
        {
            if (element == null || string.IsNullOrEmpty(element.Value))
            {
                return null;
            }

            return LineInfo(element) + element.Value;
        }

        /// <summary>
        /// A measure element, such as &lt;TotalDurationMeasure unitCode="DAY"&gt;5&lt;/...&gt;, as an
        /// ISO 8601 duration ("P5D") with the line info in front; null when absent or empty. Without
        /// a unitCode the text is taken as it is.
        /// </summary>
        public static string DurationString(this XElement element)
        {
            if (element == null || string.IsNullOrEmpty(element.Value))
            {
                return null;
            }

            XAttribute unitCode = element.Attributes().FirstOrDefault(a => a.Name.LocalName == "unitCode");
            string duration = unitCode == null ? element.Value.Trim() : ISODuration(element.Value.Trim(), unitCode.Value);
            return LineInfo(element) + duration;
        }

        /// <summary>
        /// A duration written as text with no unit attribute: an ISO 8601 duration as it is, or a
        /// plain number of hours.
        /// </summary>
        public static string DurationStringNoAttribute(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            value = value.Trim();
            double number;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return ISODuration(value, "HUR");
            }

            return value;
        }

        private static string ISODuration(string amount, string unitCode)
        {
            string sign = "";
            if (amount.StartsWith("-"))
            {
                sign = "-";
                amount = amount.Substring(1);
            }

            switch (unitCode)
            {
                case "MIN":
                    return sign + "PT" + amount + "M";
                case "HUR":
                    return sign + "PT" + amount + "H";
                case "WEE":
                    return sign + "P" + amount + "W";
                case "MON":
                    return sign + "P" + amount + "M";
                case "ANN":
                    return sign + "P" + amount + "Y";
                default:
                    return sign + "P" + amount + "D";
            }
        }

        private static string LineInfo(XElement element)
        {
            IXmlLineInfo info = element;
            return "{" + info.LineNumber + ":" + info.LinePosition + "}";
        }
    }
}
