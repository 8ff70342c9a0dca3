using System;

namespace DalteRix.Modules.WidgetModules.DialogWidget.Templates
{
    /// <summary>
    /// A confirmation opened by the dialog manager, as its callers' actions receive it: the first
    /// commit's view (CommonViews.View.ConfirmationDialog) with action buttons and a cancel button.
    /// </summary>
    public class ConfirmationDialog
    {
        private bool closed;

        internal ConfirmationDialog(CommonViews.View.ConfirmationDialog view)
        {
            View = view;
            view.Closed += (sender, e) => closed = true;
        }

        public CommonViews.View.ConfirmationDialog View { get; private set; }

        public void Close()
        {
            if (!closed)
                View.Close();
        }
    }
}
