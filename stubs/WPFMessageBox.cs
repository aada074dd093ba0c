// Stand-in for the WPFMessageBox library, which no package registry serves.
// It holds only the member that Register calls and shows the message with WPF's own MessageBox.
using System.Windows;

namespace WPFMessageBox
{
    public static class MessageBox
    {
        // The flag that the callers pass (always false) changes nothing here.
        public static void ShowInformation(string text, string title, bool flag, MessageBoxOptions options)
        {
            System.Windows.MessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, options);
        }
    }

}
