using System;
using System.Runtime.InteropServices;

namespace Web_Client.interfaceBase
{
    /// <summary>
    /// The first member of the OLE object interface, in vtable order: the one used to give the
    /// browser control a client site.
    /// </summary>
    [ComImport]
    [Guid("00000112-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(false)]
    public interface IOleObject
    {
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int SetClientSite(IOleClientSite pClientSite);
    }
}
