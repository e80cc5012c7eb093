// Stand-in for NuGet.Server.Core.Infrastructure (package repository and API-key authentication), which
// no registry serves: a repository is a folder of <id>.<version>.nupkg files.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Principal;
using System.Xml.Linq;

namespace NuGet.Server.Core.Infrastructure
{
    /// <summary>
    /// NuGet.Server's own ServerPackage carries the manifest's full metadata, such as description,
    /// authors and dependencies, but this stub keeps only the id, version, file path and size.
    /// </summary>
    public class ServerPackage
    {
        public string Id { get; set; }

        public string Version { get; set; }

        public string FullPath { get; set; }

        public long PackageSize { get; set; }
    }

    public interface IServerPackageRepository
    {
        IEnumerable<ServerPackage> GetPackages();

        /// <summary>Stores a .nupkg and returns what its manifest names; throws InvalidDataException for anything else.</summary>
        ServerPackage AddPackage(Stream packageStream);

        bool RemovePackage(string id, string version);
    }

    public class ServerPackageRepository : IServerPackageRepository
    {
        private readonly string _folder;

        public ServerPackageRepository(string folder)
        {
            _folder = folder;
        }

        public IEnumerable<ServerPackage> GetPackages()
        {
            if (!Directory.Exists(_folder))
            {
                return Enumerable.Empty<ServerPackage>();
            }

            // Versions sort here as plain strings, so 1.10.0 comes before 1.9.0, whereas
            // NuGet.Server orders them as semantic versions.
            return Directory.GetFiles(_folder, "*.nupkg").Select(ReadPackage).Where(p => p != null)
                .OrderBy(p => p.Id, StringComparer.OrdinalIgnoreCase).ThenBy(p => p.Version).ToList();
        }

        public ServerPackage AddPackage(Stream packageStream)
        {
            Directory.CreateDirectory(_folder);
            var temporary = Path.Combine(_folder, Guid.NewGuid().ToString("N") + ".tmp");
            using (var file = File.Create(temporary))
            {
                packageStream.CopyTo(file);
            }

            var package = ReadPackage(temporary);
            if (package == null)
            {
                File.Delete(temporary);
                throw new InvalidDataException("The body is not a package with a manifest.");
            }

            package.PackageSize = new FileInfo(temporary).Length;

            var target = PathOf(package.Id, package.Version);
            File.Delete(target);
            File.Move(temporary, target);
            package.FullPath = target;
            return package;
        }

        public bool RemovePackage(string id, string version)
        {
            // Matching is by text, ignoring case, so a version given as 1.0 misses a package
            // stored as 1.0.0, which NuGet's semantic-version comparison treats as the same.
            var package = GetPackages().FirstOrDefault(p => string.Equals(p.Id, id, StringComparison.OrdinalIgnoreCase)
                                                            && string.Equals(p.Version, version, StringComparison.OrdinalIgnoreCase));
            if (package == null)
            {
                return false;
            }

            File.Delete(package.FullPath);
            return true;
        }

        private string PathOf(string id, string version)
        {
            return Path.Combine(_folder, $"{id}.{version}.nupkg".ToLowerInvariant());
        }

        private static ServerPackage ReadPackage(string path)
        {
            ServerPackage package;
            using (var file = File.OpenRead(path))
            {
                package = ReadManifest(file);
            }

            if (package != null)
            {
                package.FullPath = path;
                package.PackageSize = new FileInfo(path).Length;
            }

            return package;
        }

        /// <summary>Id and version from the manifest of a .nupkg; null when the stream is no such package.</summary>
        public static ServerPackage ReadManifest(Stream packageStream)
        {
            try
            {
                using (var archive = new ZipArchive(packageStream, ZipArchiveMode.Read, true))
                {
                    var manifest = archive.Entries.FirstOrDefault(e => !e.FullName.Contains("/") && e.FullName.EndsWith(".nuspec", StringComparison.OrdinalIgnoreCase));
                    if (manifest == null)
                    {
                        return null;
                    }

                    using (var stream = manifest.Open())
                    {
                        var metadata = XDocument.Load(stream).Descendants().FirstOrDefault(e => e.Name.LocalName == "metadata");
                        var id = metadata?.Elements().FirstOrDefault(e => e.Name.LocalName == "id")?.Value;
                        var version = metadata?.Elements().FirstOrDefault(e => e.Name.LocalName == "version")?.Value;
                        if (string.IsNullOrWhiteSpace(id) || string.IsNullOrWhiteSpace(version))
                        {
                            return null;
                        }

                        return new ServerPackage { Id = id.Trim(), Version = version.Trim() };
                    }
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
        }
    }

    public interface IPackageAuthenticationService
    {
        bool IsAuthenticated(IPrincipal user, string apiKey, string packageId);
    }

    /// <summary>With requireApiKey false every caller may push and delete; otherwise the key must equal the configured one.</summary>
    public class ApiKeyPackageAuthenticationService : IPackageAuthenticationService
    {
        private readonly bool _requireApiKey;
        private readonly string _apiKey;

        public ApiKeyPackageAuthenticationService(bool requireApiKey, string apiKey)
        {
            _requireApiKey = requireApiKey;
            _apiKey = apiKey;
        }

        public bool IsAuthenticated(IPrincipal user, string apiKey, string packageId)
        {
            if (!_requireApiKey)
            {
                return true;
            }

            return !string.IsNullOrEmpty(_apiKey) && string.Equals(apiKey, _apiKey, StringComparison.Ordinal);
        }
    }
}
