// Stand-in for ABP's Abp.Dependency (IocManager over Castle Windsor, registration by the two marker
// interfaces), which no registry serves for net48.
using System.Reflection;
using Castle.MicroKernel.Registration;
using Castle.Windsor;

namespace Abp.Dependency
{
    /// <summary>Classes marked with it are registered as transient by <see cref="IocManager.RegisterAssemblyByConvention"/>.</summary>
    public interface ITransientDependency
    {
    }

    /// <summary>Classes marked with it are registered as singletons by <see cref="IocManager.RegisterAssemblyByConvention"/>.</summary>
    public interface ISingletonDependency
    {
    }

    public class IocManager
    {
        public static IocManager Instance { get; } = new IocManager();

        public IWindsorContainer IocContainer { get; }

        public IocManager()
        {
            IocContainer = new WindsorContainer();
        }

        public T Resolve<T>()
        {
            return IocContainer.Resolve<T>();
        }

        /// <summary>Releases a resolved object; null is ignored.</summary>
        public void Release(object obj)
        {
            if (obj != null)
            {
                IocContainer.Release(obj);
            }
        }

        /// <summary>Registers every class of the assembly that carries a marker interface, as itself and all its interfaces.</summary>
        public void RegisterAssemblyByConvention(Assembly assembly)
        {
            IocContainer.Register(
                Classes.FromAssembly(assembly).IncludeNonPublicTypes().BasedOn<ITransientDependency>()
                    .If(type => !type.IsGenericTypeDefinition).WithService.Self().WithService.AllInterfaces().LifestyleTransient(),
                Classes.FromAssembly(assembly).IncludeNonPublicTypes().BasedOn<ISingletonDependency>()
                    .If(type => !type.IsGenericTypeDefinition).WithService.Self().WithService.AllInterfaces().LifestyleSingleton());
        }
    }
}
