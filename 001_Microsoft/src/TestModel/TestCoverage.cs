/*
 * Holds test coverage on three levels: a repository lists packages, a package lists executables,
 * and each executable carries the number of tests that cover it. Counts are worked out upward on
 * each call: a package sums its executables' counts, and a repository counts its packages whose
 * sum is above zero. Nothing is cached, so every property and GetDetails call reads the lists as
 * they are at that moment.
 */
using System.Collections.Generic;
using System.Linq;

namespace SSIS.Test
{
    public class RepositoryTestCoverage
    {
        public RepositoryTestCoverage(string repositoryName)
        {
            RepositoryName = repositoryName;
        }

        public string RepositoryName { get; }

        public List<PackageTestCoverage> PackagesCoverage { get; } = new List<PackageTestCoverage>();

        public string GetDetails()
        {
            // For example, packages with 3, 0 and 1 tests give "2 of 3 packages tested"; an empty
            // list gives "0 of 0 packages tested".
            return string.Format("{0} of {1} packages tested", PackagesCoverage.Count(p => p.TestsCount > 0), PackagesCoverage.Count);
        }
    }

    public class PackageTestCoverage
    {
        public PackageTestCoverage(string packageName)
        {
            PackageName = packageName;
        }

        public string PackageName { get; }

        public List<ExecutableTestCoverage> ExecutablesCoverage { get; } = new List<ExecutableTestCoverage>();

        /// <summary>
        /// A package with a sum above zero is what RepositoryTestCoverage counts as tested.
        /// </summary>
        public int TestsCount => ExecutablesCoverage.Sum(e => e.TestsCount);

        /// <summary>
        /// The percentage of executables with at least one test; 0 for a package with none.
        /// </summary>
        public int TestsCoverage => ExecutablesCoverage.Count == 0 ? 0 : 100 * TestedExecutablesCount / ExecutablesCoverage.Count;

        /// <summary>
        /// Feeds TestsCoverage, whose integer division rounds down: 2 tested of 3 gives 200 / 3 =
        /// 66.
        /// </summary>
        private int TestedExecutablesCount => ExecutablesCoverage.Count(e => e.TestsCount > 0);

        public string GetDetails()
        {
            return string.Format("{0} of {1} executables tested", TestedExecutablesCount, ExecutablesCoverage.Count);
        }
    }

    public class ExecutableTestCoverage
    {
        public ExecutableTestCoverage(string executablePath, int testsCount)
        {
            ExecutablePath = executablePath;
            TestsCount = testsCount;
        }

        public string ExecutablePath { get; }

        public int TestsCount { get; }

        public string GetDetails()
        {
            return TestsCount == 0 ? "Not tested" : string.Format("Tested by {0} test(s)", TestsCount);
        }
    }
}
