namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// The outputs of a component, handed out by the data-flow engine.
    /// </summary>
    public interface IDTSOutputCollection100
    {
    }
}
