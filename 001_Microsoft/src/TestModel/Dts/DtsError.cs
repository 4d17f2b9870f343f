namespace SSIS.Test.Dts
{
    /// <summary>
    /// An error that a package raised while it ran.
    /// </summary>
    public class DtsError
    {
        public DtsError(int id, string source, string description)
        {
            Id = id;
            Source = source;
            Description = description;
        }

        public int Id { get; }

        public string Source { get; }

        public string Description { get; }
    }
}
