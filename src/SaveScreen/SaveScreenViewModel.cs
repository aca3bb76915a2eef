/*
 * View model for the save step. It holds the shared AppState, collects a password and its repeat,
 * and writes the state to disk. On the save command it first fills the volatile Extern fields: the
 * hex payload, and either a fresh GUID or a raised version. It then asks for a target file,
 * serializes AppState to indented JSON, encrypts it with the password and a salt built from GUID
 * and version, and hands the result to the IO service. Password rules are reported per property
 * through IDataErrorInfo, and each lookup also refreshes SaveEnabled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Windows;
using System.Windows.Input;
using Ixdalin.ReaderConfigTool.Common;
using Ixdalin.ReaderConfigTool.Models;
using Ixdalin.ReaderConfigTool.Models.State;
using Ixdalin.ReaderConfigTool.Properties;
using Ixdalin.ReaderConfigTool.SaveScreen;
using Ixdalin.ReaderConfigTool.Services;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;

namespace Ixdalin.ReaderConfigTool.Sites.SaveScreen
{
    /// <summary>
    ///     Viewmodel for SaveScreen
    /// </summary>
    public class SaveScreenViewModel : BindableBase, ISaveScreenViewModel, INavigationValidator, IDataErrorInfo
    {
        private AppState _appState;


        private readonly IIOService _ioService;
        private readonly IEncryptionService _encryptionService;

        public AppState AppState
        {
            get => _appState;
            set => SetProperty(ref _appState, value);
        }

        public ICommand SaveFileCommand { get; set; }

        /// <summary>
        ///     Constructor.
        /// </summary>
        public SaveScreenViewModel(IIOService ioService, AppState appConfig, IEncryptionService encryptionService)
        {
            // The string argument passed to the command is not used by SaveFile.
            SaveFileCommand = new RelayCommand<string>(SaveFile);

            AppState = appConfig ?? throw new ArgumentNullException(nameof(appConfig));
            _ioService = ioService ?? throw new ArgumentNullException(nameof(ioService));
            _encryptionService = encryptionService ?? throw new ArgumentNullException(nameof(encryptionService));

            // Starts empty rather than null; SaveEnabled and ValidatePassword treat both the same
            // way.
            Password = "";
        }

        private void SaveFile(string obj)
        {
            // Runs before the dialog, so Extern is updated (GUID replaced or version raised) even
            // when the dialog is cancelled.
            CalculateVolatileExternStateParts();

            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                AddExtension = true,
                DefaultExt = "ReaderConfigSave",
                Filter = "Custom Config(*.ReaderConfigSave)| *.ReaderConfigSave"
            };
            if (saveFileDialog.ShowDialog() == true)
            {
                // Read after the Extern update, so the salt carries the new GUID or raised
                // version; GUID "abc" with FileVersion 3 gives "abc+3".
                string salt = $"{AppState.Extern.GUID}+{AppState.Extern.FileVersion}";
                // JsonFile is evaluated here, after the Extern fields were set, so the encrypted
                // JSON contains them.
                _ioService.SaveToFile(_encryptionService.Encrypt(Password, salt, JsonFile), saveFileDialog.FileName);
            }
        }

        /// <summary>
        ///     Complete filestate as JSON.
        /// </summary>
        public string JsonFile
        {
            get
            {
                JsonSerializerOptions options = new JsonSerializerOptions {WriteIndented = true};
                options.Encoder = JavaScriptEncoder.Create(UnicodeRanges.All);
                return JsonSerializer.Serialize(AppState, options);
            }
        }

        private void CalculateVolatileExternStateParts()
        {
            // A non-empty custom parameter takes the place of the calculated payload as the Extern
            // hex bytes.
            if (string.IsNullOrEmpty(AppState.CustomReaderParameter))
            {
                AppState.Extern.HexBytes = AppState.CalculateHexPayload;
            }
            else
            {
                AppState.Extern.HexBytes = AppState.CustomReaderParameter;
            }

            // Exactly one happens: a new GUID replaces the old one, or the existing GUID is kept
            // and its version raised.
            if (AppState.Extern.NewGuidOnSave)
            {
                AppState.Extern.GUID = Guid.NewGuid().ToString();
            }
            else
            {
                AppState.Extern.RaiseVersion();
            }
        }

        /// <summary>
        ///     The password for this save file.
        /// </summary>
        public string Password { get; set; }

        public string PasswordValidate { get; set; }

        /// <summary>
        ///     Validator: can one save
        /// </summary>
        public bool SaveEnabled
        {
            get
            {
                // With a custom reader parameter, saving is allowed whatever the password fields
                // hold.
                if (!string.IsNullOrEmpty(AppState.CustomReaderParameter))
                {
                    return true;
                }

                if (string.IsNullOrEmpty(Password))
                {
                    return false;
                }

                // Uses the string != operator, an ordinal comparison, so the two entries must
                // match exactly, including case.
                if (Password != PasswordValidate)
                {
                    return false;
                }

                // The remaining rules (length and letter case) come from ValidatePassword, where
                // null means valid.
                return string.IsNullOrEmpty(ValidatePassword(Password));
            }
        }

        #region Validation

        /// <summary>
        ///     Validate the current screen
        /// </summary>
        public bool Validate()
        {
            // Always passes, so this screen never blocks navigation; ValidationMessage is empty to
            // match.
            return true;
        }

        /// <summary>
        ///     Message after failed validation
        /// </summary>
        public string ValidationMessage => "";

        /// <inheritdoc />
        string IDataErrorInfo.Error => null;

        /// <inheritdoc />
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                // Null means no error; any column other than the two password properties yields
                // null.
                string result = null;
                if (nameof(Password) == columnName)
                {
                    result = ValidatePassword(Password);
                }

                if (nameof(PasswordValidate) == columnName)
                {
                    // An empty repeat shows no error and returns before SaveEnabled is notified
                    // below.
                    if (string.IsNullOrEmpty(PasswordValidate))
                    {
                        return null;
                    }

                    if (Password != PasswordValidate)
                    {
                        result = Resources.PasswordDoNotMatch;
                    }
                }

                // Password and PasswordValidate raise no change notifications themselves, so
                // SaveEnabled is refreshed each time the binding engine asks for validation.
                OnPropertyChanged(nameof(SaveEnabled));
                return result;
            }
        }

        /// <summary>
        /// The custom input area appears only when a custom reader parameter is set.
        /// </summary>
        public Visibility CustomInputVisibility
        {
            get
            {
                if (string.IsNullOrEmpty(AppState.CustomReaderParameter))
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Shown only when a Desfire file read key is present.
        /// </summary>
        public Visibility DesfireVisibility
        {
            get
            {
                if (string.IsNullOrEmpty(AppState.DesfireOptions.FileReadKey))
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns null for empty input, so an empty field shows no error; SaveEnabled rejects
        /// empty passwords separately.
        /// </summary>
        private static string ValidatePassword(string password)
        {
            string result = null;
            if (string.IsNullOrEmpty(password))
            {
                return null;
            }

            // The length failure is only stored, so a missing lower- or uppercase letter is
            // reported first: "abc" yields the uppercase message, not the length one.
            if (password.Length < 24)
            {
                result = Resources.PasswordToShort;
            }

            if (!password.Any(char.IsLower))
            {
                return Resources.PasswordAddLowerCaseLetter;
            }

            if (!password.Any(char.IsUpper))
            {
                return Resources.PasswordAddUpperCaseLetter;
            }

            // Null for 24 or more characters with both cases; otherwise the too-short message.
            return result;
        }

        #endregion
    }
}
