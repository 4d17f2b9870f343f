using System;
using System.Runtime.InteropServices;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// Guid and DispIds must match the engine's interface for the interface to bind.
    /// </summary>
    [ComImport, Guid("B5DB168C-4886-47D6-9303-DDA8C90A7CC2")]
    public interface IDTSCustomProperty100 : IDTSObject100
    {
        string Name { [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Marshalled as a VARIANT, so the value arrives boxed and callers must cast to the
        /// expected type.
        /// </summary>
        object Value { [DispId(101)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(101)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }
    }
}
