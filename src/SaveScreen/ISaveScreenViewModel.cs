namespace Ixdalin.ReaderConfigTool.SaveScreen
{
    /// <summary>
    ///     Viewmodel of the save step.
    /// </summary>
    public interface ISaveScreenViewModel
    {
    }
}
