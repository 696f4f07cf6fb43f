using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SPACommon;

namespace SPAInternal.Objects
{
    /// <summary>
    /// Reads the saved SPA filters from FilterFile, an XML file of the form
    /// &lt;Filters&gt;&lt;Filter Name="..." MatchAll="true"&gt;&lt;Criterion Field="Critical"
    /// Evaluator="EqualTo" Value="true"/&gt;&lt;/Filter&gt;&lt;/Filters&gt;.
    /// </summary>
    public class FilterItemManager
    {
        /// <summary>
        /// The user's filter file; the host may point it elsewhere.
        /// </summary>
        public static string FilterFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Belrovel", "SPAFilters.xml");

        /// <summary>
        /// The saved filters; none when the file does not exist.
        /// </summary>
        public List<FilterItem> GetFilterItems()
        {
            if (!File.Exists(FilterFile))
            {
                return new List<FilterItem>();
            }

            return XDocument.Load(FilterFile).Root.Elements("Filter").Select(filter => new FilterItem
            {
                Name = (string)filter.Attribute("Name"),
                MatchAll = (bool?)filter.Attribute("MatchAll") ?? true,
                Criteria = filter.Elements("Criterion").Select(criterion => new FilterCriterion
                {
                    FieldType = (CriteriaFieldType)Enum.Parse(typeof(CriteriaFieldType), (string)criterion.Attribute("Field")),
                    Evaluator = (DurationEvalutator)Enum.Parse(typeof(DurationEvalutator), (string)criterion.Attribute("Evaluator") ?? "EqualTo"),
                    Value = (string)criterion.Attribute("Value")
                }).ToList()
            }).ToList();
        }
    }
}
