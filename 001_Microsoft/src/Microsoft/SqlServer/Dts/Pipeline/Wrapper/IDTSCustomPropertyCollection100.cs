/*
 * Exposes a custom property collection as an enumerable COM interface, so callers can index it or
 * walk it with foreach.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    [ComImport, Guid("6572CF14-47A2-4D56-9D97-724519547028")]
    public interface IDTSCustomPropertyCollection100 : IEnumerable
    {
        /// <summary>
        /// Dispatch ID 0 makes this the default member, and the index crosses as a VARIANT, so the
        /// engine decides which kinds of key it accepts.
        /// </summary>
        IDTSCustomProperty100 this[[In][MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Dispatch ID -4 is the standard enumerator slot, and the custom marshaler wraps the
        /// engine's IEnumVARIANT in a managed IEnumerator.
        /// </summary>
        [DispIdAttribute(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
