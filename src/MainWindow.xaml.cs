/*
 * Main window whose click handler opens a Register window that it owns, without blocking the main
 * window.
 */
using System;
using System.Windows;

namespace ProgramRemoval
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void register_click(object sender, EventArgs e)
        {
            Register reg = new Register();
            // An owned window stays in front of this one and closes when this window closes.
            reg.Owner = this;
            reg.Show();
        }

    }

}
