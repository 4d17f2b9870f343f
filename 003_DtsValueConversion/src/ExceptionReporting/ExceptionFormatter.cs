/*
 * Turns an exception and its chain of inner exceptions into one text report. BuildExceptionReport
 * writes a header line, then lets the recursive AppendException write the type name, message,
 * source, target site and stack trace of each exception, and ends with a footer; every label comes
 * from StringResources.StringLookup. The static constructor validates the license before the first
 * static call runs.
 */
namespace ExceptionReporting
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Management;
	using System.Xml.XPath;
	using System.Xml.Schema;
	
	[LicenseProvider(typeof(Licensing2.ComponentLicenseProvider))]
	internal class ExceptionFormatter
	{
		
		public static string BuildExceptionReport(System.Exception exception)
		{
			// A null exception gives null, not an empty report.
			if (exception == null)
			{
				return null;
			}
			System.Text.StringBuilder report = new System.Text.StringBuilder();
			report.AppendLine(StringResources.StringLookup.GetString(446));
			AppendException(exception, report);
			report.AppendFormat(StringResources.StringLookup.GetString(472));
			return report.ToString();
		}
		
		private static void AppendException(System.Exception exception, System.Text.StringBuilder report)
		{
			report.AppendFormat(StringResources.StringLookup.GetString(500), exception.GetType().Name, System.Environment.NewLine);
			report.AppendFormat(StringResources.StringLookup.GetString(548), exception.Message.Trim(), System.Environment.NewLine);
			report.AppendFormat(StringResources.StringLookup.GetString(596), exception.Source, System.Environment.NewLine);
			report.AppendFormat(StringResources.StringLookup.GetString(644), exception.TargetSite, System.Environment.NewLine);
			report.AppendFormat(StringResources.StringLookup.GetString(692), exception.StackTrace, System.Environment.NewLine);
			if (exception.InnerException != null)
			{
				report.AppendLine();
				report.AppendLine();
				report.AppendFormat(StringResources.StringLookup.GetString(734));
				report.AppendLine();
				// Recursion follows InnerException until it is null, so a chain of three
				// exceptions nests two bracketed sections, each closed by its own trailing string
				// after its inner content.
				AppendException(exception.InnerException, report);
				report.AppendFormat(StringResources.StringLookup.GetString(770));
			}
			report.AppendLine();
		}
		
		public ExceptionFormatter()
		{
			Hosting.Bootstrap.Initialize();
		}
		
		static ExceptionFormatter()
		{
			LicenseManager.Validate(typeof(ExceptionFormatter));
		}
	}
}
