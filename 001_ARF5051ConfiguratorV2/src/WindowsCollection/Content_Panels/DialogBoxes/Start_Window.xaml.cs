/*
 * Start-up choice window that records which button closed it as a number. Callers read Out_Result
 * after the window closes: 0 means closed without a choice, 1 means new system, 2 means load
 * system.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;


namespace VallaZa
{
    /// <summary>
    /// Interaction logic for Start_Window.xaml
    /// </summary>
    public partial class Start_Window : Window
    {


        /// <summary>
        /// Stays 0 if the window is closed by any means other than the two buttons.
        /// </summary>
        private int _Out_Result;
        public int Out_Result { get { return _Out_Result; } }




        public Start_Window()
        {
            InitializeComponent();


            _Out_Result = 0;


            Load_System_Button.Click += Handler_Click_On_Button_Treatment;
            New_System_Button.Click += Handler_Click_On_Button_Treatment;
        }



        /// <summary>
        /// Both buttons share this handler and are told apart by Name. An unmatched Name leaves the
        /// result unchanged but still closes the window.
        /// </summary>
        private void Handler_Click_On_Button_Treatment(object sender, RoutedEventArgs Args)
        {
            switch (((Button)sender).Name)
            {
                case "New_System_Button":
                    _Out_Result = 1;
                    break;

                case "Load_System_Button":
                    _Out_Result = 2;
                    break;

            }

            Close();
        }
    }

}
