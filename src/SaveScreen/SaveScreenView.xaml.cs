using System.Windows.Controls;

namespace Ixdalin.ReaderConfigTool.Sites.SaveScreen
{
    /// <summary>
    /// Interaction logic for SaveScreenView.xaml
    /// </summary>
    public partial class SaveScreenView : UserControl
    {
        public SaveScreenView()
        {
            // Loads the XAML content; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
