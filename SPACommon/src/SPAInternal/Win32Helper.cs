using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SPAInternal
{
    /// <summary>
    /// The user32 calls that find another program's window and bring it to the front, and the
    /// mpr call that turns a path on a mapped drive into its network (UNC) name.
    /// </summary>
    public static class Win32Helper
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int FindWindow(string className, string windowName);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr windowHandle);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetUniversalName(string localPath, int infoLevel, IntPtr buffer, ref int bufferSize);

        /// <summary>
        /// The UNC name of a path on a mapped network drive; throws when the path has none.
        /// </summary>
        public static string GetUniversalName(string localPath)
        {
            const int universalNameInfoLevel = 1;
            int size = 2048;
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                int result = WNetGetUniversalName(localPath, universalNameInfoLevel, buffer, ref size);
                if (result != 0)
                {
                    throw new Win32Exception(result);
                }

                // The buffer holds a UNIVERSAL_NAME_INFO, whose first member points to the name.
                return Marshal.PtrToStringUni(Marshal.ReadIntPtr(buffer));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
