/*
 * Code-behind for a WPF user control: the constructor loads the markup-defined content, and the
 * move, copy and cancel buttons send their clicks here.
 */
using System.Windows;
using System.Windows.Controls;

namespace CommonViews {
    public partial class DropMenu : UserControl {
        public DropMenu() {
            InitializeComponent();
        }

        private void MoveButton_Click(object sender, RoutedEventArgs e) {

        }

        private void CopyButton_Click(object sender, RoutedEventArgs e) {

        }

        private void CancelButton_Click(object sender, RoutedEventArgs e) {

        }
    }
}
