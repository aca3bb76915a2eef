using System.Collections.Generic;

namespace Ixdalin.ReaderConfigTool.Models.State;

/// <summary>
///     The part of the configuration that the reader side reads.
/// </summary>
public class ExternState
{
    /// <summary>
    ///     The <see cref="Reader.AceType" /> of each selected reader.
    /// </summary>
    public List<string> SelectedReaders { get; set; } = new List<string>();

    /// <summary>
    ///     The reader parameters as hex string.
    /// </summary>
    public string HexBytes { get; set; }

    public string GUID { get; set; }

    public int FileVersion { get; set; } = 1;

    /// <summary>
    ///     A configuration that was never saved gets a new GUID on save.
    /// </summary>
    public bool NewGuidOnSave => string.IsNullOrEmpty(GUID);

    public void RaiseVersion()
    {
        FileVersion++;
    }
}
