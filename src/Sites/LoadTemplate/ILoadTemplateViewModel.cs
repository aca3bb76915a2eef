using CommunityToolkit.Mvvm.Input;
using MaterialDesignThemes.Wpf;

namespace Ixdalin.ReaderConfigTool.Sites.LoadTemplate
{
    /// <summary>
    ///     Viewmodel of the reader step.
    /// </summary>
    public interface ILoadTemplateViewModel
    {
        /// <summary>
        ///     Drops the DESFire step (true) or brings it back (false).
        /// </summary>
        RelayCommand<bool> UseOnlyBasicSteps { get; set; }

        /// <summary>
        ///     Queue of the messages shown to the user.
        /// </summary>
        SnackbarMessageQueue DialogQueue { get; set; }
    }
}
