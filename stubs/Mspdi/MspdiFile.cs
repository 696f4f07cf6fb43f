// Shared by the stand-ins in stubs/: reads a Microsoft Project XML file (MSPDI, what Project's
// "Save as XML" writes) into plain records. Each record holds the text of its simple child elements
// by element name; tasks also hold their predecessor links, baselines and extended attributes (by
// field name, e.g. "Text1"), resources their cost rates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Mspdi
{
    internal class MspdiRecord
    {
        public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();
        public readonly List<MspdiLink> Links = new List<MspdiLink>();
        public readonly Dictionary<int, MspdiRecord> Baselines = new Dictionary<int, MspdiRecord>();
        public readonly Dictionary<string, string> Extended = new Dictionary<string, string>();
        public readonly List<MspdiRecord> Rates = new List<MspdiRecord>();

        public string this[string name]
        {
            get
            {
                string value;
                return Fields.TryGetValue(name, out value) ? value : null;
            }
            set { Fields[name] = value; }
        }

        public int Int(string name)
        {
            return string.IsNullOrEmpty(this[name]) ? 0 : int.Parse(this[name], CultureInfo.InvariantCulture);
        }

        public double Number(string name)
        {
            return string.IsNullOrEmpty(this[name]) ? 0 : double.Parse(this[name], CultureInfo.InvariantCulture);
        }

        public bool Flag(string name)
        {
            return this[name] == "1" || this[name] == "true";
        }

        /// <summary>
        /// A date, or null when the element is absent or empty.
        /// </summary>
        public DateTime? Date(string name)
        {
            return string.IsNullOrEmpty(this[name]) ? (DateTime?)null : DateTime.Parse(this[name], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A duration or work value ("PT16H0M0S") in minutes, or null when absent.
        /// </summary>
        public double? Minutes(string name)
        {
            return string.IsNullOrEmpty(this[name]) ? (double?)null : MspdiFile.ToMinutes(this[name]);
        }
    }

    /// <summary>
    /// A predecessor link: Type 0 FF, 1 FS, 2 SF, 3 SS; the lag in tenths of a minute, shown in
    /// the unit of LagFormat.
    /// </summary>
    internal class MspdiLink
    {
        public int PredecessorUID;
        public int Type;
        public double LinkLag;
        public int LagFormat;
    }

    internal class MspdiFile
    {
        public string FileName;
        public MspdiRecord Header = new MspdiRecord();
        public List<MspdiRecord> Tasks = new List<MspdiRecord>();
        public List<MspdiRecord> Resources = new List<MspdiRecord>();
        public List<MspdiRecord> Assignments = new List<MspdiRecord>();
        public List<MspdiRecord> Calendars = new List<MspdiRecord>();

        /// <summary>
        /// The definitions of the extended attributes (custom fields): FieldID, FieldName, Alias.
        /// </summary>
        public List<MspdiRecord> ExtendedAttributes = new List<MspdiRecord>();

        public static MspdiFile Load(string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            if (root == null || root.Name.LocalName != "Project")
            {
                throw new XmlException(fileName + " is not a Microsoft Project XML file.");
            }

            var file = new MspdiFile { FileName = fileName };
            Fill(file.Header, root);
            file.ExtendedAttributes = Children(root, "ExtendedAttributes").SelectMany(e => Children(e, "ExtendedAttribute")).Select(e => Fill(new MspdiRecord(), e)).ToList();
            var fieldNames = file.ExtendedAttributes.ToDictionary(e => e["FieldID"], e => e["FieldName"]);
            file.Calendars = Children(root, "Calendars").SelectMany(e => Children(e, "Calendar")).Select(e => Fill(new MspdiRecord(), e)).ToList();

            foreach (XElement element in Children(root, "Tasks").SelectMany(e => Children(e, "Task")))
            {
                MspdiRecord task = Fill(new MspdiRecord(), element);
                foreach (XElement link in Children(element, "PredecessorLink"))
                {
                    task.Links.Add(new MspdiLink
                    {
                        PredecessorUID = int.Parse(Text(link, "PredecessorUID"), CultureInfo.InvariantCulture),
                        Type = Text(link, "Type") == null ? 1 : int.Parse(Text(link, "Type"), CultureInfo.InvariantCulture),
                        LinkLag = Text(link, "LinkLag") == null ? 0 : double.Parse(Text(link, "LinkLag"), CultureInfo.InvariantCulture),
                        LagFormat = Text(link, "LagFormat") == null ? 7 : int.Parse(Text(link, "LagFormat"), CultureInfo.InvariantCulture)
                    });
                }

                ReadBaselinesAndAttributes(task, element, fieldNames);
                file.Tasks.Add(task);
            }

            foreach (XElement element in Children(root, "Resources").SelectMany(e => Children(e, "Resource")))
            {
                MspdiRecord resource = Fill(new MspdiRecord(), element);
                foreach (XElement rate in Children(element, "Rates").SelectMany(e => Children(e, "Rate")))
                {
                    resource.Rates.Add(Fill(new MspdiRecord(), rate));
                }

                ReadBaselinesAndAttributes(resource, element, fieldNames);
                file.Resources.Add(resource);
            }

            foreach (XElement element in Children(root, "Assignments").SelectMany(e => Children(e, "Assignment")))
            {
                file.Assignments.Add(Fill(new MspdiRecord(), element));
            }

            return file;
        }

        /// <summary>
        /// The minutes of an MSPDI duration, "PT8H30M0S" or "P1DT2H0M0S"; a day counts 24 hours,
        /// as Project writes working time in hours.
        /// </summary>
        public static double ToMinutes(string duration)
        {
            bool negative = duration.StartsWith("-");
            TimeSpan span = XmlConvert.ToTimeSpan(negative ? duration.Substring(1) : duration);
            return negative ? -span.TotalMinutes : span.TotalMinutes;
        }

        private static void ReadBaselinesAndAttributes(MspdiRecord record, XElement element, Dictionary<string, string> fieldNames)
        {
            foreach (XElement baseline in Children(element, "Baseline"))
            {
                record.Baselines[int.Parse(Text(baseline, "Number") ?? "0", CultureInfo.InvariantCulture)] = Fill(new MspdiRecord(), baseline);
            }

            foreach (XElement attribute in Children(element, "ExtendedAttribute"))
            {
                string fieldName;
                if (fieldNames.TryGetValue(Text(attribute, "FieldID") ?? "", out fieldName) && fieldName != null)
                {
                    record.Extended[fieldName] = Text(attribute, "Value");
                }
            }
        }

        private static MspdiRecord Fill(MspdiRecord record, XElement element)
        {
            foreach (XElement child in element.Elements().Where(e => !e.HasElements))
            {
                record[child.Name.LocalName] = child.Value;
            }

            return record;
        }

        private static IEnumerable<XElement> Children(XElement element, string name)
        {
            return element.Elements().Where(e => e.Name.LocalName == name);
        }

        private static string Text(XElement element, string name)
        {
            XElement child = Children(element, name).FirstOrDefault();
            return child == null ? null : child.Value;
        }
    }
}
