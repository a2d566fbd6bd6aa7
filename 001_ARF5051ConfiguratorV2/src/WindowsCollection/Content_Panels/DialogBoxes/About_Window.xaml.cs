/*
 * About dialog that shows the running configurator's assembly version and the version of the
 * assembly defining ARF50, and wires a close button and two text boxes that open a web page and a
 * support mail link through the system shell.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CynoMex;

namespace VallaZa
{
    /// <summary>
    /// Interaction logic for About_Window.xaml
    /// </summary>
    public partial class About_Window : Window
    {
        public About_Window()
        {
            InitializeComponent();

            // Let us get the current assembly version and set the version labels.
            this.labelConfiguratorVersion.Content = "Configurator v." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // The version is read from the assembly that defines ARF50, so it reports the library
            // actually loaded rather than the configurator's own version.
            this.labelLibraryVersion.Content = "Library v." + System.Reflection.Assembly.GetAssembly(typeof(ARF50)).GetName().Version;

            // Connect Close button.
            this.Close_Button.Click += Handler_Close;

            // Connect WebSite box.
            this.WebSite_Box.MouseDown += Handler_Web_Connection;

            // Connect Support box.
            this.Support_Box.MouseDown += Handler_Support_Connection;
        }

        private void Handler_Close(object sender, RoutedEventArgs Args)
        {
            Close();
        }

        /// <summary>
        /// This acts only on a left-button press. The foreground is reset to DarkViolet as soon as
        /// the shell launch call returns.
        /// </summary>
        private void Handler_Web_Connection(object sender, MouseEventArgs Args)
        {
            if (Args.LeftButton == MouseButtonState.Pressed)
            {
                this.WebSite_Box.Foreground = Brushes.Red;
                System.Diagnostics.Process.Start("http://www.modem-maker.example");
                this.WebSite_Box.Foreground = Brushes.DarkViolet;
            }
        }

        /// <summary>
        /// Same pattern as the web handler, but it launches a mail link with a preset subject.
        /// </summary>
        private void Handler_Support_Connection(object sender, MouseEventArgs Args)
        {
            if (Args.LeftButton == MouseButtonState.Pressed)
            {
                this.Support_Box.Foreground = Brushes.Red;
                System.Diagnostics.Process.Start("mailto:support@modem-maker.example?subject=[Bug Report]");
                this.Support_Box.Foreground = Brushes.DarkViolet;
            }
        }
    }
}
