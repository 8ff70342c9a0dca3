/*
 * Lets XAML choose a view model by type. Setting the attached ViewModelType on an element resolves
 * that type through ServiceLocator.Current and stores the result in the attached ViewModel
 * property of the same element. Views then bind to ViewModel; nothing here sets the DataContext.
 */
using System;
using System.Windows;

namespace DalteRix.Client.Library.UIInfrastructure
{
    /// <summary>
    /// Attached properties that give a view its view model from XAML: setting ViewModelType
    /// resolves that type through the service locator into ViewModel.
    /// </summary>
    public static class ViewModelBinding
    {
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.RegisterAttached("ViewModel", typeof(object), typeof(ViewModelBinding), new PropertyMetadata(null));

        /// <summary>
        /// Registered with a change callback, unlike ViewModel, which only stores a value.
        /// </summary>
        public static readonly DependencyProperty ViewModelTypeProperty =
            DependencyProperty.RegisterAttached("ViewModelType", typeof(Type), typeof(ViewModelBinding), new PropertyMetadata(null, OnViewModelTypeChanged));

        public static object GetViewModel(DependencyObject element)
        {
            return element.GetValue(ViewModelProperty);
        }

        public static void SetViewModel(DependencyObject element, object value)
        {
            element.SetValue(ViewModelProperty, value);
        }

        public static Type GetViewModelType(DependencyObject element)
        {
            return (Type)element.GetValue(ViewModelTypeProperty);
        }

        public static void SetViewModelType(DependencyObject element, Type value)
        {
            element.SetValue(ViewModelTypeProperty, value);
        }

        /// <summary>
        /// Runs only when the type actually changes, so assigning the same type again resolves
        /// nothing new; clearing it to null sets ViewModel back to null.
        /// </summary>
        private static void OnViewModelTypeChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            Type viewModelType = (Type)e.NewValue;
            SetViewModel(element, viewModelType == null ? null : ServiceLocator.Current.GetInstance(viewModelType));
        }
    }
}
