/*
 * Loads SSIS packages from either a folder of package files or a single project archive and serves
 * them by package ID or by file or stream name. Open chooses the source kind from the path, fills
 * two parallel dictionaries keyed by ID and by file name, and records the package count once. For
 * folders, the parsed XDocuments are kept and handed to DtsPackage.FromDocument on request. For
 * project archives, only the raw bytes are kept; every lookup reopens the project from those bytes
 * and rebuilds the package, with project-level connections attached.
 */
using SSIS.Test.Dts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using Microsoft.SqlServer.Dts.Runtime;
using Package = Microsoft.SqlServer.Dts.Runtime.Package;

namespace PackageLoading
{
	[LicenseProvider(typeof(ProductLicenseProvider))]
	internal sealed partial class PackageSource
	{
		/// <summary>
		/// Runs once, before first use of the type; LicenseManager.Validate throws a
		/// LicenseException when no valid license is granted, so no instance can be created without
		/// one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static PackageSource()
		{
			LicenseManager.Validate(typeof(PackageSource));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PackageSource(string name, SourceKind kind)
		{
			packagesById = new Dictionary<string, object>();
			packagesByFileName = new Dictionary<string, object>();
			Name = name;
			sourceKind = kind;
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				name = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetPackageCount()
		{
			return packageCount;
		}

		/// <summary>
		/// Either sourcePath or packageFileName must be set. A non-empty packageFileName must carry
		/// the extension held in MessageTable, or an ArgumentException is thrown before any file is
		/// touched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PackageSource Open(string name, string sourcePath, string packageFileName)
		{
			if (string.IsNullOrEmpty(sourcePath) && string.IsNullOrEmpty(packageFileName))
			{
				throw new ArgumentException(MessageTable.GetString(12104));
			}
			if (!string.IsNullOrEmpty(packageFileName) && Path.GetExtension(packageFileName) != MessageTable.GetString(12200))
			{
				throw new ArgumentException(MessageTable.GetString(12214) + packageFileName + MessageTable.GetString(7014));
			}
			PackageSource source;
			// A path with this suffix is read as a project archive; any other path, or none, is
			// treated as a folder.
			if (sourcePath != null && sourcePath.EndsWith(MessageTable.GetString(12330)))
			{
				// Project archives are refused when running against the Sql2008 package format.
				if (RuntimeVersion.Version == PackageFormatVersion.Sql2008)
				{
					throw new ArgumentException(MessageTable.GetString(12346));
				}
				source = new PackageSource(name, SourceKind.Project);
				// Only the bytes are kept here; OpenProject builds a fresh Project from them on
				// each later call.
				source.projectBytes = File.ReadAllBytes(sourcePath);
				source.LoadProjectPackages(packageFileName);
			}
			else
			{
				source = new PackageSource(name, SourceKind.Folder);
				IEnumerable<string> packageFiles;
				if (!string.IsNullOrEmpty(packageFileName))
				{
					// Any directory part of packageFileName is dropped, so only sourcePath picks
					// the folder; Path.Combine throws ArgumentNullException if sourcePath is null
					// at this point.
					string fileName = Path.GetFileName(packageFileName);
					string path = Path.Combine(sourcePath, fileName);
					packageFiles = new string[1] { path };
				}
				else
				{
					// Only the top directory is searched, since GetFiles with a pattern and no
					// SearchOption does not recurse.
					packageFiles = Directory.GetFiles(sourcePath, MessageTable.GetString(12564));
				}
				foreach (string packageFile in packageFiles)
				{
					source.AddPackageFile(packageFile);
				}
			}
			// Set once here and not updated later; a folder with three files of distinct IDs
			// yields 3.
			source.packageCount = source.packagesById.Count;
			return source;
		}

		/// <summary>
		/// An id absent from packagesById throws KeyNotFoundException from the indexer, except for
		/// the Project kind, which searches the archive itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DtsPackage LoadPackageById(string id)
		{
			switch (sourceKind)
			{
			case SourceKind.PackageStore:
			{
				PackageInfo packageInfo = (PackageInfo)packagesById[id];
				// Store and server paths are built as folder, separator from MessageTable, then
				// name.
				string filePath = packageInfo.Folder + MessageTable.GetString(12580) + packageInfo.Name;
				return DtsPackage.FromPackageStore(filePath, packagePassword);
			}
			case SourceKind.SqlServer:
			{
				PackageInfo packageInfo = (PackageInfo)packagesById[id];
				string filePath = packageInfo.Folder + MessageTable.GetString(12580) + packageInfo.Name;
				return DtsPackage.FromSqlServer(filePath, packagePassword, serverUserName, serverPassword);
			}
			case SourceKind.Project:
				return LoadProjectPackageById(id);
			case SourceKind.Folder:
			{
				XDocument doc = (XDocument)packagesById[id];
				return DtsPackage.FromDocument(doc);
			}
			default:
				throw new ArgumentException(string.Format(MessageTable.GetString(12586), id));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DtsPackage LoadPackageByFileName(string fileName)
		{
			// Unlike LoadPackageById, unknown names are rejected with an ArgumentException before
			// any dictionary cast.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentException(MessageTable.GetString(12646), MessageTable.GetString(3484));
			}
			if (!packagesByFileName.ContainsKey(fileName))
			{
				throw new ArgumentException(string.Format(MessageTable.GetString(12726), fileName));
			}
			switch (sourceKind)
			{
			case SourceKind.PackageStore:
			{
				PackageInfo packageInfo = (PackageInfo)packagesByFileName[fileName];
				string filePath = packageInfo.Folder + MessageTable.GetString(12580) + packageInfo.Name;
				return DtsPackage.FromPackageStore(filePath, packagePassword);
			}
			case SourceKind.SqlServer:
			{
				PackageInfo packageInfo = (PackageInfo)packagesByFileName[fileName];
				string filePath = packageInfo.Folder + MessageTable.GetString(12580) + packageInfo.Name;
				return DtsPackage.FromSqlServer(filePath, packagePassword, serverUserName, serverPassword);
			}
			case SourceKind.Project:
				return LoadProjectPackageByStreamName(fileName);
			case SourceKind.Folder:
			{
				XDocument doc = (XDocument)packagesByFileName[fileName];
				return DtsPackage.FromDocument(doc);
			}
			default:
				throw new ArgumentException(string.Format(MessageTable.GetString(12798), fileName));
			}
		}

		/// <summary>
		/// Values are cast lazily, so a non-XDocument value throws only during enumeration; both
		/// kinds Open builds store XDocuments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<XDocument> GetDocuments()
		{
			return packagesByFileName.Values.Cast<XDocument>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddPackageFile(string filePath)
		{
			if (filePath == null)
			{
				throw new ArgumentNullException(MessageTable.GetString(4874));
			}
			string fileName = Path.GetFileName(filePath);
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentException(MessageTable.GetString(12862));
			}
			XDocument xDocument;
			// Documents with a DTD raise an XmlException, and with no resolver no external
			// resource is fetched while reading.
			XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
			using (XmlReader reader = XmlReader.Create(filePath, settings))
			{
				xDocument = XDocument.Load(reader);
			}
			if (xDocument == null)
			{
				throw new InvalidOperationException(string.Format(MessageTable.GetString(13060), filePath));
			}
			// A second file with the same name makes Add throw ArgumentException.
			packagesByFileName.Add(fileName, xDocument);
			if (xDocument.Root == null)
			{
				throw new InvalidOperationException(MessageTable.GetString(13130));
			}
			// Two files with the same package ID are rejected with an InvalidOperationException
			// naming the file and ID.
			string packageId = DtsPackage.GetPackageId(xDocument);
			if (packagesById.ContainsKey(packageId))
			{
				throw new InvalidOperationException(string.Format(MessageTable.GetString(13206), fileName, packageId));
			}
			packagesById.Add(packageId, xDocument);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private DtsPackage LoadProjectPackageByStreamName(string streamName)
		{
			// The filter carries the stream name into the FirstOrDefault predicate; the match is
			// exact and case-sensitive.
			PackageNameFilter filter = new PackageNameFilter();
			filter.name = streamName;
			if (projectBytes == null)
			{
				throw new InvalidOperationException(MessageTable.GetString(13444));
			}
			Project project = OpenProject();
			PackageItem packageItem = project.PackageItems.FirstOrDefault(filter.MatchesStreamName);
			if (packageItem == null)
			{
				throw new InvalidOperationException(string.Format(MessageTable.GetString(13528), filter.name, project.Name));
			}
			if (packageItem.State != PackageItemState.Untouched)
			{
				packageItem.LoadPackage(null);
			}
			Package package = packageItem.Package;
			if (package == null)
			{
				throw new Exception(string.Format(MessageTable.GetString(13664), packageItem.StreamName, project.Name));
			}
			// Project-level connection managers are joined only when the package has no connection
			// of that name, so a package connection wins over a project one with the same name.
			foreach (ConnectionManagerItem connectionManagerItem in project.ConnectionManagerItems)
			{
				ConnectionManager connectionManager = connectionManagerItem.ConnectionManager;
				if (!package.Connections.Contains(connectionManager.Name))
				{
					package.Connections.Join(connectionManager);
				}
			}
			DtsPackage dtsPackage = DtsPackage.FromPackage(package);
			// The wrapper is given a DtsProject built from the same freshly opened project, so
			// each call returns objects independent of earlier calls.
			dtsPackage.Project = DtsProject.FromProject(project);
			return dtsPackage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private DtsPackage LoadProjectPackageById(string id)
		{
			if (projectBytes == null)
			{
				throw new InvalidOperationException(MessageTable.GetString(13444));
			}
			Project project = OpenProject();
			Package package = null;
			// Items are loaded in archive order until one has the requested ID; every item passed
			// before the match is loaded too.
			foreach (PackageItem packageItem in project.PackageItems)
			{
				if (packageItem == null)
				{
					throw new InvalidOperationException(string.Format(MessageTable.GetString(13790), project.Name));
				}
				if (packageItem.State != PackageItemState.Untouched)
				{
					packageItem.LoadPackage(null);
				}
				Package itemPackage = packageItem.Package;
				if (itemPackage == null)
				{
					throw new Exception(string.Format(MessageTable.GetString(13664), packageItem.StreamName, project.Name));
				}
				if (itemPackage.ID == id)
				{
					package = itemPackage;
					break;
				}
			}
			if (package == null)
			{
				// Reached when no item in the archive has this ID.
				throw new Exception(string.Format(MessageTable.GetString(13914), id, project.Name));
			}
			foreach (ConnectionManagerItem connectionManagerItem in project.ConnectionManagerItems)
			{
				ConnectionManager connectionManager = connectionManagerItem.ConnectionManager;
				if (!package.Connections.Contains(connectionManager.Name))
				{
					package.Connections.Join(connectionManager);
				}
			}
			DtsPackage dtsPackage = DtsPackage.FromPackage(package);
			dtsPackage.Project = DtsProject.FromProject(project);
			return dtsPackage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Project OpenProject()
		{
			// A new MemoryStream over the stored bytes, so the project can be reopened any number
			// of times.
			Stream stream = new MemoryStream(projectBytes);
			Project project = Project.OpenProject(stream);
			foreach (ConnectionManagerItem connectionManagerItem in project.ConnectionManagerItems)
			{
				ConnectionManager connectionManager = connectionManagerItem.ConnectionManager;
				string name = connectionManager.Name;
			}
			return project;
		}

		/// <summary>
		/// With no stream name every package item is loaded; with one, only items of that exact
		/// stream name are. Each package is saved to XML and parsed into an XDocument, so both
		/// kinds expose XDocuments to GetDocuments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadProjectPackages(string streamName)
		{
			if (projectBytes == null)
			{
				throw new InvalidOperationException(MessageTable.GetString(13444));
			}
			Project project = OpenProject();
			bool streamNameGiven = !string.IsNullOrEmpty(streamName);
			bool anyItemMatched = false;
			foreach (PackageItem packageItem in project.PackageItems)
			{
				if (!streamNameGiven || packageItem.StreamName == streamName)
				{
					anyItemMatched = true;
					if (packageItem == null)
					{
						throw new InvalidOperationException(string.Format(MessageTable.GetString(13790), project.Name));
					}
					if (packageItem.State != PackageItemState.Untouched)
					{
						packageItem.LoadPackage(null);
					}
					Package package = packageItem.Package;
					if (package == null)
					{
						throw new Exception(string.Format(MessageTable.GetString(13664), packageItem.StreamName, project.Name));
					}
					string packageXml;
					package.SaveToXML(out packageXml, null);
					XDocument xDocument = XDocument.Parse(packageXml);
					// Keyed by stream name, which LoadPackageByFileName later passes to
					// LoadProjectPackageByStreamName; a duplicate ID makes the second Add throw
					// ArgumentException.
					packagesByFileName.Add(packageItem.StreamName, xDocument);
					packagesById.Add(package.ID, xDocument);
				}
			}
			// A stream name that matched no item is reported as an ArgumentException naming it.
			if (streamNameGiven && !anyItemMatched)
			{
				throw new ArgumentException(MessageTable.GetString(14048) + streamName + MessageTable.GetString(14098));
			}
		}

		/// <summary>
		/// Holds XDocument values for Folder and Project sources and PackageInfo values for
		/// PackageStore and SqlServer sources, as the casts in the load methods expect.
		/// </summary>
		private readonly Dictionary<string, object> packagesById;

		/// <summary>
		/// Parallel to packagesById but keyed by file name or project stream name, holding the same
		/// value objects.
		/// </summary>
		private readonly Dictionary<string, object> packagesByFileName;

		private byte[] projectBytes;

		/// <summary>
		/// Passed with serverPassword only to DtsPackage.FromSqlServer.
		/// </summary>
		private string serverUserName;

		private string serverPassword;

		/// <summary>
		/// Passed to both the package store and SQL Server loaders.
		/// </summary>
		private string packagePassword;

		private readonly SourceKind sourceKind;

		private int packageCount;

		private string name;

		/// <summary>
		/// Holds the stream name as a field so MatchesStreamName can serve as a predicate for
		/// FirstOrDefault.
		/// </summary>
		[LicenseProvider(typeof(ProductLicenseProvider))]
		private sealed class PackageNameFilter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			static PackageNameFilter()
			{
				LicenseManager.Validate(typeof(PackageNameFilter));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesStreamName(PackageItem pi)
			{
				return pi.StreamName == name;
			}

			public string name;
		}
	}
}
