using Ixdalin.ReaderConfigTool.Common;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ixdalin.ReaderConfigTool.Models.State;

/// <summary>
///     The configuration that all steps share.
/// </summary>
public class AppState : BindableBase
{
    private List<Reader> _selectedReaders = new List<Reader>();
    private DesfireOptions _desfireOptions = new DesfireOptions();
    private string _customReaderParameter;
    private ExternState _extern = new ExternState();

    public List<Reader> SelectedReaders { get => _selectedReaders; set => SetProperty(ref _selectedReaders, value); }

    public DesfireOptions DesfireOptions { get => _desfireOptions; set => SetProperty(ref _desfireOptions, value); }

    /// <summary>
    ///     Reader parameters loaded from a file; they take the place of the DESFire options.
    /// </summary>
    public string CustomReaderParameter { get => _customReaderParameter; set => SetProperty(ref _customReaderParameter, value); }

    public ExternState Extern { get => _extern; set => SetProperty(ref _extern, value); }

    /// <summary>
    ///     The DESFire options as hex: app id (6 digits), file number (2 digits), file read key.
    /// </summary>
    [JsonIgnore]
    public string CalculateHexPayload =>
        $"{DesfireOptions.AppId?.PadLeft(6, '0')}{DesfireOptions.FileNr:X2}{DesfireOptions.FileReadKey}".ToUpperInvariant();

    /// <summary>
    ///     Takes the state of a saved file (JSON) into this instance.
    /// </summary>
    public void LoadSavedState(string json)
    {
        var savedState = JsonSerializer.Deserialize<AppState>(json);
        SelectedReaders = savedState.SelectedReaders;
        DesfireOptions = savedState.DesfireOptions;
        CustomReaderParameter = savedState.CustomReaderParameter;
        Extern = savedState.Extern;
    }
}
