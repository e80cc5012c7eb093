using System.ComponentModel;

namespace UiPath.Shared.Activities.Design.ViewModels.Contracts
{
    /// <summary>
    /// A view model: it tells bindings when one of its properties changes.
    /// </summary>
    public interface IBaseViewModel : INotifyPropertyChanged
    {
    }
}
