/*
 * A WPF application base that catches unhandled dispatcher exceptions, shows the exception text in
 * a dialog and then shuts down. Subclasses can override either step.
 */
using System;
using System.Windows;
using TACResources.ViewModels;

namespace TACResources
{
    public class TACApplication : Application
    {
        public TACApplication()
        {
            DispatcherUnhandledException += (sender, e) =>
            {
                // Marking the exception handled stops WPF's default crash, so the exit comes only
                // from OnFinishedHandlingException.
                e.Handled = true;
                OnHandleUnhandleException(e.Exception);
                OnFinishedHandlingException();
            };
        }

        protected virtual void OnHandleUnhandleException(Exception ex)
        {
            DialogService.Instance.ShowMessage(ex.ToString(), "TAC Error");
        }

        protected virtual void OnFinishedHandlingException()
        {
            Shutdown();
        }
    }
}
