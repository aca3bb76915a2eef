/*
 * Asks for a password and uses it to decrypt the given file content, with validation driving the
 * attempt. Each time WPF validates the Password column through IDataErrorInfo, ValidatePassword
 * tries the decryption. A success stores the result in PlainJson and enables OK, and a failure
 * disables OK and returns an error message.
 */
using Ixdalin.ReaderConfigTool.Common;
using Ixdalin.ReaderConfigTool.Properties;
using Ixdalin.ReaderConfigTool.Services;
using System;
using System.ComponentModel;
using System.Security.Cryptography;

namespace Ixdalin.ReaderConfigTool.Sites.LoadTemplate;

public class RequestPasswordViewModel : BindableBase, IDataErrorInfo
{
    private readonly IEncryptionService _encryptionService;
    private readonly string _fileContent;
    private bool _okButtonEnabled;

    public string PlainJson { get; private set; }

    public bool OkButtonEnabled
    {
        get => _okButtonEnabled;
        set => SetProperty(ref _okButtonEnabled, value);
    }

    public string Password { get; set; }

    public RequestPasswordViewModel(
        IEncryptionService encryptionService,
        string fileContent)
    {
        _encryptionService = encryptionService ?? throw new ArgumentNullException(nameof(encryptionService));
        _fileContent = fileContent;
    }

    string IDataErrorInfo.Error
    {
        get
        {
            // There is no object-level error; only the Password column is validated.
            return null;
        }
    }

    string IDataErrorInfo.this[string columnName]
    {
        get
        {
            string errorText = null;
            if (nameof(Password) == columnName)
            {
                errorText = ValidatePassword(Password);
            }
            return errorText;
        }
    }

    private string ValidatePassword(string password)
    {
        if (string.IsNullOrEmpty(password))
        {
            return Resources.PasswordRequest;
        }

        // A password under 24 characters skips decryption without an error, so OkButtonEnabled and
        // PlainJson keep whatever the previous attempt set.
        if (password.Length < 24)
        {
            return null;
        }
        // Format and cryptographic failures map to different messages and both disable OK; any
        // other exception propagates out of validation.
        try
        {
            PlainJson = _encryptionService.Decrypt(password, _fileContent);
            OkButtonEnabled = true; 
            return null;
        }
        catch (FormatException)
        {
            OkButtonEnabled = false;
            return Resources.FileLoadFailure;
        }
        catch (CryptographicException)
        {
            OkButtonEnabled = false;
            return Resources.FileEncryptionFailure;
        }
    }
}
