/*
 * Shows a MaterialDesign DialogHost password prompt for an encrypted file and returns the
 * plaintext its view model produced. It returns null when the dialog result is not the string
 * "True" or no plaintext was set.
 */
using Ixdalin.ReaderConfigTool.Sites.LoadTemplate;
using MaterialDesignThemes.Wpf;
using System;
using System.Threading.Tasks;

namespace Ixdalin.ReaderConfigTool.Services;

public class DialogService : IDialogService
{
    private readonly IEncryptionService _encryptionService;

    public DialogService(IEncryptionService encryptionService)
    {
        _encryptionService = encryptionService ?? throw new ArgumentNullException(nameof(encryptionService));
    }

    public async Task<string> EnterFilePasswordAsync(string encryptedText)
    {
        if (encryptedText is null)
        {
            throw new ArgumentNullException(nameof(encryptedText));
        }
        var vm = new RequestPasswordViewModel(_encryptionService, encryptedText);

        var view = new RequestPassword { DataContext = vm };

        // DialogHost.Show returns object, so this cast throws if the dialog closes with a
        // non-string value.
        var result = (string)await DialogHost.Show(view);
        if (result != "True")
        {
            return null;
        }
        if (string.IsNullOrEmpty(vm.PlainJson))
        {
            return null;
        }

        return vm.PlainJson;

    }
}
