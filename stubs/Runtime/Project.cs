// Stand-in for Microsoft's SSIS runtime assembly (see README.md): a project archive, the zip of
// .dtsx packages and .conmgr connection managers that a project is deployed as.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SqlServer.Dts.Runtime
{
    public class Project
    {
        internal static readonly XNamespace Dts = "www.microsoft.com/SqlServer/Dts";

        public string Name { get; private set; }

        public List<PackageItem> PackageItems { get; } = new List<PackageItem>();

        public List<ConnectionManagerItem> ConnectionManagerItems { get; } = new List<ConnectionManagerItem>();

        public static Project OpenProject(Stream stream)
        {
            Project project = new Project();
            using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string text;
                    using (StreamReader reader = new StreamReader(entry.Open()))
                    {
                        text = reader.ReadToEnd();
                    }
                    string extension = Path.GetExtension(entry.Name);
                    if (extension.Equals(".dtsx", StringComparison.OrdinalIgnoreCase))
                    {
                        project.PackageItems.Add(new PackageItem(entry.Name, text));
                    }
                    else if (extension.Equals(".conmgr", StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the ObjectName attribute is read from a .conmgr document in this
                        // stub, whereas the SSIS runtime's connection manager also carries the
                        // connection string and the other properties stored there.
                        project.ConnectionManagerItems.Add(new ConnectionManagerItem(new ConnectionManager(XDocument.Parse(text).Root)));
                    }
                    else if (extension.Equals(".manifest", StringComparison.OrdinalIgnoreCase))
                    {
                        // The manifest lists the project's properties; the one named "Name" names the project.
                        project.Name = XDocument.Parse(text).Descendants()
                            .Where(e => e.Name.LocalName == "Property" && e.Attributes().Any(a => a.Name.LocalName == "Name" && a.Value == "Name"))
                            .Select(e => e.Value).FirstOrDefault();
                    }
                }
            }
            return project;
        }
    }

    public enum PackageItemState
    {
        Untouched,
        Loaded,
    }

    public class PackageItem
    {
        private readonly string packageXml;
        private Package package;

        internal PackageItem(string streamName, string packageXml)
        {
            StreamName = streamName;
            this.packageXml = packageXml;
        }

        public string StreamName { get; }

        public PackageItemState State { get; private set; }

        /// <summary>
        /// An untouched item loads its package on first use.
        /// </summary>
        public Package Package
        {
            get
            {
                if (package == null)
                {
                    LoadPackage(null);
                }
                return package;
            }
        }

        /// <summary>
        /// The events argument is ignored in this stub, unlike the SSIS runtime, which reports
        /// loading events and errors to it; each call here parses packageXml again and replaces the
        /// Package object.
        /// </summary>
        public void LoadPackage(IDTSEvents events)
        {
            package = new Package(XDocument.Parse(packageXml));
            State = PackageItemState.Loaded;
        }
    }

    public class ConnectionManagerItem
    {
        internal ConnectionManagerItem(ConnectionManager connectionManager)
        {
            ConnectionManager = connectionManager;
        }

        public ConnectionManager ConnectionManager { get; }
    }

    public class ConnectionManager
    {
        internal ConnectionManager(XElement element)
        {
            Name = (string)element.Attribute(Project.Dts + "ObjectName");
        }

        public string Name { get; }
    }
}
