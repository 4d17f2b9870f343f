/*
 * Gives access to a component's inputs. Callers can read Count, index with a VARIANT at default
 * dispatch ID 0, insert a new input at a position, and remove an input by its ID rather than by
 * its position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    [ComImport, Guid("7A65EF9B-E977-4F95-A439-5C6DFB61EC46")]
    public interface IDTSInputCollection100 : IEnumerable
    {
        IDTSInput100 this[[In][MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        int Count { [DispId(13)] get; }
        [DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] IDTSInput100 NewAt([In] int lIndex);
        [DispId(17)] void RemoveObjectByID([In] int lID);
    }
}
