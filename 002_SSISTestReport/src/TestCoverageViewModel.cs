namespace SSIS.Test.Report
{
    /// <summary>
    /// One row of the coverage list: a repository, package or executable row, numbered in list
    /// order.
    /// </summary>
    internal class TestCoverageViewModel
    {
        public TestCoverageViewModel(string repositoryName, string packageName, string executablePath, int? testsCount, int? testsCoverage, int index, string details)
        {
            RepositoryName = repositoryName;
            PackageName = packageName;
            ExecutablePath = executablePath;
            TestsCount = testsCount;
            TestsCoverage = testsCoverage;
            Index = index;
            Details = details;
        }

        public string RepositoryName { get; }
        public string PackageName { get; }
        public string ExecutablePath { get; }
        public int? TestsCount { get; }
        public int? TestsCoverage { get; }
        public int Index { get; }
        public string Details { get; }
    }
}
