using System.Windows;
using CYSAREX.ControlLib.Dialogs;
using CYSAREX.ControlLib.Enums;

namespace CYSAREX.ControlLib.Example
{
    public partial class MainWindow : TSWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks the typed question with Yes and No, and shows the clicked button in the title.
        /// </summary>
        private void BtnAsk_Click(object sender, RoutedEventArgs e)
        {
            EnumMessageButton tmpClicked = TSMessageBox.ShowMessageBox(txtQuestion.Text, this,
                EnumMessageButton.Yes | EnumMessageButton.No, EnumMessageImage.Question, "Question");
            Title = "Clicked: " + tmpClicked;
        }
    }
}
