using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;
using Castle.MicroKernel.Lifestyle;
using Castle.Windsor;

namespace UiPath.Web.Dependency
{
    /// <summary>
    /// Castle Windsor dependency child scope.
    /// </summary>
    internal sealed class WindsorDependencyScope : IDependencyScope
    {
        /// <summary>
        /// <see cref="IWindsorContainer"/> instance.
        /// </summary>
        private readonly IWindsorContainer _container;

        /// <summary>
        /// <see cref="IDisposable"/> instance.
        /// </summary>
        private readonly IDisposable _scope;

        /// <summary>
        /// Creates <see cref="WindsorDependencyScope"/> instance.
        /// </summary>
        /// <param name="container"><see cref="IWindsorContainer"/> instance.</param>
        public WindsorDependencyScope(IWindsorContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            this._container = container;
            // Components with a scoped lifestyle resolved after this belong to this scope until
            // Dispose.
            this._scope = container.BeginScope();
        }

        /// <summary>
        /// Retrieves a service by resolving it from the container.
        /// </summary>
        /// <param name="t">service to resolve</param>
        /// <returns>retrieved service</returns>
        public object GetService(Type t)
        {
            // Resolves from the root container; only scoped lifestyles are tied to this request
            // scope.
            return this._container.Kernel.HasComponent(t) ?
                this._container.Resolve(t) : null;
        }

        /// <summary>
        /// Retrieves a collection of services by resolving it from the container.
        /// </summary>
        /// <param name="t">services to resolve</param>
        /// <returns>retrieved services</returns>
        public IEnumerable<object> GetServices(Type t)
        {
            return this._container.ResolveAll(t).Cast<object>().ToArray();
        }

        /// <summary>
        /// <see cref="IDependencyScope"/> interface implementation in which will be
        /// destroyed created components by request scoped child container.
        /// </summary>
        public void Dispose()
        {
            // Ends the Windsor scope and releases components bound to it; the container stays
            // alive.
            this._scope.Dispose();
        }
    }
}
