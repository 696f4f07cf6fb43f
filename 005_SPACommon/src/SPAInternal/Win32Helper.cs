using System;
using System.Runtime.InteropServices;

namespace SPAInternal
{
    /// <summary>
    /// The user32 calls that find another program's window and bring it to the front.
    /// </summary>
    public static class Win32Helper
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int FindWindow(string className, string windowName);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr windowHandle);
    }
}
