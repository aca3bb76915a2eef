/*
 * Backs the DESFire page with the shared AppState and, as a navigation validator, decides whether
 * its DESFire options allow moving on, with ValidationMessage giving the resource text for a
 * failed check.
 */
using Ixdalin.ReaderConfigTool.Common;
using Ixdalin.ReaderConfigTool.Desfire;
using Ixdalin.ReaderConfigTool.Models;
using Ixdalin.ReaderConfigTool.Models.State;
using Ixdalin.ReaderConfigTool.Properties;

namespace Ixdalin.ReaderConfigTool.Sites.Desfire;

public class DesfireViewModel : BindableBase, IDesfireViewModel, INavigationValidator
{
    private AppState _appState;
    public string ValidationMessage => Resources.ValidationMessageDesfire;


    public AppState AppState
    {
        get => _appState;
        set => SetProperty(ref _appState, value);
    }

    public DesfireViewModel(AppState globalState)
    {
        AppState = globalState;
    }

    /// <summary>
    /// Any message from a static validator, or an unset FileNr, fails at once; only then are the
    /// exact field lengths checked.
    /// </summary>
    public bool Validate()
    {
        if (DesfireOptions.ValidateDesfireKey(AppState.DesfireOptions.FileReadKey) != null 
            || DesfireOptions.ValidateFileNr(AppState.DesfireOptions.FileNr) != null)
        {
            return false;
        } 
        if(!AppState.DesfireOptions.FileNr.HasValue
                || DesfireOptions.ValidateAppId(AppState.DesfireOptions.AppId) != null)
        {
            return false;
        }
        return CheckIfAllFieldsAreFilledOutCompletely();
    }

    private bool CheckIfAllFieldsAreFilledOutCompletely()
    {
        // Requires a 32-character read key and a 6-character AppId; a null value fails because
        // null?.Length == 32 evaluates to false.
        return AppState.DesfireOptions.FileReadKey?.Length == 32 && AppState.DesfireOptions.AppId?.Length == 6;
    }

}
