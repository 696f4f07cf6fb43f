/*
 * Turns a list of MPXJ child tasks into a set of existing pelnotec tasks. It sets each task's
 * parent and recurses depth first into that task's own children, so one call from ChildTaskMapper
 * fills a whole subtree.
 */
using pelnotec;
using net.sf.mpxj;

namespace mpxj
{
    class ChildTaskReader
    {
        /// <summary>
        /// Reader for the next depth, created on first need and reused for every later sibling at
        /// this level.
        /// </summary>
        ChildTaskReader _ChildTaskReader;

        public Set<pelnotec.Task> Read(java.util.List aMPXJChildTasks, pelnotec.Project aProject, pelnotec.Task aParentTask, pelnotec.FinderBag aFinderBag, UniqueIDOffset aUniqueIDOffset)
        {
            Set<pelnotec.Task> result = new Set<pelnotec.Task>();

            java.util.ListIterator childTaskIterator = aMPXJChildTasks.listIterator();

            while (childTaskIterator.hasNext())
            {
                net.sf.mpxj.Task childTask = childTaskIterator.next() as net.sf.mpxj.Task;

                int uniqueID = childTask.getUniqueID().intValue();

                if (uniqueID == 0)
                {
                    continue;
                }

                bool externalTask = childTask.getExternalTask();

                // A missing subproject offset counts as 0.
                int subprojectOffset = childTask.getSubprojectTasksUniqueIDOffset() == null ? 0 : childTask.getSubprojectTasksUniqueIDOffset().intValue();
                // Unlike in ChildTaskMapper, an external task is kept if it carries a nonzero
                // subproject offset; otherwise it is dropped.
                if (externalTask && subprojectOffset == 0)
                {
                    continue;
                }

                // Uses the same offset as ChildTaskMapper, so ID 7 with offset 1000 looks up 1007.
                TaskUniqueID taskUniqueID = new TaskUniqueID(uniqueID + aUniqueIDOffset.Value);
                pelnotec.Task task = aFinderBag.TaskFinder.Find(taskUniqueID);
                task.Parent = new TaskParent(aParentTask);
                result.Add(task);

                java.util.List mpxjChildTasks = childTask.getChildTasks();

                if (mpxjChildTasks.size() > 0)
                {
                    if (_ChildTaskReader == null)
                    {
                        _ChildTaskReader = new ChildTaskReader();
                    }

                    // The nested result replaces the task's ChildTasks with a new set.
                    task.ChildTasks = _ChildTaskReader.Read(mpxjChildTasks, aProject, task, aFinderBag, aUniqueIDOffset);
                }
            }

            return result;
        }
    }
}
