using System.Collections.Generic;

namespace SSIS.Test
{
    /// <summary>
    /// A live test checks a package while it runs, with one action per executable it watches.
    /// </summary>
    public class BaseLiveTest
    {
        public string Id { get; set; }

        public string RepositoryName { get; set; }

        public string TestName { get; set; }

        public string PackageName { get; set; }

        public List<ActionInfo> ActionInfos { get; } = new List<ActionInfo>();

        public int ActionCount => ActionInfos.Count;
    }

    public class ActionInfo
    {
        public string ActionDescription { get; set; }

        public string ExecutablePath { get; set; }
    }
}
