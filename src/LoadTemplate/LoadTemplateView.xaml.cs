/*
 * Code-behind for a user control that only loads its XAML-defined content and has no other logic.
 */
using System.Windows.Controls;

namespace Ixdalin.ReaderConfigTool.Sites.LoadTemplate
{
    /// <summary>
    /// Interaction logic for LoadTemplateView.xaml
    /// </summary>
    public partial class LoadTemplateView : UserControl
    {
        public LoadTemplateView()
        {
            InitializeComponent();
        }
    }
}
