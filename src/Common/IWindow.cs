namespace Ixdalin.ReaderConfigTool.Common
{
    /// <summary>
    ///     Marks a window of the program.
    /// </summary>
    public interface IWindow
    {
    }
}
