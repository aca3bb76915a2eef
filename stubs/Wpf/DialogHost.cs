// Stand-in for MaterialDesignThemes.Wpf.DialogHost (the package is not served here): shows content as a modal dialog
// over the main window; CloseDialogCommand closes it, and Show completes with that command's parameter
// (null when the dialog is closed otherwise).
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace MaterialDesignThemes.Wpf
{
    public static class DialogHost
    {
        public static readonly RoutedCommand CloseDialogCommand = new RoutedCommand();

        public static Task<object> Show(object content)
        {
            object result = null;
            var dialog = new Window
            {
                Content = content,
                Owner = Application.Current.MainWindow,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            dialog.CommandBindings.Add(new CommandBinding(CloseDialogCommand, (sender, e) =>
            {
                result = e.Parameter;
                dialog.Close();
            }));
            dialog.ShowDialog();
            return Task.FromResult(result);
        }
    }
}
