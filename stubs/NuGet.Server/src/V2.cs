// Stand-in for NuGet.Server.V2 (the V2 feed controller base and its route registration), which no
// registry serves: list, find by id, download, push and delete over a package repository, answering
// lists as a plain Atom feed.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Routing;
using System.Xml.Linq;
using NuGet.Server.Core.Infrastructure;

namespace NuGet.Server.V2
{
    public static class NuGetV2WebApiEnabler
    {
        /// <summary>Adds the feed's routes under routeUrlRoot, served by the named controller.</summary>
        public static HttpConfiguration UseNuGetV2WebApiFeed(HttpConfiguration config, string routeName, string routeUrlRoot, string controllerName)
        {
            // NuGet.Server's own feed is an OData service that also answers $metadata, Search()
            // and GetUpdates(), but this stub maps only these seven routes, each bound to one HTTP
            // method.
            Map(config, routeName + "_list", routeUrlRoot + "/Packages()", controllerName, "Packages", HttpMethod.Get);
            Map(config, routeName + "_list_plain", routeUrlRoot + "/Packages", controllerName, "Packages", HttpMethod.Get);
            Map(config, routeName + "_find", routeUrlRoot + "/FindPackagesById()", controllerName, "FindPackagesById", HttpMethod.Get);
            Map(config, routeName + "_download", routeUrlRoot + "/Package/{id}/{version}", controllerName, "Download", HttpMethod.Get);
            Map(config, routeName + "_push", routeUrlRoot + "/api/v2/package", controllerName, "UploadPackage", HttpMethod.Put);
            Map(config, routeName + "_push_root", routeUrlRoot, controllerName, "UploadPackage", HttpMethod.Put);
            Map(config, routeName + "_delete", routeUrlRoot + "/api/v2/package/{id}/{version}", controllerName, "DeletePackage", HttpMethod.Delete);
            return config;
        }

        private static void Map(HttpConfiguration config, string name, string template, string controller, string action, HttpMethod method)
        {
            config.Routes.MapHttpRoute(name, template, new { controller, action }, new { httpMethod = new HttpMethodConstraint(method) });
        }
    }
}

namespace NuGet.Server.V2.Controllers
{
    public abstract class NuGetODataController : ApiController
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace D = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        private static readonly XNamespace M = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";

        private readonly IServerPackageRepository _serverRepository;
        private readonly IPackageAuthenticationService _authenticationService;

        protected NuGetODataController(IServerPackageRepository repository, IPackageAuthenticationService authenticationService)
        {
            _serverRepository = repository;
            _authenticationService = authenticationService;
        }

        /// <summary>
        /// NuGet.Server applies OData query options such as $filter, $top and $skip, but this stub
        /// does not read them and returns every package in one feed.
        /// </summary>
        [HttpGet]
        public HttpResponseMessage Packages()
        {
            if (_serverRepository == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }

            return Feed("Packages", _serverRepository.GetPackages());
        }

        [HttpGet]
        public HttpResponseMessage FindPackagesById(string id)
        {
            if (_serverRepository == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }

            id = (id ?? string.Empty).Trim('\'');
            return Feed("FindPackagesById", _serverRepository.GetPackages().Where(p => string.Equals(p.Id, id, StringComparison.OrdinalIgnoreCase)));
        }

        [HttpGet]
        public HttpResponseMessage Download(string id, string version)
        {
            var package = _serverRepository?.GetPackages().FirstOrDefault(p => string.Equals(p.Id, id, StringComparison.OrdinalIgnoreCase)
                                                                             && string.Equals(p.Version, version, StringComparison.OrdinalIgnoreCase));
            if (package == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }

            var response = Request.CreateResponse(HttpStatusCode.OK);
            response.Content = new ByteArrayContent(File.ReadAllBytes(package.FullPath));
            response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/zip");
            response.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment") { FileName = Path.GetFileName(package.FullPath) };
            return response;
        }

        /// <summary>Push: the body is the .nupkg itself or a multipart form holding it; the key comes in X-NuGet-ApiKey.</summary>
        [HttpPut]
        public async Task<HttpResponseMessage> UploadPackage()
        {
            if (_serverRepository == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }

            var content = Request.Content;
            if (content.IsMimeMultipartContent())
            {
                var parts = await content.ReadAsMultipartAsync();
                content = parts.Contents.FirstOrDefault();
                if (content == null)
                {
                    return Request.CreateResponse(HttpStatusCode.BadRequest);
                }
            }

            var bytes = await content.ReadAsByteArrayAsync();
            var package = ServerPackageRepository.ReadManifest(new MemoryStream(bytes));
            if (package == null)
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest);
            }

            if (!_authenticationService.IsAuthenticated(User, ApiKey(), package.Id))
            {
                return Request.CreateResponse(HttpStatusCode.Forbidden);
            }

            _serverRepository.AddPackage(new MemoryStream(bytes));
            return Request.CreateResponse(HttpStatusCode.Created);
        }

        [HttpDelete]
        public HttpResponseMessage DeletePackage(string id, string version)
        {
            if (_serverRepository == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }

            if (!_authenticationService.IsAuthenticated(User, ApiKey(), id))
            {
                return Request.CreateResponse(HttpStatusCode.Forbidden);
            }

            return Request.CreateResponse(_serverRepository.RemovePackage(id, version) ? HttpStatusCode.NoContent : HttpStatusCode.NotFound);
        }

        private string ApiKey()
        {
            return Request.Headers.TryGetValues("X-NuGet-ApiKey", out var values) ? values.FirstOrDefault() : null;
        }

        private HttpResponseMessage Feed(string title, System.Collections.Generic.IEnumerable<ServerPackage> packages)
        {
            var root = Request.RequestUri.GetLeftPart(UriPartial.Path);
            root = root.Substring(0, root.LastIndexOf('/'));
            // Entries carry only Id, Version and PackageSize, and the feed has no paging link,
            // whereas NuGet.Server's entries hold the full package metadata, such as description
            // and IsLatestVersion.
            var feed = new XElement(Atom + "feed",
                new XAttribute(XNamespace.Xmlns + "d", D), new XAttribute(XNamespace.Xmlns + "m", M),
                new XElement(Atom + "title", title),
                new XElement(Atom + "id", Request.RequestUri.AbsoluteUri),
                packages.Select(p => new XElement(Atom + "entry",
                    new XElement(Atom + "id", $"{root}/Packages(Id='{p.Id}',Version='{p.Version}')"),
                    new XElement(Atom + "title", p.Id),
                    new XElement(Atom + "content", new XAttribute("type", "application/zip"), new XAttribute("src", $"{root}/Package/{p.Id}/{p.Version}")),
                    new XElement(M + "properties",
                        new XElement(D + "Id", p.Id),
                        new XElement(D + "Version", p.Version),
                        new XElement(D + "PackageSize", p.PackageSize)))));
            var response = Request.CreateResponse(HttpStatusCode.OK);
            response.Content = new StringContent(feed.ToString(), System.Text.Encoding.UTF8, "application/atom+xml");
            return response;
        }
    }
}
