namespace SSIS.Test.Dts
{
    /// <summary>
    /// A task or container of a package, with its path inside the package.
    /// </summary>
    public class DtsExecutable
    {
        private readonly string path;

        public DtsExecutable(string name, string path)
        {
            Name = name;
            this.path = path;
        }

        public string Name { get; }

        public string GetPath()
        {
            return path;
        }
    }
}
