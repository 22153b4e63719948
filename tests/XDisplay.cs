using System;
using System.Runtime.InteropServices;

namespace System.Runtime.CompilerServices
{
    // net48 lacks the attribute; the compiler looks for it by name.
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace MTPTest.Tests
{
    // Xvfb resets when its last client leaves, and drops the connections that come during the
    // reset. Mono's Windows Forms opens the display, closes it and opens it again at its first use,
    // so under load its second connection could fall into that reset ("Could not open display").
    // The test process holds a connection of its own from its start, so the server never resets.
    static class XDisplay
    {
        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(IntPtr szName);

        static IntPtr m_hDisplay;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Hold()
        {
            m_hDisplay = XOpenDisplay(IntPtr.Zero);
        }
    }
}
