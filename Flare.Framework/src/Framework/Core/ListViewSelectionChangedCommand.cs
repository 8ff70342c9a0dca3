/*
 * Adapts an action that takes added and removed items to ICommand, so it can receive
 * SelectionChangedEventArgs as its parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Flare.Framework.Core
{
    public class ListViewSelectionChangedCommand<T> : ICommand
    {
        private readonly Action<IList<T>, IList<T>> action;

        public ListViewSelectionChangedCommand(Action<IList<T>, IList<T>> action)
        {
            this.action = action;
        }

        public void Execute(object parameter)
        {
            // Any other parameter type, including null, is ignored.
            var args = parameter as SelectionChangedEventArgs;
            if (args == null)
                return;

            // Each item is cast to T, so an item of another type throws InvalidCastException.
            // Either list may be empty.
            var itemsAdded = args.AddedItems.Cast<object>().Select(item => (T)item).ToList();
            var itemsRemoved = args.RemovedItems.Cast<object>().Select(item => (T)item).ToList();

            action.Invoke(itemsAdded, itemsRemoved);
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        //
        // Summary:
        //     Event to use when the CanExecute value has changed.
        public event EventHandler CanExecuteChanged = delegate { };
        /// <summary>
        /// The event starts with an empty delegate, so raising it needs no null check.
        /// </summary>
        private void OnCanExecuteChanged()
        {
            CanExecuteChanged(this, EventArgs.Empty);
        }
    }
}
