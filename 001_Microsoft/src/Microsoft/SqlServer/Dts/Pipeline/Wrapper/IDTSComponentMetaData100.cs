/*
 * Declares the managed view of a pipeline component's metadata COM object. Callers use it to read
 * and set the component's ID, name, class ID, locale and disposition flag, to reach its inputs,
 * outputs and custom properties, and to create a runtime instance. Each accessor is bound by a
 * fixed DispId and strings cross as BSTRs, so the engine holds the data behind every call.
 */
using System;
using System.Runtime.InteropServices;


namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// COM interface for interop; the Guid must equal the engine's interface ID or casts
    /// from the engine's objects fail.
    /// </summary>
    [
    ComImport,
    Guid("A7260CEC-4F9E-422E-907B-1EE0671AA7E1")
    ]
    public interface IDTSComponentMetaData100 : IDTSObject100
    {
        int ID { [DispId(11)] get; [DispId(11)] [param: In] set; }

        string Name { [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        string ComponentClassID { [DispId(101)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(101)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        IDTSInputCollection100 InputCollection { [DispId(102)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        IDTSOutputCollection100 OutputCollection { [DispId(103)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Asks the engine, through dispatch ID 104, for a runtime wrapper of this component, which
        /// is returned as a COM interface pointer.
        /// </summary>
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CManagedComponentWrapper Instantiate();

        IDTSCustomPropertyCollection100 CustomPropertyCollection { [DispId(105)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        int LocaleID { [DispId(118)] get; [DispId(118)] [param: In] set; }

        bool UsesDispositions { [DispId(125)] get; [DispId(125)] [param: In] set; }
    }

}
