using Microsoft.SqlServer.Dts.Runtime;

namespace SSIS.Test.Dts
{
    /// <summary>
    /// The project a package was loaded from.
    /// </summary>
    public class DtsProject
    {
        private DtsProject(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// A project from a project opened by the SSIS runtime.
        /// </summary>
        public static DtsProject FromProject(Project project)
        {
            return new DtsProject(project.Name);
        }
    }
}
