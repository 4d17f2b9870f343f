namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    /// <summary>
    /// Design-time wrapper of a component, handed out by the data-flow engine.
    /// </summary>
    public interface CManagedComponentWrapper
    {
    }
}
