/*
 * Shows a short question, or a plain message, in a window whose DialogResult tells the caller
 * which button closed it: true for the confirm button, false for the cancel button. In WPF,
 * DialogResult can be set only when the window was opened with ShowDialog.
 */
namespace VallaZa
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Logique d'interaction pour Confirm_DialogBox.xaml
    /// </summary>
    public partial class Confirm_DialogBox : Window
    {
        public Confirm_DialogBox(string Question_String, bool Question_Box = true, string Confirm_Button_String = "OK", string Cancel_Button_String = "Cancel")
        {
            InitializeComponent();

            if (Question_Box == true)
            {
                Confirmation_Button.Content = Confirm_Button_String;
                Cancel_Button.Content = Cancel_Button_String;
                Ask_Box.Text = Question_String;
            }
            else
            {
                // In message mode the confirm button is hidden and the cancel button carries the
                // confirm label, so closing the box that way always yields false.
                Confirmation_Button.Visibility = Visibility.Hidden ;
                Cancel_Button.Content = Confirm_Button_String;
                Ask_Box.Text = Question_String;
            }

            Confirmation_Button.Click += new RoutedEventHandler(Handler_Confirmation) ;
            Cancel_Button.Click += new RoutedEventHandler(Handler_Cancel);
        }

		void Handler_Confirmation(object sender, RoutedEventArgs Args )
        {
            DialogResult = true ;
            Close() ;
        }

        void Handler_Cancel(object sender, RoutedEventArgs Args)
        {
            DialogResult = false;
            Close();
        }
    }
}
