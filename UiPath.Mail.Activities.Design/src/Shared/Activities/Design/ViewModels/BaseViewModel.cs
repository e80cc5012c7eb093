using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
#if WINDOWS
using System.Windows.Threading;
#endif
using UiPath.Shared.Activities.Design.ViewModels.Contracts;


namespace UiPath.Shared.Activities.Design.ViewModels
{
    public abstract class BaseViewModel : IBaseViewModel
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged and returns true only when the default equality comparer finds
        /// the new value different.
        /// </summary>
        protected bool SetIfChanged<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }

#if WINDOWS
        /// <summary>
        /// Runs synchronously. Without a current WPF Application, it uses the dispatcher of the
        /// calling thread.
        /// </summary>
        protected void OnUiThread(Action action)
        {
            (System.Windows.Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher).Invoke(action);
        }
#endif
    }
}
