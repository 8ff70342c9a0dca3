/*
 * Exercises the corner notice stack and its items, plus the error dialog's confirm command. A
 * notice leaves TopRightInfoToasts either when ShowInfoToast is set to false or when
 * PerformPostFadeOutAnimation runs. NeedToHideWindow turns true once the list is empty.
 */
using CommonViews.ViewModel;
using Xunit;

namespace DalteRix.Tests.CommonViews
{
    /// <summary>
    /// The stack of corner notices: a notice leaves the stack when it is closed or its fade-out
    /// ends, and the window hides only when the last one has gone.
    /// </summary>
    public class InfoToastTests
    {
        [Fact]
        public void WindowHidesOnlyAfterTheLastNoticeCloses()
        {
            var toasts = new TopRightInfoDialogToastViewModel();
            toasts.ShowInfoDialog("first");
            toasts.ShowInfoDialog("second");
            InfoToastDialogControlViewModel first = toasts.TopRightInfoToasts[0];
            InfoToastDialogControlViewModel second = toasts.TopRightInfoToasts[1];

            // Closing the first notice removes it at once; the second still keeps the window up.
            first.ShowInfoToast = false;
            Assert.Single(toasts.TopRightInfoToasts);
            Assert.False(toasts.NeedToHideWindow);

            // FadeOutNow only starts the fade, and the notice stays listed. The test then calls
            // the post-fade step itself instead of waiting for an animation to end.
            second.FadeOutNow();
            Assert.True(second.IsFadingOut);
            second.PerformPostFadeOutAnimation();
            Assert.Empty(toasts.TopRightInfoToasts);
            Assert.True(toasts.NeedToHideWindow);
        }

        [Fact]
        public void MouseOverStopsTheFadeOutAndKeepsTheNotice()
        {
            var toasts = new TopRightInfoDialogToastViewModel();
            toasts.ShowInfoDialog("kept");
            InfoToastDialogControlViewModel notice = toasts.TopRightInfoToasts[0];

            notice.FadeOutNow();
            // Stopping the timer after a fade has begun cancels the fade, so the notice stays
            // shown and listed.
            notice.StopFadeOutTimer();

            Assert.False(notice.IsFadingOut);
            Assert.True(notice.ShowInfoToast);
            Assert.Single(toasts.TopRightInfoToasts);
        }

        [Fact]
        public void ErrorDialogConfirmRaisesClosing()
        {
            var dialog = new ErrorDialogViewModel { ErrorMessage = "failed", ConfirmButtonText = "OK" };
            int closing = 0;
            dialog.ErrorDialogClosing += (sender, e) => closing++;

            // The command takes no parameter, and one execution raises the closing event exactly
            // once.
            dialog.ConfirmCommand.Execute(null);

            Assert.Equal(1, closing);
        }
    }
}
