/*
 * Holds the template view model's load commands. Each command picks a file through a filtered
 * open-file dialog, reads it as text through the IO service and applies the content. A custom
 * reader file becomes a selected Reader added to ReaderList. A saved file is decrypted through the
 * password dialog and loaded into AppState. A parameter file sets the custom reader parameter.
 */
using Ixdalin.ReaderConfigTool.Common;
using Ixdalin.ReaderConfigTool.Models;
using Ixdalin.ReaderConfigTool.Models.State;
using Ixdalin.ReaderConfigTool.Properties;
using Ixdalin.ReaderConfigTool.Services;
using MaterialDesignThemes.Wpf;
using CommunityToolkit.Mvvm.Input;
using System.Linq;
using System.Text.Json;
using Microsoft.Win32;
using System.Collections.Generic;

namespace Ixdalin.ReaderConfigTool.Sites.LoadTemplate;

public partial class LoadTemplateViewModel : BindableBase, ILoadTemplateViewModel, INavigationValidator
{
    private void LoadCustomReaderCommand(string? obj)
    {
        var fileName = OpenFileDialogAndReturnName("Custom Config(*.ReaderConfigCustom)| *.ReaderConfigCustom"); 
        // FileName stays empty when the dialog is closed without choosing a file.
        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }
            
        var json = _ioService.ReadFileAsTextFile(fileName);

        LoadCustomReaderFromJson(json);
    }

    internal void LoadCustomReaderFromJson(string json)
    {
        if (json is null)
        {
            return;
        }
        // The file must hold one Reader JSON object, and it is added without checking whether an
        // equal reader is already listed.
        var customReader= JsonSerializer.Deserialize<Reader>(json);
        customReader.IsSelected = true;
        ReaderList.Add(customReader);
    }

    private async void LoadSavedFileCommandAsync(string? obj)
    {
        var fileName = OpenFileDialogAndReturnName("Custom Config(*.ReaderConfigSave)| *.ReaderConfigSave");
        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }

        var encryptedText = _ioService.ReadFileAsTextFile(fileName);
        if (encryptedText is null)
        {
            return;
        }
        // Decryption happens inside the dialog, which gives back plain JSON or null.
        var plainJson = await _dialogService.EnterFilePasswordAsync(encryptedText);

        // Null or empty covers both a result other than "True" and a dialog that produced no
        // plaintext, so state is left unchanged.
        if (string.IsNullOrEmpty(plainJson))
        {
            return;
        }
        AppState.LoadSavedState(plainJson);
        // The selected readers are read back after loading so the view reflects the restored
        // state.
        SelectedReaderList = AppState.SelectedReaders;
        DialogQueue.Enqueue(Resources.LoadSuccessful);
    }

    /// <summary>
    /// Readers not yet in ReaderList are added as selected. For known ones, every equal entry in
    /// the list is flagged selected, using Reader equality.
    /// </summary>
    private void UpdateSelectedReaderList(List<Reader> readers)
    {
        foreach (var reader in readers)
        {
                if (!ReaderList.Contains(reader))
                {
                    reader.IsSelected = true;
                    ReaderList.Add(reader);
                    continue;
                }
                ReaderList.Where(x => x.Equals(reader)).ToList().ForEach(x => x.IsSelected = true);
        }
    }

    private static string OpenFileDialogAndReturnName(string filter= null)
    {
        var fileDialog = new OpenFileDialog();
        if (!string.IsNullOrEmpty(filter))
        {
            fileDialog.Filter = filter; 
        }
        // The dialog's bool? result is ignored; the caller relies on FileName being empty instead.
        fileDialog.ShowDialog();
        return fileDialog.FileName;
    } 

    private void LoadCustomParameterString(string? obj)
    {
        var fileName = OpenFileDialogAndReturnName("Custom Parameter(*.ReaderConfigParameter)| *.ReaderConfigParameter");
        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }

        string? readerParameterString = _ioService.ReadFileAsTextFile(fileName);
        // An empty file is treated like a cancelled choice, and nothing is changed.
        if (string.IsNullOrEmpty(readerParameterString))
        {
            return;
        }

        AppState.CustomReaderParameter = readerParameterString;
        UseOnlyBasicSteps.Execute(true);
        DialogQueue.Enqueue(Resources.LoadSuccessful);
    }
        
}
