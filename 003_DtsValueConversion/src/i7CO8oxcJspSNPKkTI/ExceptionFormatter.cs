/*
 * Turns an exception and its chain of inner exceptions into one multi-line text block. Format
 * writes a heading line, passes its StringBuilder to AppendException, which calls itself once per
 * inner exception, then appends closing text.
 */
using m6OTkxy8wRvmMoZh3a;
using oqVPX5w1IWXAUTiNRH;
using IFrPJb4jPhrq71rpSGC;
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using Microsoft.SqlServer.Dts.Runtime.Wrapper;
namespace i7CO8oxcJspSNPKkTI;

[LicenseProvider(typeof(Ch8qft4XDZDU7OmY4iv))]
internal class ExceptionFormatter
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Format(Exception e)
	{
		// A null exception yields null, not an empty block.
		if (e == null)
		{
			return null;
		}
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendLine(m6OTkxy8wRvmMoZh3a.RafVl5JrAnr6YrWHdK.xXT0wbaMw(4476));
		AppendException(e, stringBuilder);
		stringBuilder.AppendFormat(RafVl5JrAnr6YrWHdK.xXT0wbaMw(4502));
		return stringBuilder.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void AppendException(Exception e, StringBuilder o)
	{
		o.AppendFormat(RafVl5JrAnr6YrWHdK.xXT0wbaMw(4530), e.GetType().Name, Environment.NewLine);
		o.AppendFormat(RafVl5JrAnr6YrWHdK.xXT0wbaMw(4578), e.Message.Trim(), Environment.NewLine);
		o.AppendFormat(RafVl5JrAnr6YrWHdK.xXT0wbaMw(4626), e.Source, Environment.NewLine);
		o.AppendFormat(RafVl5JrAnr6YrWHdK.xXT0wbaMw(4674), e.TargetSite, Environment.NewLine);
		o.AppendFormat(RafVl5JrAnr6YrWHdK.xXT0wbaMw(4722), e.StackTrace, Environment.NewLine);
		// Each inner exception is written between an opening and a closing marker, so the markers
		// nest: a chain of three exceptions gives three detail sections, innermost last.
		if (e.InnerException != null)
		{
			o.AppendLine();
			o.AppendLine();
			o.AppendFormat(RafVl5JrAnr6YrWHdK.xXT0wbaMw(4764));
			o.AppendLine();
			AppendException(e.InnerException, o);
			o.AppendFormat(RafVl5JrAnr6YrWHdK.xXT0wbaMw(4800));
		}
		o.AppendLine();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ExceptionFormatter()
	{
		// Validate throws a LicenseException when no valid license is granted, so construction
		// stops before the next call.
		LicenseManager.Validate(typeof(ExceptionFormatter));
		abokZFHuxTm6RIdnDw.wXgZ13CzeII4v();
	}
}
