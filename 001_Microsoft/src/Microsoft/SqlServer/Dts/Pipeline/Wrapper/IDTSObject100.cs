namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// Base of the data-flow metadata objects.
    /// </summary>
    public interface IDTSObject100
    {
        string Description { get; set; }
    }
}
