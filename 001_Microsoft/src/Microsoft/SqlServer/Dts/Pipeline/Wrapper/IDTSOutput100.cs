namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    public interface IDTSOutput100 : IDTSObject100
    {
        string Name { get; set; }
        string ErrorOrTruncationOperation { get; set; }
        DTSRowDisposition ErrorRowDisposition { get; set; }
        DTSRowDisposition TruncationRowDisposition { get; set; }
        /// <summary>
        /// Outputs of one exclusion group receive disjoint rows.
        /// </summary>
        int ExclusionGroup { get; set; }
        bool HasSideEffects { get; set; }
        bool IsErrorOut { get; set; }
        bool IsSorted { get; set; }
        /// <summary>
        /// The input whose buffer a synchronous output shares; 0 for an asynchronous output.
        /// </summary>
        int SynchronousInputID { get; set; }
        IDTSOutputColumnCollection100 OutputColumnCollection { get; }
    }
}
