/*
 * Declares an int-backed enum naming two trial limit kinds and a struct carrying one integer
 * amount.
 */
using Microsoft.SqlServer.Dts.Pipeline;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SqlServer.Dts.Runtime.Wrapper;

namespace Licensing
{
    enum TrialLimit : int
    {
        /// <summary>
        /// Implicitly 0, so Runtime_Minutes becomes 1.
        /// </summary>
        Trial_Days,
        Runtime_Minutes,
    }
}

namespace Quotas
{
	struct LimitValue
	{
		public int Amount;
	}
}
