// Written for the build: the forms of GetProcAddress and FreeLibrary the VirtSki engine calls, with
// the module handle as an int (the host's kernel32).
using System;
using System.Runtime.InteropServices;

namespace Zennenix.VirtSki
{
    public static partial class __Global
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(int hModule, string lpProcName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(int hModule);
    }
}
