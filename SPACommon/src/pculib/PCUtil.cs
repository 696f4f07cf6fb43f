using Microsoft.Office.Interop.MSProject;

namespace pculib
{
    public class PCUtil
    {
        private static _MSProject instance;
        private static readonly object sync = new object();

        /// <summary>
        /// The running Microsoft Project, started when it is not running yet.
        /// </summary>
        public static _MSProject EnsureValidInstance()
        {
            lock (sync)
            {
                if (instance == null)
                {
                    instance = new ApplicationClass();
                }

                return instance;
            }
        }

        /// <summary>
        /// Starts Microsoft Project, when it is not running yet, and hands back its application
        /// object.
        /// </summary>
        public Application LaunchProject()
        {
            return (Application)EnsureValidInstance();
        }
    }
}
