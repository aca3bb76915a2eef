using Ixdalin.ReaderConfigTool.Properties;

namespace Ixdalin.ReaderConfigTool.Shared;

/// <summary>
///     The built-in readers the user can pick.
/// </summary>
internal static class StandardReaders
{
    // Placeholder: the product pictures are not part of this repository; each reader shows this blank 1x1 PNG.
    private const string PlaceholderPicture =
        "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg==";

    /// <summary>
    ///     User friendly name, ACE type and picture (base64 PNG) of each standard reader.
    /// </summary>
    internal static readonly (string UserFriendlyName, string AceType, string PictureAsBase64String)[] All =
    {
        ("Desktop reader", "DesktopReader", PlaceholderPicture),
        ("Wall reader", "WallReader", PlaceholderPicture),
        (Resources.ReaderWithKeyboard, "WallReaderKeyboard", PlaceholderPicture)
    };
}
