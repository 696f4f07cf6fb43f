// Stand-in for Project Server: a small HTTP server on 127.0.0.1 that answers the PSI calls the
// Project Server provider makes (LoginWindows, LoginForms, Project, CustomFields, Calendar) and the
// extension service SPAPSIExtensionServer.svc, serving the Microsoft Project XML files of a folder
// as its projects (each by its file name without extension). It keeps PSI's units and codes:
// durations, slack and lags in tenths of a minute, work in thousandths, LINK_TYPE 0 FF, 1 FS, 2 SF,
// 3 SS.
//
// Usage: ProjectServer.exe <port> <folder> [<user> <password>]
// With a user and password it is under Forms authentication: LoginForms accepts only those, and
// the Project, CustomFields and Calendar services answer only calls that carry the cookie that
// LoginForms gave. Without them it is under Windows authentication and accepts every caller.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Mspdi;

namespace ProjectServer
{
    public static class Server
    {
        private const string Psi = "http://schemas.microsoft.com/office/project/server/webservices/";
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string TaskEntity = "ebb7d0c4-0b5f-4f1d-9ae9-8f1d65cba1a9";

        private static string folder;
        private static string user;
        private static string password;
        private static readonly HashSet<string> sessions = new HashSet<string>();

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: ProjectServer.exe <port> <folder> [<user> <password>]");
                return 2;
            }

            folder = args[1];
            user = args.Length > 3 ? args[2] : null;
            password = args.Length > 3 ? args[3] : null;
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Project Server stand-in listening on http://127.0.0.1:" + args[0] + "/, serving:");
            foreach (KeyValuePair<Guid, MspdiFile> project in Projects())
            {
                Console.WriteLine("  " + Path.GetFileNameWithoutExtension(project.Value.FileName) + " " + project.Key);
            }

            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 500, Fault(ex.Message));
                }
            }

            return 0;
        }

        private static void Answer(HttpListenerContext context)
        {
            XElement call = XDocument.Load(context.Request.InputStream).Root.Descendants(XName.Get("Body", Soap)).First().Elements().First();
            string path = context.Request.Url.AbsolutePath.ToLowerInvariant();
            string method = call.Name.LocalName;
            Func<string, string> arg = name => call.Elements().Where(e => e.Name.LocalName == name).Select(e => e.Value).FirstOrDefault();
            Dictionary<Guid, MspdiFile> projects = Projects();
            XElement result;
            Cookie session = context.Request.Cookies["pwaauth"];
            if (user != null && (path.EndsWith("/project.asmx") || path.EndsWith("/customfields.asmx") || path.EndsWith("/calendar.asmx")) && (session == null || !sessions.Contains(session.Value)))
            {
                Reply(context, 401, Fault("The caller has not logged in."));
                return;
            }

            if (path.EndsWith("/spapsiextensionserver.svc"))
            {
                result = Extension(method, arg, projects);
            }
            else if (path.EndsWith("/loginwindows.asmx"))
            {
                result = Result(method, "LoginWindows/", new XText("true"));
            }
            else if (path.EndsWith("/loginforms.asmx"))
            {
                bool accepted = user == null || (arg("username") == user && arg("password") == password);
                if (accepted)
                {
                    session = new Cookie("pwaauth", Guid.NewGuid().ToString("N"), "/");
                    sessions.Add(session.Value);
                    context.Response.AppendCookie(session);
                }

                result = Result(method, "LoginForms/", new XText(accepted ? "true" : "false"));
            }
            else if (path.EndsWith("/project.asmx") && method == "ReadProject")
            {
                // Only the value "PublishedStore" selects published task UIDs. Any other dataStore
                // value is read as the working store, unlike the PSI, which also names versions
                // and reporting stores.
                result = Result(method, "Project/", DataSetXml(ReadProject(projects.FirstOrDefault(p => p.Key == new Guid(arg("projectUid"))), arg("dataStore") == "PublishedStore", projects)));
            }
            else if (path.EndsWith("/project.asmx") && method == "ReadProjectStatus")
            {
                Guid projectUid = new Guid(arg("projectUid"));
                int type = int.Parse(arg("projectType"), CultureInfo.InvariantCulture);
                DataSet status = ProjectDataSet();
                foreach (KeyValuePair<Guid, MspdiFile> project in projects.Where(p => (projectUid == Guid.Empty || p.Key == projectUid) && type == 0))
                {
                    AddProjectRow(status, project);
                }

                result = Result(method, "Project/", DataSetXml(status));
            }
            else if (path.EndsWith("/customfields.asmx"))
            {
                // Any method name on this service gets the same answer, and its arguments are
                // ignored. Every field of every served file is returned, each as a task field of
                // one fixed type, unlike the PSI CustomFields service, whose read methods filter
                // by their arguments.
                result = Result(method, "CustomFields/", DataSetXml(CustomFields(projects)));
            }
            else if (path.EndsWith("/calendar.asmx"))
            {
                // Any method name gets every calendar of every served file, and its arguments are
                // ignored, unlike the PSI Calendar service, whose read methods select calendars by
                // their arguments.
                result = Result(method, "Calendar/", DataSetXml(Calendars(projects)));
            }
            else
            {
                throw new InvalidOperationException("No such call: " + path + " " + method);
            }

            Reply(context, 200, new XElement(XName.Get("Envelope", Soap), new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(XName.Get("Body", Soap), result)));
        }

        /// <summary>
        /// The extension service: the published unique ID of every task of a project, beside the
        /// unique ID that ReadProject gives the task in the working or the published store; as the
        /// provider re-reads the same store by it, in each store it is the UID that store gives.
        /// </summary>
        private static XElement Extension(string method, Func<string, string> arg, Dictionary<Guid, MspdiFile> projects)
        {
            XNamespace tempuri = "http://tempuri.org/";
            XNamespace contract = "http://schemas.datacontract.org/2004/07/SPAPSIExtensionServer";
            var response = new XElement(tempuri + (method + "Response"));
            var result = new XElement(tempuri + (method + "Result"));
            response.Add(result);
            if (method == "GetPublishedUid")
            {
                KeyValuePair<Guid, MspdiFile> project = projects.FirstOrDefault(p => p.Key == new Guid(arg("projectUid")));
                if (project.Value == null)
                {
                    throw new InvalidOperationException("No project " + arg("projectUid"));
                }

                foreach (MspdiRecord task in project.Value.Tasks)
                {
                    result.Add(new XElement(contract + "PSITaskId",
                        new XElement(contract + "PublishedUid", TaskUid(project.Key, task, arg("published") == "true")),
                        new XElement(contract + "TaskUid", TaskUid(project.Key, task, arg("published") == "true"))));
                }
            }
            else
            {
                result.Add(new XText(method == "Ping" ? "pong" : ""));
            }

            return response;
        }

        private static Dictionary<Guid, MspdiFile> Projects()
        {
            return Directory.GetFiles(folder, "*.xml").ToDictionary(f => Uid(Path.GetFileNameWithoutExtension(f).ToLowerInvariant()), MspdiFile.Load);
        }

        /// <summary>
        /// A project with its tasks, links, resources, assignments and custom field values; the
        /// tasks carry the unique IDs of the store read.
        /// </summary>
        private static DataSet ReadProject(KeyValuePair<Guid, MspdiFile> project, bool published, Dictionary<Guid, MspdiFile> projects)
        {
            if (project.Value == null)
            {
                throw new InvalidOperationException("GeneralItemDoesNotExist: the project is not on the server.");
            }

            DataSet ds = ProjectDataSet();
            AddProjectRow(ds, project);
            Guid projectUid = project.Key;
            var parents = new List<MspdiRecord>();
            var projectsByName = projects.ToDictionary(p => Path.GetFileNameWithoutExtension(p.Value.FileName).ToLowerInvariant(), p => p.Key);
            foreach (MspdiRecord task in project.Value.Tasks)
            {
                int level = task.Int("OutlineLevel");
                while (parents.Count > level)
                {
                    parents.RemoveAt(parents.Count - 1);
                }

                MspdiRecord baseline = task.Baselines.ContainsKey(0) ? task.Baselines[0] : null;
                string subproject = task["SubprojectName"] == null ? null : Path.GetFileNameWithoutExtension(task["SubprojectName"].Replace('\\', '/')).ToLowerInvariant();
                Add(ds.Tables["Task"],
                    "TASK_UID", TaskUid(projectUid, task, published), "PROJ_UID", projectUid, "TASK_ID", task.Int("ID"), "TASK_NAME", task["Name"],
                    "TASK_PARENT_UID", parents.Count == 0 ? null : (object)TaskUid(projectUid, parents.Last(), published),
                    "TASK_EXT_PROJ_UID", subproject != null && projectsByName.ContainsKey(subproject) ? (object)projectsByName[subproject] : null,
                    "TASK_OUTLINE_LEVEL", level, "TASK_OUTLINE_NUM", task["OutlineNumber"], "TASK_WBS", task["WBS"], "TASK_NOTES", task["Notes"],
                    "TASK_IS_SUMMARY", task.Flag("Summary"), "TASK_IS_MILESTONE", task.Flag("Milestone"), "TASK_IS_CRITICAL", task.Flag("Critical"), "TASK_IS_EXTERNAL", task.Flag("IsExternalTask"),
                    "TASK_START_DATE", task.Date("Start"), "TASK_FINISH_DATE", task.Date("Finish"), "TASK_ACT_START", task.Date("ActualStart"), "TASK_ACT_FINISH", task.Date("ActualFinish"),
                    "TASK_EARLY_START", task.Date("EarlyStart"), "TASK_EARLY_FINISH", task.Date("EarlyFinish"), "TASK_LATE_START", task.Date("LateStart"), "TASK_LATE_FINISH", task.Date("LateFinish"),
                    "TASK_CONSTRAINT_TYPE", task.Int("ConstraintType"), "TASK_CONSTRAINT_DATE", task.Date("ConstraintDate"),
                    "TASK_DUR", Tenths(task.Minutes("Duration")), "TASK_DUR_FMT", task["DurationFormat"] == null ? 7 : task.Int("DurationFormat"),
                    "TASK_ACT_DUR", Tenths(task.Minutes("ActualDuration")), "TASK_REM_DUR", Tenths(task.Minutes("RemainingDuration")),
                    "TASK_WORK", Thousandths(task.Minutes("Work")), "TASK_COST", task.Number("Cost"), "TASK_PCT_COMP", task.Int("PercentComplete"),
                    "TASK_TOTAL_SLACK", task.Int("TotalSlack"), "TASK_FREE_SLACK", task.Int("FreeSlack"),
                    "TASK_START_VAR", task.Int("StartVariance") / 100, "TASK_FINISH_VAR", task.Int("FinishVariance") / 100, "TASK_PRIORITY", task.Int("Priority"),
                    "TASK_CAL_UID", task["CalendarUID"] == null || task["CalendarUID"] == "-1" ? null : (object)Uid(projectUid + "/calendar/" + task["CalendarUID"]),
                    "TB_START", baseline == null ? null : baseline.Date("Start"), "TB_FINISH", baseline == null ? null : baseline.Date("Finish"),
                    "TB_DUR", baseline == null ? null : Tenths(baseline.Minutes("Duration")), "TB_WORK", baseline == null ? null : Thousandths(baseline.Minutes("Work")),
                    "TB_COST", baseline == null || baseline["Cost"] == null ? null : (object)baseline.Number("Cost"));
                parents.Add(task);

                foreach (MspdiLink link in task.Links)
                {
                    MspdiRecord predecessor = project.Value.Tasks.FirstOrDefault(t => t.Int("UID") == link.PredecessorUID);
                    if (predecessor != null)
                    {
                        Add(ds.Tables["Dependency"], "LINK_UID", Uid(projectUid + "/link/" + link.PredecessorUID + "/" + task["UID"]), "LINK_PRED_UID", TaskUid(projectUid, predecessor, published),
                            "LINK_SUCC_UID", TaskUid(projectUid, task, published), "LINK_TYPE", link.Type, "LINK_LAG", (int)link.LinkLag, "LINK_LAG_FMT", link.LagFormat);
                    }
                }

                foreach (KeyValuePair<string, string> field in task.Extended)
                {
                    string kind = new string(field.Key.TakeWhile(char.IsLetter).ToArray());
                    Add(ds.Tables["TaskCustomFields"], "CUSTOM_FIELD_UID", Uid(projectUid + "/field/" + task["UID"] + "/" + field.Key), "TASK_UID", TaskUid(projectUid, task, published),
                        "MD_PROP_UID", Uid("field/" + field.Key), kind == "Flag" ? "FLAG_VALUE" : kind == "Number" || kind == "Cost" ? "NUM_VALUE" : kind == "Date" ? "DATE_VALUE" : "TEXT_VALUE",
                        kind == "Flag" ? (object)(field.Value == "1") : kind == "Number" || kind == "Cost" ? (object)double.Parse(field.Value, CultureInfo.InvariantCulture) : kind == "Date" ? (object)DateTime.Parse(field.Value, CultureInfo.InvariantCulture) : field.Value);
                }
            }

            foreach (MspdiRecord resource in project.Value.Resources.Where(r => r.Int("UID") != 0))
            {
                Add(ds.Tables["ProjectResource"], "RES_UID", Uid(projectUid + "/resource/" + resource["UID"]), "RES_NAME", resource["Name"], "RES_INITIALS", resource["Initials"],
                    "RES_CODE", resource["Code"], "RES_GROUP", resource["Group"], "WRES_EMAIL", resource["EmailAddress"], "RES_NOTES", resource["Notes"], "RES_MATERIAL_LABEL", resource["MaterialLabel"],
                    "RES_TYPE", resource["Type"] == "0" ? 3 : resource["Type"] == "2" ? 4 : 2, "RES_ACCRUE_AT", resource["AccrueAt"] == null ? 3 : resource.Int("AccrueAt"), "RES_CAN_LEVEL", resource.Flag("CanLevel"),
                    "RES_STD_RATE", resource.Number("StandardRate"), "RES_OVT_RATE", resource.Number("OvertimeRate"), "RES_COST_PER_USE", resource.Number("CostPerUse"), "RES_MAX_UNITS", resource.Number("MaxUnits"),
                    "RES_COST", resource.Number("Cost"), "RES_OVT_COST", resource.Number("OvertimeCost"), "RES_WORK", Thousandths(resource.Minutes("Work")), "RES_ACT_WORK", Thousandths(resource.Minutes("ActualWork")));
            }

            foreach (MspdiRecord assignment in project.Value.Assignments)
            {
                Add(ds.Tables["Assignment"], "ASSN_UID", Uid(projectUid + "/assignment/" + assignment["UID"]), "TASK_UID", TaskUid(projectUid, project.Value.Tasks.First(t => t.Int("UID") == assignment.Int("TaskUID")), published),
                    "RES_UID", Uid(projectUid + "/resource/" + assignment["ResourceUID"]));
            }

            return ds;
        }

        private static void AddProjectRow(DataSet ds, KeyValuePair<Guid, MspdiFile> project)
        {
            MspdiRecord header = project.Value.Header;
            Add(ds.Tables["Project"], "PROJ_UID", project.Key, "PROJ_NAME", Path.GetFileNameWithoutExtension(project.Value.FileName), "PROJ_TYPE", 0,
                "PROJ_INFO_START_DATE", header.Date("StartDate"), "PROJ_INFO_FINISH_DATE", header.Date("FinishDate"), "PROJ_INFO_STATUS_DATE", header.Date("StatusDate"),
                "PROJ_OPT_MINUTES_PER_DAY", header["MinutesPerDay"] == null ? 480 : header.Int("MinutesPerDay"), "PROJ_LAST_SAVED", header.Date("LastSaved"));
        }

        private static DataSet CustomFields(Dictionary<Guid, MspdiFile> projects)
        {
            var ds = new DataSet("CustomFieldDataSet") { Namespace = Psi + "CustomFieldDataSet/" };
            Table(ds, "CustomFields", "MD_PROP_UID", typeof(Guid), "MD_PROP_NAME", typeof(string), "MD_ENT_TYPE_UID", typeof(Guid), "MD_PROP_TYPE_ENUM", typeof(int));
            foreach (MspdiRecord field in projects.Values.SelectMany(p => p.ExtendedAttributes).GroupBy(f => f["FieldName"]).Select(g => g.First()))
            {
                Add(ds.Tables["CustomFields"], "MD_PROP_UID", Uid("field/" + field["FieldName"]), "MD_PROP_NAME", field["Alias"] ?? field["FieldName"], "MD_ENT_TYPE_UID", new Guid(TaskEntity), "MD_PROP_TYPE_ENUM", 21);
            }

            return ds;
        }

        private static DataSet Calendars(Dictionary<Guid, MspdiFile> projects)
        {
            var ds = new DataSet("CalendarDataSet") { Namespace = Psi + "CalendarDataSet/" };
            Table(ds, "Calendars", "CAL_UID", typeof(Guid), "CAL_NAME", typeof(string));
            foreach (KeyValuePair<Guid, MspdiFile> project in projects)
            {
                foreach (MspdiRecord calendar in project.Value.Calendars)
                {
                    Add(ds.Tables["Calendars"], "CAL_UID", Uid(project.Key + "/calendar/" + calendar["UID"]), "CAL_NAME", calendar["Name"]);
                }
            }

            return ds;
        }

        private static DataSet ProjectDataSet()
        {
            var ds = new DataSet("ProjectDataSet") { Namespace = Psi + "ProjectDataSet/" };
            Type g = typeof(Guid), s = typeof(string), i = typeof(int), b = typeof(bool), d = typeof(DateTime), n = typeof(double);
            Table(ds, "Project", "PROJ_UID", g, "PROJ_NAME", s, "PROJ_TYPE", i, "PROJ_INFO_START_DATE", d, "PROJ_INFO_FINISH_DATE", d, "PROJ_INFO_STATUS_DATE", d, "PROJ_OPT_MINUTES_PER_DAY", i, "PROJ_LAST_SAVED", d);
            Table(ds, "Task", "TASK_UID", g, "PROJ_UID", g, "TASK_ID", i, "TASK_NAME", s, "TASK_PARENT_UID", g, "TASK_EXT_PROJ_UID", g, "TASK_OUTLINE_LEVEL", i, "TASK_OUTLINE_NUM", s, "TASK_WBS", s,
                "TASK_IS_SUMMARY", b, "TASK_IS_MILESTONE", b, "TASK_IS_CRITICAL", b, "TASK_IS_EXTERNAL", b, "TASK_START_DATE", d, "TASK_FINISH_DATE", d, "TASK_ACT_START", d, "TASK_ACT_FINISH", d,
                "TASK_EARLY_START", d, "TASK_EARLY_FINISH", d, "TASK_LATE_START", d, "TASK_LATE_FINISH", d, "TASK_CONSTRAINT_TYPE", i, "TASK_CONSTRAINT_DATE", d, "TASK_DUR", i, "TASK_DUR_FMT", i,
                "TASK_ACT_DUR", i, "TASK_REM_DUR", i, "TASK_WORK", n, "TASK_COST", n, "TASK_PCT_COMP", i, "TASK_TOTAL_SLACK", i, "TASK_FREE_SLACK", i, "TASK_START_VAR", i, "TASK_FINISH_VAR", i,
                "TASK_PRIORITY", i, "TASK_NOTES", s, "TASK_CAL_UID", g, "TB_START", d, "TB_FINISH", d, "TB_DUR", i, "TB_WORK", n, "TB_COST", n);
            Table(ds, "Dependency", "LINK_UID", g, "LINK_PRED_UID", g, "LINK_SUCC_UID", g, "LINK_TYPE", i, "LINK_LAG", i, "LINK_LAG_FMT", i);
            Table(ds, "ProjectResource", "RES_UID", g, "RES_NAME", s, "RES_INITIALS", s, "RES_CODE", s, "RES_GROUP", s, "WRES_EMAIL", s, "RES_NOTES", s, "RES_MATERIAL_LABEL", s, "RES_TYPE", i,
                "RES_ACCRUE_AT", i, "RES_CAN_LEVEL", b, "RES_STD_RATE", n, "RES_OVT_RATE", n, "RES_COST_PER_USE", n, "RES_MAX_UNITS", n, "RES_COST", n, "RES_OVT_COST", n, "RES_WORK", n, "RES_ACT_WORK", n);
            Table(ds, "Assignment", "ASSN_UID", g, "TASK_UID", g, "RES_UID", g);
            Table(ds, "TaskCustomFields", "CUSTOM_FIELD_UID", g, "TASK_UID", g, "MD_PROP_UID", g, "DATE_VALUE", d, "FLAG_VALUE", b, "NUM_VALUE", n, "TEXT_VALUE", s);
            return ds;
        }

        private static void Table(DataSet ds, string name, params object[] columns)
        {
            DataTable table = ds.Tables.Add(name);
            for (int i = 0; i < columns.Length; i += 2)
            {
                table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }
        }

        private static void Add(DataTable table, params object[] values)
        {
            DataRow row = table.NewRow();
            for (int i = 0; i < values.Length; i += 2)
            {
                row[(string)values[i]] = values[i + 1] ?? DBNull.Value;
            }

            table.Rows.Add(row);
        }

        /// <summary>
        /// A task's unique ID as ReadProject gives it, or as the published project knows it.
        /// </summary>
        private static Guid TaskUid(Guid projectUid, MspdiRecord task, bool published)
        {
            return Uid(projectUid + (published ? "/published/" : "/task/") + task["UID"]);
        }

        /// <summary>
        /// The same GUID for the same name on every run.
        /// </summary>
        private static Guid Uid(string name)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
            }
        }

        private static object Tenths(double? minutes)
        {
            return minutes.HasValue ? (object)(int)Math.Round(minutes.Value * 10) : null;
        }

        private static object Thousandths(double? minutes)
        {
            return minutes.HasValue ? (object)(minutes.Value * 1000) : null;
        }

        /// <summary>
        /// A DataSet as a web service hands it over: its schema, then its rows as a diffgram.
        /// </summary>
        private static XElement[] DataSetXml(DataSet ds)
        {
            var schema = new StringWriter();
            ds.WriteXmlSchema(schema);
            var diffgram = new StringWriter();
            ds.WriteXml(diffgram, XmlWriteMode.DiffGram);
            return new[] { XElement.Parse(schema.ToString()), XElement.Parse(diffgram.ToString()) };
        }

        private static XElement Result(string method, string service, object content)
        {
            XNamespace ns = Psi + service;
            return new XElement(ns + (method + "Response"), new XElement(ns + (method + "Result"), content));
        }

        /// <summary>
        /// The fault carries only a fault code and a message, with no detail element. Project
        /// Server's PSI faults list their error codes in the detail.
        /// </summary>
        private static XElement Fault(string message)
        {
            return new XElement(XName.Get("Envelope", Soap), new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(XName.Get("Body", Soap),
                new XElement(XName.Get("Fault", Soap), new XElement("faultcode", "soap:Server"), new XElement("faultstring", message))));
        }

        private static void Reply(HttpListenerContext context, int status, XElement envelope)
        {
            byte[] body = Encoding.UTF8.GetBytes(new XDeclaration("1.0", "utf-8", null) + envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
