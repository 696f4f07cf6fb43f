/*
 * Links the task hierarchy onto pelnotec tasks that already exist. Map scans every MPXJ task and
 * starts a walk at each top-level task that has children. It finds the matching pelnotec task
 * through the finder bag and hands the children to ChildTaskReader, which recurses through the
 * rest of the tree. The finder must already hold a task for every shifted unique ID.
 */
using pelnotec;
using net.sf.mpxj;

namespace mpxj
{
    class ChildTaskMapper
    {
        ChildTaskReader _ChildTaskReader;

        public ChildTaskMapper()
        {
            _ChildTaskReader = new ChildTaskReader();
        }

        public void Map(ProjectFile aMPXJProjectFile, pelnotec.Project aProject, pelnotec.FinderBag aFinderBag, UniqueIDOffset aUniqueIDOffset)
        {
            java.util.List mpxjTasks = aMPXJProjectFile.getAllTasks();

            java.util.ListIterator taskIterator = mpxjTasks.listIterator();

            while (taskIterator.hasNext())
            {
                net.sf.mpxj.Task mpxjTask = taskIterator.next() as net.sf.mpxj.Task;

                int uniqueID = mpxjTask.getUniqueID().intValue();

                // Tasks with unique ID 0 are skipped, as they are in ChildTaskReader.
                if (uniqueID == 0)
                {
                    continue;
                }

                bool isExternal = mpxjTask.getExternalTask();

                if (isExternal)
                {
                    continue;
                }

                java.lang.Integer outlineLevel = mpxjTask.getOutlineLevel();

                int outlineLevelValue;
                if (outlineLevel != null)
                {
                    outlineLevelValue = outlineLevel.intValue();
                }
                else
                {
                    // A missing outline level becomes -1, so the level check below skips the task.
                    outlineLevelValue = -1;
                }

                // Walks start only at outline level 1; deeper tasks are reached through the
                // reader's recursion.
                if (outlineLevelValue != 1)
                {
                    continue;
                }

                java.util.List childTasks = mpxjTask.getChildTasks();

                if (childTasks.size() > 0)
                {
                    // MPXJ IDs are shifted by the offset to match pelnotec IDs, e.g. ID 5 with
                    // offset 1000 looks up 1005.
                    TaskUniqueID taskUniqueID = new TaskUniqueID(uniqueID + aUniqueIDOffset.Value);
                    pelnotec.Task task = aFinderBag.TaskFinder.Find(taskUniqueID);

                    task.ChildTasks = _ChildTaskReader.Read(childTasks, aProject, task, aFinderBag, aUniqueIDOffset);
                }
            }
        }
    }
}
