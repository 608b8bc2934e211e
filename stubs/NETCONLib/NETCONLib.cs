// Stand-in for the NETCONLib COM interop of Windows' hnetcfg.dll (Internet Connection Sharing).
// Only the members that Form1 calls. The objects behind these interfaces come from
// libole32.c, the stand-in for COM activation and the sharing manager.
using System.Runtime.InteropServices;

namespace NETCONLib
{
    public enum tagSHARINGCONNECTIONTYPE
    {
        ICSSHARINGTYPE_PUBLIC = 0,
        ICSSHARINGTYPE_PRIVATE = 1
    }

    [ComImport, Guid("0954ABFE-9CE0-4996-9B5A-BAD998A619BC"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface NetSharingManager
    {
        INetSharingEveryConnectionCollection EnumEveryConnection { get; }
        INetConnectionProps get_NetConnectionProps(INetConnection pNetConnection);
        INetSharingConfiguration this[INetConnection pNetConnection] { get; }
    }

    [ComImport, Guid("672EA789-C90E-4D27-9DF2-8A51FAE3628A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetSharingEveryConnectionCollection
    {
        INetConnectionEnumerator GetEnumerator();
    }

    [ComImport, Guid("77558FAF-6D3F-4D70-A62A-50EB86D3322E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetConnectionEnumerator
    {
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool MoveNext();
        INetConnection Current { get; }
    }

    /// <summary>
    /// Unlike the Windows INetConnection, this declares no methods, so these objects can only be
    /// passed back to the manager.
    /// </summary>
    [ComImport, Guid("8386F3EA-17DE-4A49-A711-59AC2753434E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetConnection
    {
    }

    [ComImport, Guid("7D235310-41F4-4AC2-95D3-F202E009587F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetConnectionProps
    {
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("69F41DC9-1BFC-45FD-A2D0-6A9C04EC2184"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetSharingConfiguration
    {
        bool SharingEnabled { [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        void EnableSharing(tagSHARINGCONNECTIONTYPE Type);
    }
}
