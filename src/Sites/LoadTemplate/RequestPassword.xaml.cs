/*
 * Code-behind that only loads the XAML-defined password prompt.
 */
using System.Windows.Controls;

namespace Ixdalin.ReaderConfigTool.Sites.LoadTemplate;

public partial class RequestPassword : UserControl
{
    public RequestPassword()
    {
        InitializeComponent();
    }
}
