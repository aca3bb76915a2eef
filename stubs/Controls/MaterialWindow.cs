// Stand-in for MaterialDesignExtensions.Controls.MaterialWindow (the package is not served here): a plain Window.
using System.Windows;

namespace MaterialDesignExtensions.Controls
{
    public class MaterialWindow : Window
    {
    }
}
