/*
 * Defines what a view model for a fan of contact items offers its view: a loading state, bindable
 * items with a selection, a title, reset and service setup, and Prism delegate commands for
 * contact actions.
 */
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using Flare.Framework.Core;

namespace InstantMessageView.ViewModels
{
    public interface IInstantMessageFanViewModel
    {
        //
        // Properties
        //
        bool IsLoading { get; set; }
        ObservableCollection<InstantMessageFanItemViewModel> FanItems { get; set; }
        InstantMessageFanItemViewModel SelectedItem { get; set; }

        string Title { get; set; }

        //
        // Methods
        //
        void Reset();

        //
        // Methods
        //
        void SetService();

        //
        // Commands
        //
        DelegateCommand<string> CallContactCommand { get; set; }
        DelegateCommand<string> VideoCallContactCommand { get; set; }
        DelegateCommand<string> EmailContactCommand { get; set; }
        /// <summary>
        /// This command takes an object parameter, while the other contact commands take a string.
        /// </summary>
        DelegateCommand<object> InstantMessageContactCommand { get; set; }
        DelegateCommand<string> OpenInstantMessageCommand { get; set; }
        DelegateCommand<string> CloseInstantMessageCommand { get; set; }
    }
}
