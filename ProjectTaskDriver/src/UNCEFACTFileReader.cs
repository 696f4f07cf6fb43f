/*
 * Reads a UN/CEFACT project schedule XML file into a UNCEFACTData object holding project header
 * fields, a task list and task relationships. It can first validate the file, either against a
 * schema named in the file or against one preloaded with LoadSchema. ReadProject resets the
 * per-read issue state, loads the document (validated or plain), runs the three Read* passes over
 * the same tree, and finally summarizes unrecognized elements. Problems reach callers through the
 * HandleIssue event from two sources: ValidationIssue fires during a validating load, and
 * ElementIssue is handed to the header lookups so element shortfalls can be reported. When no
 * handler is attached, error-level issues throw instead and warnings are dropped.
 */
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;


namespace ProjectTaskDriver
{
    public class UNCEFACTFileReader
    {
        /// <summary>
        /// Signature of the HandleIssue event; each call carries one issue as it is found.
        /// </summary>
        public delegate void IssueHandler(UNCEFACTIssue issue);

        public bool Validate { get; set; }
        /// <summary>
        /// When true, a file without xsi:schemaLocation is read unvalidated even if LoadSchema
        /// supplied a schema; the cached schema is used only when this is false.
        /// </summary>
        public bool PreferInlineSchema { get; set; }
        /// <summary>
        /// Attaching a handler switches the reader from throwing on the first error to passing
        /// every issue here.
        /// </summary>
        public event IssueHandler HandleIssue;

        /// <summary>
        /// Set together with _schemaCacheUri by LoadSchema; the cache URI is also the base for
        /// resolving the schema's imports.
        /// </summary>
        private XmlSchema _schema;
        private Uri _schemaCacheUri;
        /// <summary>
        /// Element/parent name pairs already checked in the current read; null disables the
        /// de-duplication in ElementIssue.
        /// </summary>
        private HashSet<string> _processedRequirements;
        /// <summary>
        /// Count of the reader's 'no schema information' messages; the first is reported at once,
        /// the rest are summarized by finalizeErrorChecking.
        /// </summary>
        private int _numUnrecognizedElements;

        /// <summary>
        /// FullMessage text of validation issues already raised in this read, so a repeated
        /// identical message is reported once.
        /// </summary>
        private HashSet<string> _seenIssues;

        public UNCEFACTData ReadProject(string filename)
        {
            // Must run before loading, because validation callbacks during the load use
            // _seenIssues and the counter reset here.
            prepareErrorChecking();

            XDocument tree = null;
            bool validated = false;
            if (Validate)
            {
                if (PreferInlineSchema)
                {
                    // This first load only probes the root for xsi:schemaLocation; it keeps no
                    // base URI or line info.
                    tree = XDocument.Load(filename);

                    XNamespace ns = "http://www.w3.org/2001/XMLSchema-instance";
                    XName schemaLocation = ns + "schemaLocation";

                    XAttribute schemaAttribute = tree.Root.Attribute(schemaLocation);
                    if (schemaAttribute != null)
                    {
                        // Reloads the file, this time through a validating reader that follows the
                        // inline schema hints.
                        tree = getValidatedDocument(filename, true);
                        validated = true;
                    }
                } else if (_schema != null && _schemaCacheUri != null)
                {
                    // Reached only when PreferInlineSchema is false and LoadSchema has been
                    // called; otherwise setting Validate alone validates nothing.
                    tree = getValidatedDocument(filename, false);
                    validated = true;
                }
            }
            if (!validated) // either we didn't try validating, or it didn't work
            {
                // Also replaces the tree from the schemaLocation probe, which matters because
                // ReadProjectData builds a Uri from BaseUri and ElementIssue reads line positions,
                // both of which need these load options.
                tree = XDocument.Load(filename, LoadOptions.SetBaseUri | LoadOptions.SetLineInfo);
            }

            UNCEFACTData data = new UNCEFACTData();
            // Only ReadProjectData passes ElementIssue to its lookups, so element-level reports
            // come from the header alone.
            data.ProjectData = ReadProjectData(tree);
            data.TasksData = ReadTasksData(tree);
            data.RelationshipsData = ReadRelationshipsData(tree);

            // Runs after validation and all passes so the unrecognized-element total is complete.
            finalizeErrorChecking();

            return data;
        }

        public UNCEFACTFileReader()
        {
            // Leaves _seenIssues unset; it is created by prepareErrorChecking at the start of each
            // ReadProject.
            Validate = false;
            PreferInlineSchema = false;
            _schema = null;
            _schemaCacheUri = null;
            _processedRequirements = null;
        }

        private void prepareErrorChecking()
        {
            _seenIssues = new HashSet<string>();
            _processedRequirements = new HashSet<string>();
            _numUnrecognizedElements = 0;
        }

        private void finalizeErrorChecking()
        {
            // The first unrecognized element was already reported with its position by
            // ValidationIssue, so only a count above one needs a summary. Example: four such
            // messages give one positioned issue plus 'There were 3 additional...'.
            if (_numUnrecognizedElements > 1)
            {
                if (HandleIssue == null)
                {
                    throw new XmlSchemaValidationException();
                }

                HandleIssue(new UNCEFACTIssue(-1, -1, UNCEFACTIssue.Type.NotUNCEFACT, UNCEFACTIssue.Severity.Error,
                    "There were " + (_numUnrecognizedElements - 1) + " additional elements/attributes not recognized by a UN/CEFACT schema",
                    "These errors are often caused by wrong or out-of-date namespaces.  For example, if a schema expects the element <NetworkSchedule> in namespace 'urn:un:unece:uncefact:data:standard:NetworkSchedule:7', and the file contains <NetworkSchedule> in namespace 'urn:un:unece:uncefact:data:standard:NetworkSchedule:6', the element will not be recognized."
                ));
            }
        }

        public void LoadSchema(string schemaCachePath, string schemaRelativePath)
        {
            // new Uri(string) needs an absolute URI, so schemaCachePath must be a full path or
            // URI.
            _schemaCacheUri = new Uri(schemaCachePath);
            Uri schemaUri = new Uri(_schemaCacheUri, schemaRelativePath);
            using (XmlReader schemaReader = XmlReader.Create(schemaUri.ToString()))
            {
                // Only this root schema is parsed here; its imports are resolved later through
                // UNCEFACTImportResolver when getValidatedDocument builds the schema set.
                _schema = XmlSchema.Read(schemaReader, null);
            }
        }

        private XDocument getValidatedDocument(string filename, bool useInlineSchema)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            // Warnings are routed to ValidationIssue too; with a handler attached, the reader
            // passes validation problems to that method instead of throwing them itself.
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            settings.ValidationEventHandler += new ValidationEventHandler(ValidationIssue);

            if (useInlineSchema)
            {
                // Lets the reader pick up schemas declared inside the file or named by its
                // xsi:schemaLocation hints.
                settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
                settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessSchemaLocation;
            }
            else
            {
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                // Imports inside the cached schema are resolved relative to the cache URI through
                // this resolver.
                schemaSet.XmlResolver = new UNCEFACTImportResolver(_schemaCacheUri);
                schemaSet.Add(_schema);
                settings.Schemas = schemaSet;
                // Identity constraints (key, keyref, unique) are checked only with the cached
                // schema, not in the inline branch.
                settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessIdentityConstraints;
            }

            XDocument tree;
            using (XmlReader reader = XmlReader.Create(filename, settings))
            {
                // Validation happens as this load pulls nodes through the reader, so
                // ValidationIssue is called from within this line.
                tree = XDocument.Load(reader, LoadOptions.SetBaseUri | LoadOptions.SetLineInfo);
            }

            return tree;
        }

        private UNCEFACTProjectData ReadProjectData(XDocument xmlTree)
        {
            UNCEFACTProjectData data = new UNCEFACTProjectData();

            // Both lookups pass ElementIssue so a header shortfall can be reported; the lookups
            // below chain from these two elements.
            XElement document = xmlTree.Root.ElementAnyNS("ScheduleReportDocument", ElementIssue);
            XElement project = xmlTree.Root.ElementAnyNS("ProgressMonitoredProject", ElementIssue);

            data.FileCreationDate = document.ElementAnyNS("CreationDateTime", ElementIssue).ValueLI();
            data.FileDescription = document.ElementAnyNS("Description", ElementIssue).ValueLI();
            data.FileEffectiveStart = document.DescendantAnyNS("EffectiveBasePeriod.StartDateTime", ElementIssue).ValueLI();
            data.FileEffectiveFinish = document.DescendantAnyNS("EffectiveBasePeriod.EndDateTime", ElementIssue).ValueLI();
            // Return values are discarded; these two calls matter only for what they report
            // through ElementIssue.
            document.ElementAnyNS("ScheduleTypeCode", ElementIssue);
            document.ElementAnyNS("SecurityTypeCode", ElementIssue);

            data.ID = project.ElementAnyNS("ID", ElementIssue).ValueLI();
            data.ContractID = project.ElementAnyNS("ContractID", ElementIssue).ValueLI();
            data.ProjectDescription = project.ElementAnyNS("Description", ElementIssue).ValueLI();
            data.Name = project.ElementAnyNS("Name", ElementIssue).ValueLI();
            data.BaselineStart = project.DescendantAnyNS("BaselinePlanProjectPeriod.StartDateTime", ElementIssue).ValueLI();
            data.BaselineFinish = project.DescendantAnyNS("BaselinePlanProjectPeriod.EndDateTime", ElementIssue).ValueLI();
            data.ActualStart = project.DescendantAnyNS("ActualPlanProjectPeriod.StartDateTime", ElementIssue).ValueLI();
            data.ActualFinish = project.DescendantAnyNS("ActualPlanProjectPeriod.EndDateTime", ElementIssue).ValueLI();
            data.ReportingStart = project.DescendantAnyNS("ReportingPlanProjectPeriod.StartDateTime", ElementIssue).ValueLI();
            data.ReportingFinish = project.DescendantAnyNS("ReportingPlanProjectPeriod.EndDateTime", ElementIssue).ValueLI();
            // The estimated dates and DayDurationMeasure are looked up without ElementIssue, so
            // their absence is never reported through it.
            data.EstimatedStart = project.DescendantAnyNS("EstimatedPlanProjectPeriod.StartDateTime").ValueLI();
            data.EstimatedFinish = project.DescendantAnyNS("EstimatedPlanProjectPeriod.EndDateTime").ValueLI();
            data.HoursPerDay = project.ElementAnyNS("DayDurationMeasure").DurationString();

            IEnumerable<XElement> subprojects = project.ElementsAnyNS("SubProjectID");
            StringBuilder projIDs = new StringBuilder();
            // Each ID is prefixed with '{' and nothing else is added, so IDs A and B yield '{A{B'
            // and no subprojects yield an empty string.
            foreach (XElement proj in subprojects)
            {
                projIDs.Append("{");
                projIDs.Append(proj.ValueLI()); 
            }

            data.SubprojectID = projIDs.ToString();

            // BaseUri is available because every load that reaches this method uses
            // LoadOptions.SetBaseUri.
            Uri uri = new Uri(xmlTree.BaseUri);
            DateTime lastModified = File.GetLastWriteTime(uri.LocalPath);
            data.FileLastModifiedDate = ((lastModified.Year == 1601) ? null : lastModified.ToString()); //when sourced from network derive, date always appears as jan 1, 1601
            data.Filename = uri.LocalPath;

            return data;
        }


        private List<UNCEFACTTaskData> ReadTasksData(XDocument xmlTree)
        {
            // None of the task lookups pass ElementIssue, so missing task fields are not reported.
            IEnumerable<XElement> tasks = xmlTree.Root.ElementsAnyNS("ProjectScheduleTask");
            List<UNCEFACTTaskData> resList = new List<UNCEFACTTaskData>();

            UNCEFACTTaskData resData; 

            foreach (XElement task in tasks)
            {
                resData = new UNCEFACTTaskData();
                resData.ID = task.ElementAnyNS("ID").ValueLI();
                resData.Name = task.ElementAnyNS("Name").ValueLI();
                resData.Description = task.ElementAnyNS("Description").ValueLI();
                resData.CalculatedCompletionPercent = task.ElementAnyNS("CalculatedCompletionPercent").ValueLI();
                resData.AssessedCompletionPercent = task.ElementAnyNS("AssessedCompletionPercent").ValueLI();
                resData.FreeFloat = task.ElementAnyNS("FreeFloatDurationMeasure").DurationString();
                resData.TotalFloat = task.ElementAnyNS("TotalFloatDurationMeasure").DurationString();
                resData.Type = task.ElementAnyNS("TypeCode").ValueLI();
                resData.TotalDuration = task.ElementAnyNS("TotalDurationMeasure").DurationString();
                resData.RemainingDuration = task.ElementAnyNS("RemainingDurationMeasure").DurationString();
                resData.Critical = task.ElementAnyNS("CriticalPathIndicator").ValueLI();
                resData.ScheduleLevel = task.ElementAnyNS("ScheduleLevel").ValueLI();
                resData.OriginalDuration = task.ElementAnyNS("OriginalDurationMeasure").DurationString();
                resData.BaselineDuration = (task.ElementAnyNS("BaselineDurationMeasure")).DurationString();
                resData.SourceID = task.ElementAnyNS("SourceID").ValueLI();
                resData.ProjectID = task.ElementAnyNS("ProjectID").ValueLI();
                resData.ActualStart = task.DescendantAnyNS("ActualScheduledBasePeriod.StartDateTime").ValueLI();
                resData.ActualFinish = task.DescendantAnyNS("ActualScheduledBasePeriod.EndDateTime").ValueLI();
                resData.EstimatedFinish = task.DescendantAnyNS("EstimatedScheduledBasePeriod.EndDateTime").ValueLI();
                resData.StartVarianceDurationMeasure = task.ElementAnyNS("StartVarianceDurationMeasure").DurationString();
                resData.FinishVarianceDurationMeasure = task.ElementAnyNS("FinishVarianceDurationMeasure").DurationString();

                // A constraint is kept only when both its limit date and type code are non-empty,
                // stored as 'type;date'; for example, TypeCode X and LimitDateTime Y give 'X;Y'.
                // Constraints stays null when no constraint qualifies.
                IEnumerable<XElement> constraints = task.ElementsAnyNS("LimitingScheduleTaskTimingConstraint");
                foreach (XElement cons in constraints)
                {
                    string constraintStart = cons.ElementAnyNS("LimitDateTime").ValueLI();
                    string constraintType = cons.ElementAnyNS("TypeCode").ValueLI();
                    if (!string.IsNullOrEmpty(constraintStart) && !string.IsNullOrEmpty(constraintType)) 
                    {
                        if (resData.Constraints == null)
                        {
                            resData.Constraints = new List<string>();
                        }
                        resData.Constraints.Add(constraintType + ";" + constraintStart);
                    }                
                }

                IEnumerable<XElement> dates = task.ElementsAnyNS("CurrentScheduledBasePeriod");
                // Periods are told apart by an exact, case-sensitive Description of 'early' or
                // 'late'; any other description is ignored, and a later period with the same
                // description overwrites the earlier one.
                foreach (XElement date in dates) {

                    if ((string)date.ElementAnyNS("Description") == "early") {
                        resData.CurrentStartEarly = date.ElementAnyNS("StartDateTime").ValueLI();
                        resData.CurrentFinishEarly = date.ElementAnyNS("EndDateTime").ValueLI();
                    }
                    else if ((string)date.ElementAnyNS("Description") == "late")
                    {
                        resData.CurrentStartLate = date.ElementAnyNS("StartDateTime").ValueLI();
                        resData.CurrentFinishLate = date.ElementAnyNS("EndDateTime").ValueLI();
                    }
                }

                // The baseline periods follow the same early/late rule as the current periods
                // above.
                dates = task.ElementsAnyNS("BaselineScheduledBasePeriod");
                foreach (XElement date in dates)
                {
                    if ((string)date.ElementAnyNS("Description") == "early")
                    {
                        resData.BaselineStartEarly = date.ElementAnyNS("StartDateTime").ValueLI();
                        resData.BaselineFinishEarly = date.ElementAnyNS("EndDateTime").ValueLI();
                    }
                    else if ((string)date.ElementAnyNS("Description") == "late")
                    {
                        resData.BaselineStartLate = date.ElementAnyNS("StartDateTime").ValueLI();
                        resData.BaselineFinishLate = date.ElementAnyNS("EndDateTime").ValueLI();
                    }
                }
                
                IEnumerable<XElement> assignments = task.ElementsAnyNS("RequiredProjectResourceAssignment");
                // The list is created only when assignments exist, so a task without any keeps
                // Assignments null.
                if (assignments.Count() > 0)
                {
                    resData.Assignments = new List<UNCEFACTResourceAssignment>();
                }
                foreach (XElement assignmentElement in assignments)
                {
                    // IDs are compared after StringExtensions.raw on both sides; the first
                    // assignment with a given ID is kept and later ones are dropped.
                    UNCEFACTResourceAssignment neuer = new UNCEFACTResourceAssignment();
                    neuer.ID = assignmentElement.ElementAnyNS("ID").ValueLI();
                    neuer.ResourceID = assignmentElement.DescendantAnyNS("AllocatedProjectResource.ID").ValueLI();
                    neuer.ResourceName = assignmentElement.DescendantAnyNS("AllocatedProjectResource.Name").ValueLI();

                    // If we haven't already seen a resource assignment with the same ID, add it.
                    if (!resData.Assignments.Any(assignment => StringExtensions.raw(assignment.ID) == StringExtensions.raw(neuer.ID))) {
                        resData.Assignments.Add(neuer);
                    }
                }

                IEnumerable<XElement> notes = task.ElementsAnyNS("UserDefinedProjectNote");
                // As with assignments, AdditionalFields stays null when the task has no notes.
                if (notes.Count() > 0)
                {
                    resData.AdditionalFields = new Dictionary<string, string>();
                }
                foreach (XElement note in notes)
                {
                    string name = note.ElementAnyNS("Name").ValueLI();
                    string args;
                    // Only the note named BaselineWork has its content converted with
                    // DurationStringNoAttribute on the raw element text; all others keep ValueLI's
                    // result.
                    if (StringExtensions.raw(name).Equals("BaselineWork"))
                    {
                        args = note.ElementAnyNS("Content").Value.DurationStringNoAttribute();
                    }
                    else
                    {
                        args = note.ElementAnyNS("Content").ValueLI();
                    }
                    
                    // Keys are compared after StringExtensions.raw, so the first note with a given
                    // name wins and a later one never replaces it.
                    if (!resData.AdditionalFields.Keys.Any(key => StringExtensions.raw(key) == StringExtensions.raw(name)))
                    {
                        resData.AdditionalFields.Add(name, args);
                    }
                }
                resList.Add(resData);
            }

            return resList;
        }

        private List<UNCEFACTRelationshipData> ReadRelationshipsData(XDocument xmlTree)
        {

            // Relationships are read independently of the task list; nothing links them to task
            // objects here.
            IEnumerable<XElement> rels = xmlTree.Root.ElementsAnyNS("ProjectScheduleTaskRelationship");
            List<UNCEFACTRelationshipData> resList = new List<UNCEFACTRelationshipData>();
            UNCEFACTRelationshipData resData;

            foreach (XElement r in rels)
            {
                resData = new UNCEFACTRelationshipData();
                // Added before its fields are filled; the list holds the same object, so the
                // assignments below still show up in it.
                resList.Add(resData);

                // Children are matched by local name only, so any namespace is accepted; unknown
                // children are skipped and a repeated child overwrites the earlier value.
                foreach (XElement element in r.Elements())
                {
                    switch (element.Name.LocalName)
                    {
                        case ("TypeCode"):
                            // TypeCode and LagTimePercent take the raw element text rather than
                            // ValueLI.
                            resData.TypeCode = element.Value;
                            break;

                        case ("LagTimeMeasure"):
                            resData.LagTime = element.DurationString();
                            break;

                        case ("LagTimePercent"):
                            resData.LagTimePercent = element.Value;
                            break;

                        case ("SuccessorSpecifiedProjectScheduleTask"):
                            resData.SuccessorID = (string)element.DescendantAnyNS("ID");
                            resData.SuccessorSourceID = (string)element.DescendantAnyNS("SourceID");
                            resData.SuccessorProjectID = (string)element.DescendantAnyNS("ProjectID");
                            break;

                        case ("PredecessorSpecifiedProjectScheduleTask"):
                            resData.PredecessorID = (string)element.DescendantAnyNS("ID");
                            resData.PredecessorSourceID = (string)element.DescendantAnyNS("SourceID");
                            resData.PredecessorProjectID = (string)element.DescendantAnyNS("ProjectID");
                            break;
                    }
                }
            }

            return resList;
        }

        /// <summary>
        /// This path reads only the header, without validation. It skips prepareErrorChecking and
        /// drops the requirement set of an earlier read, so no per-element de-duplication applies
        /// here.
        /// </summary>
        public UNCEFACTProjectData ReadProjectDataOnly(string filename)
        {
            _processedRequirements = null;
            XDocument tree = XDocument.Load(filename, LoadOptions.SetBaseUri | LoadOptions.SetLineInfo);
            return ReadProjectData(tree);
        }

        /// <summary>
        /// Called by the validating reader for each error or warning. It maps the severity, counts
        /// unrecognized-element messages, and drops duplicates by FullMessage. It then either
        /// raises HandleIssue or, with no handler, throws errors and drops warnings.
        /// </summary>
        public void ValidationIssue(Object o, ValidationEventArgs args)
        {
            UNCEFACTIssue.Severity severity = UNCEFACTIssue.Severity.Warning;
            UNCEFACTIssue.Type type = UNCEFACTIssue.Type.UNCEFACT;
            String description = "Validation Issue";

            if (args.Severity == XmlSeverityType.Error)
            {
                severity = UNCEFACTIssue.Severity.Error;
            }

            // Recognized by the start of the reader's message text; the first occurrence is raised
            // as a NotUNCEFACT error whatever the reader's own severity.
            if (args.Message.StartsWith("Could not find schema information for the"))
            {
                _numUnrecognizedElements += 1;
                if (_numUnrecognizedElements > 1)
                {
                    // Collect all such errors until we're done, then handle them.
                    return;
                }

                type = UNCEFACTIssue.Type.NotUNCEFACT;
                severity = UNCEFACTIssue.Severity.Error;
                description = "Element/attribute not recognized by any UN/CEFACT schema";
            }

            // Line and position come from the exception carried in the event arguments.
            UNCEFACTIssue issue = new UNCEFACTIssue(args.Exception.LineNumber, args.Exception.LinePosition, type, severity, description, args.Message);

            // An event whose FullMessage matches an earlier one in this read is dropped here.
            if (_seenIssues.Contains(issue.FullMessage))
            {
                return;
            }
            _seenIssues.Add(issue.FullMessage);

            if (HandleIssue == null)
            {
                if (severity == UNCEFACTIssue.Severity.Error)
                {
                    // Rethrowing ends the load in getValidatedDocument and so the whole
                    // ReadProject call.
                    throw args.Exception;
                }
            }
            else
            {
                HandleIssue(issue);
            }
        }

        /// <summary>
        /// Passed as a callback to the lookups in ReadProjectData. Given the sought name, its
        /// requirement, the elements found and their parent, it reports only when fewer than
        /// RecommendedMin were found.
        /// </summary>
        public void ElementIssue(String name, UNCEFACTElementRequirement requirement, 
            IEnumerable<XElement> actualElements, XElement parent)
        {
            if (requirement == null)
            {
                // Without a known requirement the element is treated as Required, so a shortfall
                // is an error; parent is dereferenced here, so it must not be null in this case.
                requirement = new UNCEFACTElementRequirement(name, parent.Name.LocalName, 0, 1, 1, 1, UNCEFACTElementRequirement.Level.Required, "");
            }

            // Each pairing of element and parent name is reported only once per read, even when
            // many parents lack the same child. The key joins the two names without a separator,
            // so two different pairs that concatenate to the same text are treated as one.
            // ReadProjectDataOnly leaves the set null, so it reports every occurrence.
            if (_processedRequirements != null)
            {
                String sig = requirement.ElementName + requirement.ParentName;
                if (_processedRequirements.Contains(sig))
                {
                    return;
                }

                // The pair is recorded before the count is checked, so once it has been checked
                // anywhere in this read, later checks of the same pair return early even if they
                // would fall short.
                _processedRequirements.Add(sig);
            }

            int line = -1, pos = -1;
            UNCEFACTIssue.Severity severity = UNCEFACTIssue.Severity.Warning;
            String description = "";
            String type = requirement.Description;
            if (requirement.RequirementLevel == UNCEFACTElementRequirement.Level.Required)
            {
                severity = UNCEFACTIssue.Severity.Error;
            }

            // Worked case: RecommendedMin 3 with two elements found gives 'Not enough elements
            // <X/>' positioned at the second element; with none found it gives 'Missing elements
            // <X>' positioned at the parent.
            if (actualElements.Count() < requirement.RecommendedMin)
            {
                if (requirement.RecommendedMin == 1)
                {
                    description = "Missing element <" + requirement.ElementName + ">";
                }
                else if (actualElements.Count() == 0)
                {
                    description = "Missing elements <" + requirement.ElementName + ">";
                }
                else
                {
                    IXmlLineInfo last = actualElements.Last();
                    line = last.LineNumber;
                    pos = last.LinePosition;
                    description = "Not enough elements <" + requirement.ElementName + "/>";
                }

                // Line info falls back to the parent's position when no found element supplied
                // one; with a null parent the issue keeps -1, -1.
                if (parent != null)
                {
                    description += " in parent element <" + parent.Name.LocalName + ">";
                    if (line == -1 || pos == -1)
                    {
                        IXmlLineInfo parentInfo = parent as IXmlLineInfo;
                        line = parentInfo.LineNumber;
                        pos = parentInfo.LinePosition;
                    }
                }
            }
            else // everything was OK
            {
                return;
            }

            // requirement.Description goes into the slot that ValidationIssue fills with the
            // reader's message.
            UNCEFACTIssue result = new UNCEFACTIssue(line, pos, UNCEFACTIssue.Type.UNCEFACTElementIssue, severity, description, type);
            if (HandleIssue == null)
            {
                // User doesn't want to collect all the issues; stop as soon as we find one.
                if (severity == UNCEFACTIssue.Severity.Error)
                {
                    throw new UNCEFACTElementIssueException();
                }
            }
            else
            {
                HandleIssue(result);
            }
        }
    }
}
