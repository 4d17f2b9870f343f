/*
 * A plain settable record of a unit test: its id, names and description, the repository, package
 * and executable path it applies to, and its result.
 */
namespace SSIS.Test
{
    public class BaseUnitTest
    {
        public string Id { get; set; }

        public string RepositoryName { get; set; }

        public string TestName { get; set; }

        public string TestDescription { get; set; }

        public string PackageName { get; set; }

        public string ExecutablePath { get; set; }

        public UnitTestResult Result { get; set; }
    }
}
