/*
 * Opening window that displays the running assembly's version once its XAML controls are loaded.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;


namespace VallaZa
{
    /// <summary>
    /// Logique d'interaction pour Opening_Window.xaml
    /// </summary>
    public partial class Opening_Window : Window
    {
        public Opening_Window()
        {
            InitializeComponent();

            this.labelVersion.Content = "version " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }

    }
}
