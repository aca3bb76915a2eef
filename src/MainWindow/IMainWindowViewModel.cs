namespace Ixdalin.ReaderConfigTool.MainWindow
{
    /// <summary>
    ///     Viewmodel of the main window.
    /// </summary>
    public interface IMainWindowViewModel
    {
    }
}
