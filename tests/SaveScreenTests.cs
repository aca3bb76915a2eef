using System.ComponentModel;
using Ixdalin.ReaderConfigTool.Models.State;
using Ixdalin.ReaderConfigTool.Properties;
using Ixdalin.ReaderConfigTool.Services;
using Ixdalin.ReaderConfigTool.Sites.SaveScreen;
using Xunit;

namespace Ixdalin.ReaderConfigTool.Tests
{
    public class SaveScreenTests
    {
        [Fact]
        public void SaveNeedsMatchingStrongPasswordsUnlessTheParametersCameFromAFile()
        {
            var appState = new AppState();
            var viewModel = new SaveScreenViewModel(new IOService(), appState, new EncryptionService());

            SetPasswords(viewModel, "StrongEnoughPassword1234", "StrongEnoughPassword1234");
            Assert.Null(Error(viewModel, nameof(viewModel.Password)));
            Assert.True(viewModel.SaveEnabled);

            SetPasswords(viewModel, "StrongEnoughPassword1234", "StrongEnoughPassword12345");
            Assert.Equal(Resources.PasswordDoNotMatch, Error(viewModel, nameof(viewModel.PasswordValidate)));
            Assert.False(viewModel.SaveEnabled);

            SetPasswords(viewModel, "Short1a", "Short1a");
            Assert.Equal(Resources.PasswordToShort, Error(viewModel, nameof(viewModel.Password)));
            Assert.False(viewModel.SaveEnabled);

            SetPasswords(viewModel, "nouppercaseletterinthis24", "nouppercaseletterinthis24");
            Assert.Equal(Resources.PasswordAddUpperCaseLetter, Error(viewModel, nameof(viewModel.Password)));
            Assert.False(viewModel.SaveEnabled);

            appState.CustomReaderParameter = "0A0B0C";
            Assert.True(viewModel.SaveEnabled);
        }

        [Fact]
        public void HexPayloadIsAppIdFileNumberAndKeyInUpperCase()
        {
            var appState = new AppState();
            appState.DesfireOptions.AppId = "a1b2c3";
            appState.DesfireOptions.FileNr = 5;
            appState.DesfireOptions.FileReadKey = "00112233445566778899aabbccddeeff";

            Assert.Equal("A1B2C30500112233445566778899AABBCCDDEEFF", appState.CalculateHexPayload);

            appState.DesfireOptions.AppId = "1a2b";
            Assert.Equal("001A2B0500112233445566778899AABBCCDDEEFF", appState.CalculateHexPayload);
        }

        private static void SetPasswords(SaveScreenViewModel viewModel, string password, string passwordValidate)
        {
            viewModel.Password = password;
            viewModel.PasswordValidate = passwordValidate;
        }

        private static string Error(SaveScreenViewModel viewModel, string property)
        {
            return ((IDataErrorInfo)viewModel)[property];
        }
    }
}
