namespace Ixdalin.ReaderConfigTool.Desfire;

/// <summary>
///     Viewmodel of the DESFire step.
/// </summary>
public interface IDesfireViewModel
{
}
