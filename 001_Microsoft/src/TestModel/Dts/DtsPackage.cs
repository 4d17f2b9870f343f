using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SqlServer.Dts.Runtime;

namespace SSIS.Test.Dts
{
    /// <summary>
    /// A package as the tests see it: its name, the project it came from, and the errors recorded
    /// while it ran.
    /// </summary>
    public class DtsPackage
    {
        private static readonly XNamespace Dts = "www.microsoft.com/SqlServer/Dts";

        private readonly List<DtsError> errors = new List<DtsError>();

        private DtsPackage(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public DtsProject Project { get; set; }

        public ReadOnlyCollection<DtsError> GetErrors()
        {
            return errors.AsReadOnly();
        }

        /// <summary>
        /// Records an error that the caller who ran the package saw.
        /// </summary>
        public void AddError(DtsError error)
        {
            errors.Add(error);
        }

        /// <summary>
        /// A package from its package document.
        /// </summary>
        public static DtsPackage FromDocument(XDocument document)
        {
            return new DtsPackage(ReadProperty(document, "ObjectName"));
        }

        /// <summary>
        /// The id (DTSID) of a package document.
        /// </summary>
        public static string GetPackageId(XDocument document)
        {
            return ReadProperty(document, "DTSID");
        }

        /// <summary>
        /// A package from a package loaded by the SSIS runtime.
        /// </summary>
        public static DtsPackage FromPackage(Package package)
        {
            return new DtsPackage(package.Name);
        }

        /// <summary>
        /// A package from the package store of this machine.
        /// </summary>
        public static DtsPackage FromPackageStore(string filePath, string password)
        {
            Application application = new Application { PackagePassword = password };
            return FromPackage(application.LoadFromDtsServer(filePath, Environment.MachineName, null));
        }

        /// <summary>
        /// A package from the msdb database of the SQL Server on this machine.
        /// </summary>
        public static DtsPackage FromSqlServer(string filePath, string password, string serverUserName, string serverPassword)
        {
            Application application = new Application { PackagePassword = password };
            return FromPackage(application.LoadFromSqlServer(filePath, Environment.MachineName, serverUserName, serverPassword, null));
        }

        /// <summary>
        /// Reads a property of the package element: an attribute since SQL Server 2012, a
        /// DTS:Property child element in the SQL Server 2008 format.
        /// </summary>
        private static string ReadProperty(XDocument document, string name)
        {
            XElement root = document.Root;
            return (string)root.Attribute(Dts + name)
                   ?? root.Elements(Dts + "Property").Where(p => (string)p.Attribute(Dts + "Name") == name).Select(p => p.Value).FirstOrDefault();
        }
    }
}
