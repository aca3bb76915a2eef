using System.ComponentModel;
using Ixdalin.ReaderConfigTool.Models;
using Ixdalin.ReaderConfigTool.Models.State;
using Ixdalin.ReaderConfigTool.Properties;
using Ixdalin.ReaderConfigTool.Sites.Desfire;
using Xunit;

namespace Ixdalin.ReaderConfigTool.Tests
{
    public class DesfireTests
    {
        private const string Key = "00112233445566778899AABBCCDDEEFF";

        [Fact]
        public void DesfireStepContinuesOnlyWithCompleteValidParameters()
        {
            var appState = new AppState();
            var viewModel = new DesfireViewModel(appState);
            appState.DesfireOptions.AppId = "A1B2C3";
            appState.DesfireOptions.FileNr = 5;
            appState.DesfireOptions.FileReadKey = Key;
            Assert.True(viewModel.Validate());

            appState.DesfireOptions.FileReadKey = Key.Substring(1);
            Assert.False(viewModel.Validate());

            appState.DesfireOptions.FileReadKey = Key;
            appState.DesfireOptions.FileNr = null;
            Assert.False(viewModel.Validate());
        }

        [Fact]
        public void EachBrokenRuleShowsItsMessage()
        {
            Assert.Equal(Resources.ValidationDesfireAppIdLetters, Error(new DesfireOptions { AppId = "A1B2G3" }, "AppId"));
            Assert.Equal(Resources.ValidationDesfireAppIdLength, Error(new DesfireOptions { AppId = "A1B2C3D" }, "AppId"));
            Assert.Equal(Resources.ValidationDesfireAppIdReserved, Error(new DesfireOptions { AppId = "000000" }, "AppId"));
            Assert.Equal(Resources.ValidationDesfireAppIdReserverdNXP, Error(new DesfireOptions { AppId = "F12345" }, "AppId"));
            Assert.Equal(Resources.ValidationDesfireKeyWrongChars, Error(new DesfireOptions { FileReadKey = "X" + Key }, "FileReadKey"));
            Assert.Equal(Resources.ValidationDesfireKeyToLong, Error(new DesfireOptions { FileReadKey = Key + "0" }, "FileReadKey"));
            Assert.Equal(Resources.ValidationDesfireFileNr, Error(new DesfireOptions { FileNr = 32 }, "FileNr"));

            var empty = new DesfireOptions { AppId = "", FileReadKey = "" };
            Assert.All(new[] { "AppId", "FileNr", "FileReadKey" }, x => Assert.Null(Error(empty, x)));
        }

        private static string Error(DesfireOptions options, string property)
        {
            return ((IDataErrorInfo)options)[property];
        }
    }
}
