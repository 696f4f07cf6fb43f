using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SPACommon;

namespace SPAInternal
{
    public class ProjectCriteriaManager
    {
        /// <summary>
        /// The numbered user fields of a task (Text1, Number1, Flag1, ...); flags are check boxes,
        /// the others text.
        /// </summary>
        public List<CriteriaFieldDefinition> GetUserFields()
        {
            Regex userField = new Regex(@"^(Text|Number|Flag|Cost|Date|Start|Finish|Duration|OutlineCode)\d+$");
            return Enum.GetNames(typeof(CriteriaFieldType))
                .Where(name => userField.IsMatch(name))
                .Select(name => new CriteriaFieldDefinition((CriteriaFieldType)Enum.Parse(typeof(CriteriaFieldType), name),
                    name.StartsWith("Flag") ? CriteriaInputType.CheckBox : CriteriaInputType.Text, CriteriaFieldDesignation.UserField, name))
                .ToList();
        }
    }
}
