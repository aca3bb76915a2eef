using Ixdalin.ReaderConfigTool.Properties;
using System;
using System.ComponentModel;
using System.Linq;

namespace Ixdalin.ReaderConfigTool.Models;

/// <summary>
///     The MIFARE DESFire parameters the readers read.
/// </summary>
public class DesfireOptions : IDataErrorInfo
{
    public string AppId { get; set; }

    public int? FileNr { get; set; }

    public string FileReadKey { get; set; }

    /// <summary>
    ///     Null when the app id is valid (or empty), else the message.
    /// </summary>
    public static string ValidateAppId(string appId)
    {
        if (string.IsNullOrEmpty(appId))
        {
            return null;
        }

        if (!appId.All(char.IsAsciiHexDigit))
        {
            return Resources.ValidationDesfireAppIdLetters;
        }

        if (appId.Length > 6)
        {
            return Resources.ValidationDesfireAppIdLength;
        }

        int value = Convert.ToInt32(appId, 16);
        if (value == 0)
        {
            // 000000 addresses the card itself
            return Resources.ValidationDesfireAppIdReserved;
        }

        if (value >= 0xF00000)
        {
            // F00000-FFFFFF: reserved by NXP for the MIFARE Classic mapping
            return Resources.ValidationDesfireAppIdReserverdNXP;
        }

        return null;
    }

    /// <summary>
    ///     Null when the key is valid (or empty), else the message.
    /// </summary>
    public static string ValidateDesfireKey(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }

        if (!key.All(char.IsAsciiHexDigit))
        {
            return Resources.ValidationDesfireKeyWrongChars;
        }

        if (key.Length > 32)
        {
            return Resources.ValidationDesfireKeyToLong;
        }

        return null;
    }

    /// <summary>
    ///     Null when the file number is valid (or empty), else the message: an application holds files 0x00-0x1F.
    /// </summary>
    public static string ValidateFileNr(int? fileNr)
    {
        if (fileNr is < 0 or > 31)
        {
            return Resources.ValidationDesfireFileNr;
        }

        return null;
    }

    /// <inheritdoc />
    string IDataErrorInfo.Error => null;

    /// <inheritdoc />
    string IDataErrorInfo.this[string columnName]
    {
        get
        {
            switch (columnName)
            {
                case nameof(AppId):
                    return ValidateAppId(AppId);
                case nameof(FileNr):
                    return ValidateFileNr(FileNr);
                case nameof(FileReadKey):
                    return ValidateDesfireKey(FileReadKey);
                default:
                    return null;
            }
        }
    }
}
