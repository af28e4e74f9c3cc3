/*
 * Declares the COM client-site interface under its standard IID, so the form can be handed to an
 * embedded control's SetClientSite as its container site.
 */
using System;
using System.Runtime.InteropServices;

namespace Web_Client.interfaceBase
{
    /// <summary>
    /// COM calls members by vtable slot, so their order must stay as declared. PreserveSig returns
    /// each HRESULT as an int instead of turning it into an exception.
    /// </summary>
    [ComImport]
    [Guid("00000118-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(false)]
    public interface IOleClientSite
    {
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int SaveObject();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetMoniker(uint dwAssign, uint dwWhichMoniker, out IntPtr ppmk);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetContainer(out IntPtr ppContainer);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int ShowObject();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int OnShowWindow(bool fShow);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int RequestNewObjectLayout();
    }
}
