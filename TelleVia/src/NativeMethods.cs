/*
 * Exposes kernel32 LoadLibrary, which returns a module handle or IntPtr.Zero on failure.
 */
using System;
using System.Runtime.InteropServices;

namespace TelleVia
{
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);
    }
}
