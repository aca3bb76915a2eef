/*
 * Builds the Autofac container when the application object is created. On startup it resolves the
 * main window from that container and shows it.
 */
using System.Windows;
using Autofac;
using Ixdalin.ReaderConfigTool.Infrastructure;
using Ixdalin.ReaderConfigTool.MainWindow;

namespace Ixdalin.ReaderConfigTool
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private readonly IContainer _container;

        /// <summary>
        ///     Initialize the DI Container
        /// </summary>
        public App()
        {
            // Built in the constructor so the container exists before OnStartup resolves anything
            // from it.
            _container = AutofacRegisterer.BuildContainer();
        }

        /// <inheritdoc />
        protected override void OnStartup(StartupEventArgs e)
        {
            using (_container.BeginLifetimeScope())
            {
                // The window is resolved from _container itself, not from the scope opened above.
                var mainWindow = _container.Resolve<MainWindow.MainWindow>();
                mainWindow.Show();
            }
        }
    }
}
