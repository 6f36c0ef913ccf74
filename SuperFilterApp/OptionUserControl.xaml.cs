/*
 * Option panel whose DocablePane property reads and sets the pane check box.
 */
using System.Windows;
using System.Windows.Controls;

namespace SuperFilterApp
{
    /// <summary>
    /// Interaction logic for OptionUserControl.xaml
    /// </summary>
    public partial class OptionUserControl : UserControl
    {
        public OptionUserControl()
        {
            InitializeComponent();
        }

        public bool DocablePane
        {
            get 
            {
                // An unchecked or indeterminate (null) check box reads as false.
                if (PanecheckBox.IsChecked == true)
                    return true;
                return false; 
            }
            set 
            {
                PanecheckBox.IsChecked = value;
            }
        }
    }
}
