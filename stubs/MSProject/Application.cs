// Stand-in for Microsoft Project's interop assembly (Microsoft.Office.Interop.MSProject): Microsoft
// Project is a host program that is not rebuilt here. The application holds the projects opened in
// it; no scheduling is done.
using System.Collections;

namespace Microsoft.Office.Interop.MSProject
{
    public enum PjCalculation
    {
        pjManual = 0,
        pjAutomatic = -1
    }

    public interface _MSProject
    {
        Project ActiveProject { get; }

        PjCalculation Calculation { get; set; }

        bool AutoLevel { get; set; }

        void CalculateAll();

        bool FileOpenEx(object Name, object ReadOnly);
    }

    public interface Application : _MSProject
    {
    }

    public interface Project
    {
        string Name { get; }

        bool ReadOnly { get; }

        Tasks Tasks { get; }
    }

    public interface Tasks : IEnumerable
    {
        int Count { get; }

        Task Add(object Name, object Before);
    }

    public interface Task
    {
        object ConstraintType { get; set; }

        object ConstraintDate { get; set; }

        object Duration { get; set; }

        object EarlyFinish { get; }

        object TotalSlack { get; }

        void Delete();
    }

    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            Calculation = PjCalculation.pjAutomatic;
        }

        public Project ActiveProject { get; private set; }

        public PjCalculation Calculation { get; set; }

        public bool AutoLevel { get; set; }

        public void CalculateAll()
        {
        }

        /// <summary>
        /// Opening files comes with the Microsoft Project XML reader; until then nothing opens.
        /// </summary>
        public bool FileOpenEx(object Name, object ReadOnly)
        {
            return false;
        }
    }
}
