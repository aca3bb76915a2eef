/*
 * Builds the Autofac container that resolves the main window, the step viewmodels and the
 * services, each viewmodel and service by its interface, so constructors can ask for the interface
 * alone. Apart from AppState, each registration uses the Autofac default of a new instance per
 * resolve.
 */
using Autofac;
using Ixdalin.ReaderConfigTool.Desfire;
using Ixdalin.ReaderConfigTool.MainWindow;
using Ixdalin.ReaderConfigTool.Models.State;
using Ixdalin.ReaderConfigTool.SaveScreen;
using Ixdalin.ReaderConfigTool.Services;
using Ixdalin.ReaderConfigTool.Sites.Desfire;
using Ixdalin.ReaderConfigTool.Sites.LoadTemplate;
using Ixdalin.ReaderConfigTool.Sites.SaveScreen;

namespace Ixdalin.ReaderConfigTool.Infrastructure
{
    /// <summary>
    ///     Builds the DI container of the program.
    /// </summary>
    public static class AutofacRegisterer
    {
        /// <summary>
        ///     Registers the window, the viewmodels, the services and the one state that all steps share.
        /// </summary>
        public static IContainer BuildContainer()
        {
            var builder = new ContainerBuilder();
            // Written as MainWindow.MainWindow because MainWindow is also the name of the imported
            // namespace.
            builder.RegisterType<MainWindow.MainWindow>();
            builder.RegisterType<MainWindowViewModel>().As<IMainWindowViewModel>();
            builder.RegisterType<LoadTemplateViewModel>().As<ILoadTemplateViewModel>();
            builder.RegisterType<DesfireViewModel>().As<IDesfireViewModel>();
            builder.RegisterType<SaveScreenViewModel>().As<ISaveScreenViewModel>();
            builder.RegisterType<IOService>().As<IIOService>();
            builder.RegisterType<DialogService>().As<IDialogService>();
            builder.RegisterType<EncryptionService>().As<IEncryptionService>();
            // SingleInstance gives every consumer one shared AppState. Without it, each resolve
            // would build a fresh, empty state, and changes made through one viewmodel would not
            // show in another.
            builder.RegisterType<AppState>().SingleInstance();
            return builder.Build();
        }
    }
}
