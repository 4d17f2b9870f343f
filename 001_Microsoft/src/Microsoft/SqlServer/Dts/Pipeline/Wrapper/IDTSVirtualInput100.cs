namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// The upstream columns available to an input, handed out by the data-flow engine.
    /// </summary>
    public interface IDTSVirtualInput100
    {
    }
}
