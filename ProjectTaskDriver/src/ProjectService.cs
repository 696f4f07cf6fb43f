/*
 * Plain data holders that pair one task row with its resource rows and its predecessor and
 * successor links, each list keyed by a Guid; they hold no logic.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.Common;
using System.Windows;
using System.Security.Principal;
using System.Security;
using pelnotec;
using SPACommon;
using System.Threading.Tasks;

namespace ProjectTaskDriver
{
    public class ProjectRowData
    {
        public ProjectService.ProjectDataSet.TaskRow Task { get; set; }
        public Dictionary<Guid, List<ProjectService.ProjectDataSet.ProjectResourceRow>> ResourceMap { get; set; }
        public Dictionary<Guid, List<ProjectTaskRowRelationship>> Predecessors { get; set; }
        public Dictionary<Guid, List<ProjectTaskRowRelationship>> Successors { get; set; }
    }

    public class ProjectTaskRowRelationship
    {
        public ProjectService.ProjectDataSet.TaskRow Row { get; set; }
        public TaskRelationship RelationshipType { get; set; }
        /// <summary>
        /// Lag is a bare number with no unit of its own, so read it together with LagUnit.
        /// </summary>
        public int Lag { get; set; }
        public string LagUnit { get; set; }
    }
}
