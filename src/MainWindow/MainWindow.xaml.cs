/*
 * Top-level window that receives its view model through the constructor and uses it as the data
 * context. It maximizes itself on small primary screens. When the dispatcher starts shutting down,
 * it disposes the view model.
 */
using System;
using System.Windows;
using Ixdalin.ReaderConfigTool.Common;
using MaterialDesignExtensions.Controls;

namespace Ixdalin.ReaderConfigTool.MainWindow
{
    /// <summary>
    ///     The top lvl window.
    /// </summary>
    public partial class MainWindow : MaterialWindow, IWindow
    {
        /// <summary>
        ///     Constructor.
        /// </summary>
        public MainWindow(IMainWindowViewModel vm)
        {
            InitializeComponent();
            DataContext = vm ?? throw new ArgumentNullException(nameof(vm));
            Dispatcher.ShutdownStarted += OnDispatcherShutDownStarted;
            // Either dimension alone is enough: a 1920×800 screen maximizes because its height is
            // below 900.
            if (SystemParameters.PrimaryScreenHeight < 900 ||
                SystemParameters.PrimaryScreenWidth < 1200)
            {
                WindowState = WindowState.Maximized;
            }
        }

        /// <summary>
        /// View models that do not implement IDisposable are left untouched.
        /// </summary>
        private void OnDispatcherShutDownStarted(object sender,
            EventArgs e)
        {
            if (DataContext is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }
}
