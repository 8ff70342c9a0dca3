/*
 * Defines the view model behind InstantMessageWindow, which sets it as its DataContext. Caret
 * position flows both ways: the window passes its text box caret index into paste handling, and
 * the view model raises an event carrying an index that the window applies to its entry field.
 */
using System;
using Flare.InstantMessage.Interfaces;
using System.Collections.ObjectModel;
using InstantMessageView.Model;
using Flare.Framework.Core;
using System.Windows;
using Microsoft.Practices.Prism.Events;

namespace InstantMessageView.ViewModels
{
    public interface IInstantMessageWindowViewModel
    {
        // 
        // Events
        //
        event EventHandler<DataEventArgs<int>> CaretPositionSetting;

        /// <summary>
        /// The window's Paste command handler calls this with the entry text box's current caret
        /// index.
        /// </summary>
        void PasteClipboardText(int userEntryCaretIndex);

        //
        // Proeprties
        //
        IInstantMessageSession InstantMessageSession { get; }
        bool IsUserEntryFocused { get; set; }
        /// <summary>
        /// The window's maximize handler sets this after it maximizes or restores the window.
        /// </summary>
        bool IsWindowMaximized { get; set; }
        bool CanAddParticipant { get; set; }
        bool CanCall { get; set; }
        bool CanAttach { get; set; }
        int MaximumTypeCharactersAllowed { get; }
        string Title { get; set; }
        string SentIM { get; set; }

        ObservableCollection<InstantMessageDetails> InstantMessageDetails { get; set; }

        //
        // Commands
        //
        RelayCommand ClearMessageCommand { get; }
        RelayCommand SendMessageCommand { get; }
        RelayCommand UserEntrySelectionChangedCommand { get; }
        RelayCommand PasteCommand { get; }

        //
        // Commands associate with the extended state of the window.
        //
        RelayCommand AddParticipantCommand { get; }
        RelayCommand CallCommand { get; }
        RelayCommand AttachCommand { get; }
    }
}
