/*
 * P/Invoke declarations for user32 SendMessage, with two parameter shapes on one entry point, and
 * for GetWindow. HandleRef keeps the window's owner alive during each call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZenriBex
{
    [SuppressUnmanagedCodeSecurity]
    static class UnsafeNativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, bool wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, string lParam);

        [DllImport("user32.dll", EntryPoint = "GetWindow", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindow(HandleRef hWnd, int uCmd);
    }
}
