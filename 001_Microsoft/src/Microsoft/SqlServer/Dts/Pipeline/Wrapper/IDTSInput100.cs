/*
 * Describes one input of a pipeline component as reached through COM: its identity and flags, its
 * columns and custom properties, how its error and truncation rows are handled, and links to its
 * virtual input and owning component. No InterfaceType is given, so the interface is dual and
 * declaration order sets its slot layout. Reordering members or changing a DispId therefore breaks
 * binding to the engine.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// Guid must equal the engine's input interface ID for casts to succeed.
    /// </summary>
    [ComImport, Guid("782C5843-5FA9-46E7-9FE3-8A85BA66BFC8")]
    public interface IDTSInput100 : IDTSObject100
    {
        int ID { [DispId(11)] get; [DispId(11)] [param: In] set; }
        new string Description { [DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(12)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string Name { [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        bool HasSideEffects { [DispId(101)] get; [DispId(101)] [param: In] set; }
        IDTSCustomPropertyCollection100 CustomPropertyCollection { [DispId(104)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(105)] [return: MarshalAs(UnmanagedType.Interface)] IDTSVirtualInput100 GetVirtualInput();
        IDTSInputColumnCollection100 InputColumnCollection { [DispId(106)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        bool Dangling { [DispId(107)] get; [DispId(107)] [param: In] set; }
        bool IsAttached { [DispId(110)] get; }
        /// <summary>
        /// Both dispositions hold a DTSRowDisposition code that the engine reads as a number; for
        /// example, redirecting failing rows stores 2.
        /// </summary>
        DTSRowDisposition ErrorRowDisposition { [DispId(113)] get; [DispId(113)] [param: In] set; }
        DTSRowDisposition TruncationRowDisposition { [DispId(114)] get; [DispId(114)] [param: In] set; }
        string ErrorOrTruncationOperation { [DispId(115)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(115)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Points back to the owning component metadata, so code holding only an input can reach
        /// the component's other members.
        /// </summary>
        IDTSComponentMetaData100 Component { [DispId(117)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
