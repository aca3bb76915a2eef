/*
 * Describes a reader by name, type and a Base64 picture, which are serialized to JSON, plus a
 * selection flag used only by the UI. Each read of PictureFromBase64AsImage decodes the string
 * into a new BitmapImage.
 */
using Ixdalin.ReaderConfigTool.Common;
using System;
using System.IO;
using System.Text.Json.Serialization;
using System.Windows.Media.Imaging;

namespace Ixdalin.ReaderConfigTool.Models;

public class Reader : BindableBase, IEquatable<Reader>
{
    [JsonPropertyName("UserFriendlyName")]
    public string UserFriendlyName { get; set; }

    [JsonPropertyName("AceType")]
    public string AceType { get; set; }

    [JsonPropertyName("PictureAsBase64String")]
    public string PictureAsBase64String { get; set; }
    private bool _isSelected;
    /// <summary>
    /// Kept out of JSON; the flag only raises change notifications for binding.
    /// </summary>
    [JsonIgnore]
    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }


    [JsonIgnore]
    public BitmapImage PictureFromBase64AsImage
    {
        get
        {
            // Invalid Base64 throws FormatException and a null picture string throws
            // ArgumentNullException, both surfacing from the getter.
            byte[] binaryData = Convert.FromBase64String(PictureAsBase64String);

            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = new MemoryStream(binaryData);
            bi.EndInit();
            return bi;
        }
    }

    public override string ToString()
    {
        return $"UserFriendlyName={UserFriendlyName}, ACEType={AceType}, PictureUrl={PictureAsBase64String}";
    }

    /// <summary>
    /// Equality looks only at AceType, so two readers with different names or pictures but the same
    /// type count as equal.
    /// </summary>
    public bool Equals(Reader other)
    {
        if (other.AceType == AceType)
        {
            return true;
        }

        return false;
    }
}
