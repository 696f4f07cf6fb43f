using System;
using System.IO;
using System.Xml;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Where the UN/CEFACT schema that ships with the provider lies: the folder UNCEFACTSchemas
    /// beside the provider's assembly.
    /// </summary>
    public static class UNCEFACTSchemas
    {
        public static string SchemaCachePath
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(UNCEFACTSchemas).Assembly.CodeBase).LocalPath), "UNCEFACTSchemas") + Path.DirectorySeparatorChar; }
        }

        public static string SchemaPath
        {
            get { return "ProjectSchedule.xsd"; }
        }
    }

    /// <summary>
    /// Resolves the imports of a schema against the schema folder.
    /// </summary>
    public class UNCEFACTImportResolver : XmlUrlResolver
    {
        private readonly Uri schemaCacheUri;

        public UNCEFACTImportResolver(Uri schemaCacheUri)
        {
            this.schemaCacheUri = schemaCacheUri;
        }

        public override Uri ResolveUri(Uri baseUri, string relativeUri)
        {
            return base.ResolveUri(baseUri ?? schemaCacheUri, relativeUri);
        }
    }

    /// <summary>
    /// How many of an element a parent should hold, and how much it matters.
    /// </summary>
    public class UNCEFACTElementRequirement
    {
        public enum Level { Required, Recommended, Optional }

        public UNCEFACTElementRequirement(string elementName, string parentName, int min, int max, int recommendedMin, int recommendedMax, Level requirementLevel, string description)
        {
            ElementName = elementName;
            ParentName = parentName;
            Min = min;
            Max = max;
            RecommendedMin = recommendedMin;
            RecommendedMax = recommendedMax;
            RequirementLevel = requirementLevel;
            Description = description;
        }

        public string ElementName { get; private set; }
        public string ParentName { get; private set; }
        public int Min { get; private set; }
        public int Max { get; private set; }
        public int RecommendedMin { get; private set; }
        public int RecommendedMax { get; private set; }
        public Level RequirementLevel { get; private set; }
        public string Description { get; private set; }
    }

    /// <summary>
    /// The file lacks data that the provider needs.
    /// </summary>
    public class UNCEFACTMissingDataException : Exception
    {
    }

    /// <summary>
    /// A required element is missing and no issue handler collects it.
    /// </summary>
    public class UNCEFACTElementIssueException : UNCEFACTMissingDataException
    {
    }
}
