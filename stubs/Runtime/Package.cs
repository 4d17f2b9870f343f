// Stand-in for Microsoft's SSIS runtime assembly (see README.md): a package read from its .dtsx
// document, its connections, and the loads from a package store or SQL Server, which refuse here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SqlServer.Dts.Runtime
{
    public interface IDTSEvents
    {
    }

    public class Package
    {
        private readonly XDocument document;

        internal Package(XDocument document)
        {
            this.document = document;
            ID = (string)document.Root.Attribute(Project.Dts + "DTSID");
            Name = (string)document.Root.Attribute(Project.Dts + "ObjectName");
            Connections = new Connections(document.Root.Elements(Project.Dts + "ConnectionManagers")
                .Elements(Project.Dts + "ConnectionManager").Select(e => new ConnectionManager(e)));
        }

        public string ID { get; }

        public string Name { get; }

        public Connections Connections { get; }

        public void SaveToXML(out string packageXml, IDTSEvents events)
        {
            packageXml = document.ToString();
        }
    }

    public class Connections
    {
        private readonly List<ConnectionManager> connections;

        internal Connections(IEnumerable<ConnectionManager> connections)
        {
            this.connections = connections.ToList();
        }

        public bool Contains(string name) => connections.Exists(c => c.Name == name);

        public void Join(ConnectionManager connectionManager) => connections.Add(connectionManager);
    }

    public class PackageInfo
    {
        public string Folder { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// No package store or SQL Server is reachable from this stand-in, so both loads refuse.
    /// </summary>
    public class Application
    {
        public string PackagePassword { get; set; }

        public Package LoadFromDtsServer(string packagePath, string serverName, IDTSEvents events)
        {
            throw new NotSupportedException("No package store is available to load " + packagePath + " from.");
        }

        public Package LoadFromSqlServer(string packagePath, string serverName, string serverUserName, string serverPassword, IDTSEvents events)
        {
            throw new NotSupportedException("No SQL Server is available to load " + packagePath + " from.");
        }
    }
}
