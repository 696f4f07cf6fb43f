/*
 * Builds a pelnotec.Project from a file parsed by MPXJ's MSPDIReader, in several passes over the
 * same ProjectFile. The header comes first. Then every task except the one with unique ID 0 is
 * registered in a FinderBag under its unique ID plus a UniqueIDOffset of 0. Links, outline
 * children and assignments are resolved afterwards through that FinderBag, so every task has to
 * exist before anything can point at it. Resources are kept by unique ID for the assignments, and
 * task filters come last, from the file and then from the optional global file.
 */
using System;
using System.Collections.Generic;
using pelnotec;
using net.sf.mpxj;

namespace mpxj
{
    /// <summary>
    /// Reads project files through MPXJ into the pelnotec model: the header, the tasks with their
    /// links and outline, the resources with their cost rates, the assignments, and the task
    /// filters of the file and of the global file.
    /// </summary>
    public class MPXJConnectorType : ConnectorType
    {
        /// <summary>
        /// java.util.Date counts milliseconds from the Unix epoch, and ToDateTime adds them to this
        /// value. The result has Unspecified DateTimeKind.
        /// </summary>
        private static readonly DateTime _Epoch = new DateTime(1970, 1, 1);

        /// <summary>
        /// Every name is accepted here. Whether the file can be read only shows when Read parses it
        /// as MSPDI XML.
        /// </summary>
        public override bool CanRead(string aFileName)
        {
            return true;
        }

        /// <summary>
        /// aTypeMap must be an MPXJTypeMap, or the cast throws InvalidCastException.
        /// aExternalTaskUIDs may be null; when given, it receives the unique ID of each external
        /// task as text. A null or empty aGlobalFileName skips the global filters.
        /// </summary>
        public override pelnotec.Project Read(string aFileName, string aGlobalFileName, List<string> aExternalTaskUIDs, TypeMap aTypeMap)
        {
            MPXJTypeMap typeMap = (MPXJTypeMap)aTypeMap;
            ProjectFile projectFile = new net.sf.mpxj.mspdi.MSPDIReader().read(aFileName);
            pelnotec.Project project = new pelnotec.Project();
            ReadHeader(projectFile.getProjectProperties(), project.Header, aFileName, typeMap);

            FinderBag finderBag = new FinderBag();
            // ReadTask, Find and ChildTaskMapper all get this same object, so stored IDs and
            // looked-up IDs agree. An offset of 0 keeps MPXJ's unique IDs as they are.
            UniqueIDOffset uniqueIDOffset = new UniqueIDOffset(0);
            foreach (net.sf.mpxj.Task mpxjTask in Items(projectFile.getAllTasks()))
            {
                // Unique ID 0 is the project summary row.
                if (mpxjTask.getUniqueID().intValue() == 0)
                {
                    continue;
                }

                // The task enters the finder in this first pass, because the second pass looks up
                // both ends of each link by unique ID.
                pelnotec.Task task = ReadTask(mpxjTask, project, typeMap, uniqueIDOffset);
                finderBag.TaskFinder.Add(task);
                project.Tasks.Add(task);
                if (mpxjTask.getExternalTask() && aExternalTaskUIDs != null)
                {
                    // The ID recorded is the offset unique ID stored on the pelnotec task, as
                    // text.
                    aExternalTaskUIDs.Add(task.UniqueID.Value.ToString());
                }
            }

            // The second pass walks all tasks again and skips any link for which Find returns null
            // at either end.
            foreach (net.sf.mpxj.Task mpxjTask in Items(projectFile.getAllTasks()))
            {
                pelnotec.Task successor = Find(finderBag, mpxjTask, uniqueIDOffset);
                // Each MPXJ relation gives two pelnotec relations with the same type and lag
                // values: one in the successor's Predecessors pointing at the predecessor, and one
                // in the predecessor's Successors pointing back.
                foreach (net.sf.mpxj.Relation mpxjRelation in Items(mpxjTask.getPredecessors()))
                {
                    pelnotec.Task predecessor = Find(finderBag, mpxjRelation.getTargetTask(), uniqueIDOffset);
                    if (successor == null || predecessor == null)
                    {
                        continue;
                    }

                    pelnotec.RelationType type = typeMap.MakeRelationType(mpxjRelation.getType());
                    // A null lag leaves Lag null on both relations rather than setting a
                    // zero-length field.
                    TimeValue lag = typeMap.MakeTimeValue(mpxjRelation.getLag());
                    successor.Predecessors.Value.Add(new pelnotec.Relation { Task = new Field<pelnotec.Task>(predecessor), Type = new Field<pelnotec.RelationType>(type), Lag = lag == null ? null : new Field<TimeValue>(lag) });
                    predecessor.Successors.Value.Add(new pelnotec.Relation { Task = new Field<pelnotec.Task>(successor), Type = new Field<pelnotec.RelationType>(type), Lag = lag == null ? null : new Field<TimeValue>(lag) });
                }
            }

            // Outline children are mapped only after all tasks exist, with the same finder and
            // offset.
            new ChildTaskMapper().Map(projectFile, project, finderBag, uniqueIDOffset);

            // Resources are keyed by their unique ID without an offset, as ReadResource stores it.
            // A later resource with the same ID replaces the earlier one in this dictionary, but
            // both stay in project.Resources.
            var resources = new Dictionary<int, pelnotec.Resource>();
            foreach (net.sf.mpxj.Resource mpxjResource in Items(projectFile.getAllResources()))
            {
                pelnotec.Resource resource = ReadResource(mpxjResource, typeMap);
                resources[resource.UniqueID.Value] = resource;
                project.Resources.Add(resource);
            }

            foreach (ResourceAssignment mpxjAssignment in Items(projectFile.getAllResourceAssignments()))
            {
                // An assignment is kept only when both its task and its resource were read; any
                // other assignment is dropped without an error.
                pelnotec.Task task = Find(finderBag, mpxjAssignment.getTask(), uniqueIDOffset);
                pelnotec.Resource resource;
                if (task != null && resources.TryGetValue(mpxjAssignment.getResource().getUniqueID().intValue(), out resource))
                {
                    WorkContour contour = mpxjAssignment.getWorkContour();
                    project.Assignments.Add(new Assignment
                    {
                        Task = new Field<pelnotec.Task>(task),
                        Resource = new Field<pelnotec.Resource>(resource),
                        WorkContour = contour == null ? null : new Field<WorkContourKind>(typeMap.WorkContourKindFactory.Make(contour))
                    });
                }
            }

            // The file's filters are added before those of the global file, which is parsed as a
            // second MSPDI file. A filter name found in both therefore appears twice, with the
            // file's copy first.
            ReadFilters(projectFile, project);
            if (!string.IsNullOrEmpty(aGlobalFileName))
            {
                ReadFilters(new net.sf.mpxj.mspdi.MSPDIReader().read(aGlobalFileName), project);
            }

            return project;
        }

        /// <summary>
        /// Each date or duration is set only when MPXJ has a value, so a missing one keeps whatever
        /// aHeader already held. HoursPerDay is always set, as minutes per day divided by 60: 480
        /// gives 8.
        /// </summary>
        private static void ReadHeader(ProjectProperties aProperties, Header aHeader, string aFileName, MPXJTypeMap aTypeMap)
        {
            aHeader.FileName = new HeaderFileName(aFileName);
            aHeader.HoursPerDay = new ProjectHoursPerDay(aProperties.getMinutesPerDay().doubleValue() / 60);
            if (aProperties.getStatusDate() != null)
            {
                aHeader.StatusDate = new ProjectStatusDate(ToDateTime(aProperties.getStatusDate()));
            }
            if (aProperties.getStartDate() != null)
            {
                aHeader.StartDate = new ProjectStartDate(ToDateTime(aProperties.getStartDate()));
            }
            if (aProperties.getFinishDate() != null)
            {
                aHeader.FinishDate = new ProjectFinishDate(ToDateTime(aProperties.getFinishDate()));
            }
            if (aProperties.getLastSaved() != null)
            {
                aHeader.LastModificationDate = new ProjectLastModificationDate(ToDateTime(aProperties.getLastSaved()));
            }
            if (aProperties.getDuration() != null)
            {
                aHeader.Duration = new ProjectDuration(aTypeMap.MakeTimeValue(aProperties.getDuration()));
            }
            if (aProperties.getBaselineStart() != null)
            {
                aHeader.BaselineStartDate = new ProjectBaselineStartDate(ToDateTime(aProperties.getBaselineStart()));
            }
            if (aProperties.getBaselineFinish() != null)
            {
                aHeader.BaselineFinishDate = new ProjectBaselineFinishDate(ToDateTime(aProperties.getBaselineFinish()));
            }
            if (aProperties.getBaselineDuration() != null)
            {
                aHeader.BaselineDuration = new ProjectBaselineDuration(aTypeMap.MakeTimeValue(aProperties.getBaselineDuration()));
            }
        }

        /// <summary>
        /// Creates a task linked to aProject, with empty child, predecessor and successor sets that
        /// the later passes fill. Date, Time, Number and Text return null for a missing value, so
        /// an absent MPXJ value leaves the property null rather than 0. The constraint is always
        /// set, with a null date when MPXJ has none.
        /// </summary>
        private static pelnotec.Task ReadTask(net.sf.mpxj.Task aTask, pelnotec.Project aProject, MPXJTypeMap aTypeMap, UniqueIDOffset aUniqueIDOffset)
        {
            var task = new pelnotec.Task
            {
                UniqueID = new TaskUniqueID(aTask.getUniqueID().intValue() + aUniqueIDOffset.Value),
                ID = new Field<int>(aTask.getID().intValue()),
                Project = new Field<pelnotec.Project>(aProject),
                ChildTasks = new Set<pelnotec.Task>(),
                Predecessors = new Field<Set<pelnotec.Relation>>(new Set<pelnotec.Relation>()),
                Successors = new Field<Set<pelnotec.Relation>>(new Set<pelnotec.Relation>()),
                Name = Text(aTask.getName()),
                OutlineNumber = Text(aTask.getOutlineNumber()),
                WBSCode = Text(aTask.getWBS()),
                Notes = aTask.getNotes() == null ? null : new TaskNotes(aTask.getNotes()),
                IsSummary = new Field<bool>(aTask.getSummary()),
                IsMilestone = new Field<bool>(aTask.getMilestone()),
                IsCritical = new Field<bool>(aTask.getCritical()),
                IsExternal = new Field<bool>(aTask.getExternalTask()),
                StartDate = Date(aTask.getStart()),
                FinishDate = Date(aTask.getFinish()),
                ActualStartDate = Date(aTask.getActualStart()),
                ActualFinishDate = Date(aTask.getActualFinish()),
                EarlyStartDate = Date(aTask.getEarlyStart()),
                EarlyFinishDate = Date(aTask.getEarlyFinish()),
                LateStartDate = Date(aTask.getLateStart()),
                LateFinishDate = Date(aTask.getLateFinish()),
                BaselineStartDate = Date(aTask.getBaselineStart()),
                BaselineFinishDate = Date(aTask.getBaselineFinish()),
                Duration = Time(aTask.getDuration(), aTypeMap),
                ActualDuration = Time(aTask.getActualDuration(), aTypeMap),
                RemainingDuration = Time(aTask.getRemainingDuration(), aTypeMap),
                BaselineDuration = Time(aTask.getBaselineDuration(), aTypeMap),
                Work = Time(aTask.getWork(), aTypeMap),
                ActualWork = Time(aTask.getActualWork(), aTypeMap),
                BaselineWork = Time(aTask.getBaselineWork(), aTypeMap),
                TotalSlack = Time(aTask.getTotalSlack(), aTypeMap),
                FreeSlack = Time(aTask.getFreeSlack(), aTypeMap),
                StartSlack = Time(aTask.getStartSlack(), aTypeMap),
                FinishSlack = Time(aTask.getFinishSlack(), aTypeMap),
                StartVariance = Time(aTask.getStartVariance(), aTypeMap),
                FinishVariance = Time(aTask.getFinishVariance(), aTypeMap),
                Cost = Number(aTask.getCost()),
                FixedCost = Number(aTask.getFixedCost()),
                BaselineCost = Number(aTask.getBaselineCost()),
                PercentComplete = Number(aTask.getPercentageComplete()),
                Priority = aTask.getPriority() == null ? null : new Field<int>(aTask.getPriority().intValue()),
                Constraint = new TaskConstraint(aTypeMap.MakeConstraint(aTask.getConstraintType(), aTask.getConstraintDate() == null ? (DateTime?)null : ToDateTime(aTask.getConstraintDate())))
            };

            // The factories are called only with a value, so these three stay unset when MPXJ has
            // none.
            if (aTask.getOutlineLevel() != null)
            {
                task.OutlineLevel = new Field<int>(aTask.getOutlineLevel().intValue());
            }
            if (aTask.getFixedCostAccrual() != null)
            {
                task.FixedCostAccrual = new TaskFixedCostAccrual(aTypeMap.FixedCostAccrualKindFactory.Make(aTask.getFixedCostAccrual()));
            }
            if (aTask.getEarnedValueMethod() != null)
            {
                task.EarnedValueMethod = new Field<EarnedValueMethodType>(aTypeMap.EarnedValueMethodTypeFactory.Make(aTask.getEarnedValueMethod()));
            }

            // The numbered custom fields: Text1 to Text30, Number1 to Number20, Flag1 to Flag20.
            for (int i = 1; i <= 30; i++)
            {
                // Properties are found by name, so pelnotec.Task must have Text1 to Text30,
                // Number1 to Number20 and Flag1 to Flag20; otherwise GetProperty returns null and
                // SetValue throws.
                typeof(pelnotec.Task).GetProperty("Text" + i).SetValue(task, Text(aTask.getText(i)), null);
            }
            for (int i = 1; i <= 20; i++)
            {
                typeof(pelnotec.Task).GetProperty("Number" + i).SetValue(task, Number(aTask.getNumber(i)), null);
                // getFlag gives a plain bool here, so each flag is always set, while a text or
                // number field may be stored as null.
                typeof(pelnotec.Task).GetProperty("Flag" + i).SetValue(task, new Field<bool>(aTask.getFlag(i)), null);
            }

            return task;
        }

        /// <summary>
        /// The unique ID is taken without an offset. Each cost rate table entry becomes one
        /// CostRate, in table order, and a missing rate, cost per use or start date is left null.
        /// </summary>
        private static pelnotec.Resource ReadResource(net.sf.mpxj.Resource aResource, MPXJTypeMap aTypeMap)
        {
            var resource = new pelnotec.Resource
            {
                UniqueID = new Field<int>(aResource.getUniqueID().intValue()),
                Name = Text(aResource.getName()),
                Initials = Text(aResource.getInitials()),
                Kind = new Field<ResourceKind>(aTypeMap.ResourceKindFactory.Make(aResource.getType()))
            };
            if (aResource.getAccrueAt() != null)
            {
                resource.AccrueAt = new Field<ResourceAccrueAtKind>(aTypeMap.ResourceAccrueAtKindFactory.Make(aResource.getAccrueAt()));
            }

            foreach (CostRateTableEntry entry in Items(aResource.getCostRateTable()))
            {
                resource.CostRates.Add(new CostRate
                {
                    StandardRate = entry.getStandardRate() == null ? null : new StandardRate(new Rate(entry.getStandardRate().doubleValue())),
                    OvertimeRate = entry.getOvertimeRate() == null ? null : new OvertimeRate(new Rate(entry.getOvertimeRate().doubleValue())),
                    CostPerUse = entry.getCostPerUse() == null ? null : new CostPerUse(entry.getCostPerUse().doubleValue()),
                    EffectiveDate = entry.getStartDate() == null ? null : new CostRateEffectiveDate(ToDateTime(entry.getStartDate()))
                });
            }

            return resource;
        }

        /// <summary>
        /// FilterEvaluator later uses FieldName as a property name of pelnotec.Task and matches
        /// Operator against texts such as "is greater than", so both are copied as MPXJ gives them.
        /// Only each criterion's first value is read, and Convert.ToString turns a null value into
        /// an empty string.
        /// </summary>
        private static void ReadFilters(ProjectFile aProjectFile, pelnotec.Project aProject)
        {
            foreach (Filter mpxjFilter in Items(aProjectFile.getTaskFilters()))
            {
                var filter = new FilterItem { FilterName = mpxjFilter.getName(), IsTaskFilter = mpxjFilter.isTaskFilter() };
                foreach (GenericCriteria criteria in Items(mpxjFilter.getCriteria()))
                {
                    filter.Criteria.Add(new FilterCriterion { FieldName = criteria.getField(), Operator = criteria.getOperator(), Value = Convert.ToString(criteria.getValue(0)) });
                }

                aProject.Filters.Add(filter);
            }
        }

        /// <summary>
        /// Adds the same offset as ReadTask, so a task is looked up by the key it was stored under.
        /// </summary>
        private static pelnotec.Task Find(FinderBag aFinderBag, net.sf.mpxj.Task aTask, UniqueIDOffset aUniqueIDOffset)
        {
            return aFinderBag.TaskFinder.Find(new TaskUniqueID(aTask.getUniqueID().intValue() + aUniqueIDOffset.Value));
        }

        /// <summary>
        /// Wraps a Java list as a lazy sequence of objects; each foreach above casts the elements
        /// to the type it names. A null list throws when listIterator is called.
        /// </summary>
        private static IEnumerable<object> Items(java.util.List aList)
        {
            java.util.ListIterator iterator = aList.listIterator();
            while (iterator.hasNext())
            {
                yield return iterator.next();
            }
        }

        private static DateTime ToDateTime(java.util.Date aDate)
        {
            // getTime is negative before the epoch, and 86,400,000 milliseconds gives one day
            // after _Epoch. No time-zone conversion is applied.
            return _Epoch.AddMilliseconds(aDate.getTime());
        }

        /// <summary>
        /// Date, Time, Number and Text share one rule: a null input gives a null field, so a
        /// missing value stays apart from a zero or an empty one.
        /// </summary>
        private static Field<DateTime> Date(java.util.Date aDate)
        {
            return aDate == null ? null : new Field<DateTime>(ToDateTime(aDate));
        }

        private static Field<TimeValue> Time(Duration aDuration, MPXJTypeMap aTypeMap)
        {
            return aDuration == null ? null : new Field<TimeValue>(aTypeMap.MakeTimeValue(aDuration));
        }

        private static Field<double> Number(java.lang.Number aNumber)
        {
            return aNumber == null ? null : new Field<double>(aNumber.doubleValue());
        }

        private static Field<string> Text(string aText)
        {
            return aText == null ? null : new Field<string>(aText);
        }
    }
}
