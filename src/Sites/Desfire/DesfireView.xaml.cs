/*
 * Code-behind that only loads the XAML-defined DESFire page.
 */
using System.Windows.Controls;

namespace Ixdalin.ReaderConfigTool.Sites.Desfire;

public partial class DesfireView : UserControl
{
    public DesfireView()
    {
        InitializeComponent();
    }
}
