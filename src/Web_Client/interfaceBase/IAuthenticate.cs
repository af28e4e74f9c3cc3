/*
 * Declares an IUnknown-based COM interface whose Authenticate passes back a window handle, user
 * name and password; PreserveSig returns its int result instead of throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace Web_Client.interfaceBase
{
    [ComImport]
    [Guid("79EAC9D0-BAF9-11CE-8C82-00AA004BA90B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(false)]
    public interface IAuthenticate
    {
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int Authenticate
        (
            ref IntPtr phwnd,
            ref IntPtr pszUsername,
            ref IntPtr pszPassword
        );
    }
}
