/*
 * Declares an IUnknown-based COM interface whose QueryService takes service and interface GUIDs
 * and returns a raw pointer, with its int result preserved.
 */
using System;
using System.Runtime.InteropServices;

namespace Web_Client.interfaceBase
{
    [ComImport]
    [Guid("6d5140c1-7436-11ce-8034-00aa006009fa")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(false)]
    public interface IServiceProvider
    {
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int QueryService
        (
            ref Guid guidService,
            ref Guid riid,
            out IntPtr ppvObject
        );
    }
}
