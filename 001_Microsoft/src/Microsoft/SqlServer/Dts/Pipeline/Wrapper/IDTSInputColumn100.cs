/*
 * Describes one column an input uses: its name, usage type, lineage and mapped IDs, custom
 * properties, and its own error and truncation handling. Strings cross as BSTRs, and each DispId
 * is fixed, so declaration order and numbers must stay as they are.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    [ComImport, Guid("DF96659E-7D93-4B69-A50F-40F3F6C04948")]
    public interface IDTSInputColumn100 : IDTSObject100
    {
        new string Description { [DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(12)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        string Name { [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Holds a DTSUsageType code: 0 is read-only, 1 is read-write and 2 is ignored.
        /// </summary>
        DTSUsageType UsageType { [DispId(105)] get; [DispId(105)] [param: In] set; }
        IDTSCustomPropertyCollection100 CustomPropertyCollection { [DispId(107)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        int LineageID { [DispId(108)] get; [DispId(108)] [param: In] set; }
        int MappedColumnID { [DispId(109)] get; [DispId(109)] [param: In] set; }
        /// <summary>
        /// This setting applies to the column only, apart from the input's own ErrorRowDisposition,
        /// and it takes the same codes.
        /// </summary>
        DTSRowDisposition ErrorRowDisposition { [DispId(129)] get; [DispId(129)] [param: In] set; }
        DTSRowDisposition TruncationRowDisposition { [DispId(130)] get; [DispId(130)] [param: In] set; }
        string ErrorOrTruncationOperation { [DispId(131)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(131)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        int ExternalMetadataColumnID { [DispId(132)] get; [DispId(132)] [param: In] set; }
    }
}
