using System.Linq;
using Ixdalin.ReaderConfigTool.MainWindow;
using Ixdalin.ReaderConfigTool.Models.State;
using Ixdalin.ReaderConfigTool.Services;
using Ixdalin.ReaderConfigTool.Sites.Desfire;
using Ixdalin.ReaderConfigTool.Sites.LoadTemplate;
using Ixdalin.ReaderConfigTool.Sites.SaveScreen;
using MaterialDesignExtensions.Model;
using Xunit;

namespace Ixdalin.ReaderConfigTool.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void ReaderStepContinuesOnlyWithATickedReaderAndHandsItToTheState()
        {
            var appState = new AppState();
            var ioService = new IOService();
            var encryptionService = new EncryptionService();
            var loadTemplate = new LoadTemplateViewModel(ioService, appState, new DialogService(encryptionService));
            var mainWindow = new MainWindowViewModel(new SaveScreenViewModel(ioService, appState, encryptionService),
                new DesfireViewModel(appState), loadTemplate);

            IStep readerStep = mainWindow.Steps[0];
            mainWindow.ValidationCommand.Execute(readerStep);
            Assert.True(readerStep.HasValidationErrors);

            var reader = loadTemplate.ReaderList[0];
            reader.IsSelected = true;
            mainWindow.ValidationCommand.Execute(readerStep);
            Assert.False(readerStep.HasValidationErrors);
            Assert.Same(reader, Assert.Single(appState.SelectedReaders));
            Assert.Equal(reader.AceType, Assert.Single(appState.Extern.SelectedReaders));

            loadTemplate.UseOnlyBasicSteps.Execute(true);
            Assert.Equal(new object[] { loadTemplate, mainWindow.SaveScreenViewModel },
                mainWindow.Steps.Select(x => x.Content));
        }
    }
}
