using System;
using System.Linq;
using System.Web.Http.Dependencies;
using Castle.Windsor;

namespace UiPath.Web.Dependency
{
    /// <summary>
    /// Castle Windsor dependency resolver.
    /// </summary>
    internal sealed class WindsorDependencyResolver : IDependencyResolver
    {
        /// <summary>
        /// <see cref="IWindsorContainer"/> instance.
        /// </summary>
        private readonly IWindsorContainer _container;

        /// <summary>
        /// Creates <see cref="WindsorDependencyResolver"/> instance.
        /// </summary>
        /// <param name="container"><see cref="IWindsorContainer"/> instance.</param>
        public WindsorDependencyResolver(IWindsorContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            this._container = container;
        }

        /// <summary>
        /// Retrieves a service by resolving it from the container.
        /// </summary>
        /// <param name="t">service to resolve</param>
        /// <returns>retrieved service</returns>
        public object GetService(Type t)
        {
            // Web API asks for many framework types; returning null for unregistered types lets it
            // fall back to its defaults instead of failing.
            return this._container.Kernel.HasComponent(t) ?
                this._container.Resolve(t) : null;
        }

        /// <summary>
        /// Retrieves a collection of services by resolving it from the container.
        /// </summary>
        /// <param name="t">services to resolve</param>
        /// <returns>retrieved services</returns>
        public System.Collections.Generic.IEnumerable<object> GetServices(Type t)
        {
            // ResolveAll returns an empty array for an unregistered type, which Web API treats as
            // no services.
            return this._container.ResolveAll(t).Cast<object>().ToArray();
        }

        /// <summary>
        /// Request new <see cref="WindsorDependencyScope"/> instance.
        /// </summary>
        /// <returns>New child scope</returns>
        public IDependencyScope BeginScope()
        {
            // Each request scope opens a Windsor scope on the shared container; there is no child
            // container.
            return new WindsorDependencyScope(this._container);
        }

        /// <summary>
        /// Implementation for interface 
        /// <see cref="IDependencyResolver"/> in which we do not dispose 
        /// container to be long living container.
        /// </summary>
        public void Dispose()
        {
            // WindsorContainer instance lives in memory 
            // till the end of application life.
        }
    }
}
