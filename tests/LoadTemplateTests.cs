using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ixdalin.ReaderConfigTool.Models;
using Ixdalin.ReaderConfigTool.Models.State;
using Ixdalin.ReaderConfigTool.Properties;
using Ixdalin.ReaderConfigTool.Services;
using Ixdalin.ReaderConfigTool.Sites.LoadTemplate;
using Xunit;

namespace Ixdalin.ReaderConfigTool.Tests
{
    public class LoadTemplateTests
    {
        [Fact]
        public void OnlyThePasswordOfTheSavedFileOpensIt()
        {
            var encryptionService = new EncryptionService();
            const string json = "{\"CustomReaderParameter\":\"0A0B0C\"}";
            const string password = "CorrectHorseBatteryStaple24";
            string savedFile = encryptionService.Encrypt(password, $"{Guid.NewGuid()}+1", json);

            var dialog = new RequestPasswordViewModel(encryptionService, savedFile);
            Assert.Null(PasswordError(dialog, password));
            Assert.Equal(json, dialog.PlainJson);
            Assert.True(dialog.OkButtonEnabled);

            Assert.Equal(Resources.FileEncryptionFailure,
                PasswordError(new RequestPasswordViewModel(encryptionService, savedFile), "WrongHorseBatteryStaple24"));
            Assert.Equal(Resources.FileLoadFailure,
                PasswordError(new RequestPasswordViewModel(encryptionService, "not a saved file"), password));
            Assert.Equal(Resources.PasswordRequest,
                PasswordError(new RequestPasswordViewModel(encryptionService, savedFile), ""));
        }

        [Fact]
        public void ReadersOfALoadedFileAreTickedAlsoWhenNotInTheList()
        {
            var viewModel = new LoadTemplateViewModel(new IOService(), new AppState(),
                new DialogService(new EncryptionService()));
            string standardAceType = viewModel.ReaderList[0].AceType;

            viewModel.SelectedReaderList = new List<Reader>
            {
                new Reader { AceType = standardAceType }, new Reader { AceType = "ReaderOfTheLoadedFile" }
            };

            Assert.Equal(new[] { standardAceType, "ReaderOfTheLoadedFile" },
                viewModel.SelectedReaderList.Select(x => x.AceType));
        }

        private static string PasswordError(RequestPasswordViewModel dialog, string password)
        {
            dialog.Password = password;
            return ((IDataErrorInfo)dialog)[nameof(RequestPasswordViewModel.Password)];
        }
    }
}
