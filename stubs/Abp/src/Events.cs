// Stand-in for ABP's event bus (Abp.Events.Bus), which no registry serves for net48: event data base
// class, handler interface and a bus that calls every handler the container holds for an event type.
using Abp.Events.Bus.Handlers;
using Castle.Windsor;

namespace Abp.Events.Bus
{
    public abstract class EventData
    {
    }

    public interface IEventBus
    {
        void Trigger<TEventData>(TEventData eventData) where TEventData : EventData;
    }

    public class EventBus : IEventBus
    {
        private readonly IWindsorContainer _container;

        public EventBus(IWindsorContainer container)
        {
            _container = container;
        }

        public void Trigger<TEventData>(TEventData eventData) where TEventData : EventData
        {
            foreach (var handler in _container.ResolveAll<IEventHandler<TEventData>>())
            {
                try
                {
                    handler.HandleEvent(eventData);
                }
                finally
                {
                    _container.Release(handler);
                }
            }
        }
    }
}

namespace Abp.Events.Bus.Handlers
{
    public interface IEventHandler<in TEventData>
    {
        void HandleEvent(TEventData eventData);
    }
}
