/*
 * Starts the viewer by choosing one result file, taken from a single command-line argument or from
 * an open-file dialog, then shows a maximized viewer window and loads that file once the window
 * has loaded. The app runs in explicit shutdown mode. It ends when that window closes, or at once
 * if no existing file was chosen. On unhandled exceptions, the viewer model is marked as crashed
 * and disposed before the base handling finishes.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;
using TACLibrary;
using TACLibrary.Config;
using TACResources;
using TACResources.ViewModels;
using TACViewerLibrary;

namespace TACViewer
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : TACApplication
    {
        private TACViewerVM _viewer;
        private string _filePath;

        protected override void OnHandleUnhandleException(Exception ex)
        {
            // An already-opened condition is only reported as a message, and the base handler is
            // skipped; every other exception goes to the base handler.
            if (ex is TACAlreadyOpenedException)
            {
                DialogService.Instance.ShowMessage(ex.Message, "TAC");
            }
            else
            {
                base.OnHandleUnhandleException(ex);
            }
        }

        protected override void OnFinishedHandlingException()
        {
            // Any error from flagging or disposing the viewer is swallowed, so the base completion
            // step below still runs.
            try
            {
                if (_viewer != null)
                {
                    _viewer.Crashed = true;
                    _viewer.Dispose();
                }
            }
            catch 
            {
            }

            base.OnFinishedHandlingException();
        }

        private void window_Closed(object sender, EventArgs e)
        {
            var window = sender as Window;
            if (window != null)
            {
                window.Closed -= window_Closed;
            }

            // Because startup switches to explicit shutdown mode, closing the window alone does
            // not end the process; this call does.
            Current.Shutdown();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Utils.SetNMATHLicenseKey();
            Utils.SetDefaultCultureToEnglishIfNeeded();
            _filePath = null;
            // The dialog appears only when there are no arguments. With two or more arguments no
            // path is set, so startup falls through to shutdown.
            if (e.Args.Length == 0)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.CheckFileExists = true;
                dlg.DefaultExt = ".tacx";
                dlg.Filter = "TAC Analysis Result|*.tacx";
                dlg.InitialDirectory = ConfigService.Instance.AnalysisResultsDirectory;
                dlg.Multiselect = false;
                dlg.ValidateNames = true;
                dlg.Title = "Open TAC Analysis Result File";
                bool? result = dlg.ShowDialog();

                if (result == true && !string.IsNullOrWhiteSpace(dlg.FileName))
                {
                    _filePath = dlg.FileName;
                }
            }

            if ((e.Args.Length == 1) && !string.IsNullOrWhiteSpace(e.Args[0]))
            {
                _filePath = e.Args[0];
            }

            if (!string.IsNullOrWhiteSpace(_filePath) && File.Exists(_filePath))
            {
                // so that when the window is created it won't shut down the application
                Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                _viewer = new TACViewerVM();
                _viewer.Title = Path.GetFileName(_filePath);
                var window = _viewer.CreateNewWindow(true);
                window.WindowState = WindowState.Maximized;
                window.Loaded += window_Loaded;
                window.Closed += window_Closed;
                window.Show();
            }
            else
            {
                Current.Shutdown();
            }
        }

        private void window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_filePath) && _viewer != null)
            {
                // The load is queued at ApplicationIdle priority, so it runs on the UI thread only
                // after the dispatcher's pending higher-priority work, such as layout and
                // rendering of the new window.
                Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _viewer.Load(_filePath);
                }), DispatcherPriority.ApplicationIdle);
            }
        }
    }
}
