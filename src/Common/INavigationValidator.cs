namespace Ixdalin.ReaderConfigTool.Common
{
    /// <summary>
    ///     A step that decides whether the user may continue.
    /// </summary>
    public interface INavigationValidator
    {
        /// <summary>
        ///     True when the step's input lets the user continue.
        /// </summary>
        bool Validate();

        /// <summary>
        ///     The message shown when <see cref="Validate" /> fails.
        /// </summary>
        string ValidationMessage { get; }
    }
}
