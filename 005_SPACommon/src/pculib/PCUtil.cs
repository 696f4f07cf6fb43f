using Microsoft.Office.Interop.MSProject;

namespace pculib
{
    public class PCUtil
    {
        /// <summary>
        /// Starts Microsoft Project and hands back its application object.
        /// </summary>
        public Application LaunchProject()
        {
            return new ApplicationClass();
        }
    }
}
