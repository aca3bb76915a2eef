using System.Threading.Tasks;

namespace Ixdalin.ReaderConfigTool.Services;

public interface IDialogService
{
    /// <summary>
    ///     Asks for the password of an encrypted file; returns its plain text, or null when the user cancels.
    /// </summary>
    Task<string> EnterFilePasswordAsync(string encryptedText);
}
