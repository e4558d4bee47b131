// Stand-in for Prism.Mvvm (Prism.Core / Prism.Forms 6.2): BindableBase, the view-model locator and its
// attached AutowireViewModel property.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Finds a view's view model type (with the resolver the application sets) and creates it (with
    /// the factory the application sets).
    /// </summary>
    public static class ViewModelLocationProvider
    {
        static Func<Type, Type> viewTypeToViewModelType;
        static Func<object, Type, object> viewModelFactory;

        public static void SetDefaultViewTypeToViewModelTypeResolver(Func<Type, Type> resolver)
        {
            viewTypeToViewModelType = resolver;
        }

        public static void SetDefaultViewModelFactory(Func<object, Type, object> factory)
        {
            viewModelFactory = factory;
        }

        /// <summary>
        /// Calls setViewModel with a new view model for the view; does nothing when no view model
        /// type is found for it.
        /// </summary>
        public static void AutoWireViewModelChanged(object view, Action<object, object> setViewModel)
        {
            var viewModelType = viewTypeToViewModelType?.Invoke(view.GetType());
            if (viewModelType == null)
                return;
            setViewModel(view, viewModelFactory(view, viewModelType));
        }
    }

    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool), typeof(ViewModelLocator), false,
                propertyChanged: OnAutowireViewModelChanged);

        public static bool GetAutowireViewModel(BindableObject bindable)
        {
            return (bool)bindable.GetValue(AutowireViewModelProperty);
        }

        public static void SetAutowireViewModel(BindableObject bindable, bool value)
        {
            bindable.SetValue(AutowireViewModelProperty, value);
        }

        static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool)newValue)
                ViewModelLocationProvider.AutoWireViewModelChanged(bindable, (view, viewModel) => ((BindableObject)view).BindingContext = viewModel);
        }
    }
}
