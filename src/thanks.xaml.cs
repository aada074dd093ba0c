using System.Windows;

namespace ProgramRemoval
{
    /// <summary>
    /// Interaction logic for thanks.xaml
    /// </summary>
    public partial class thanks : Window
    {
        public thanks()
        {
            InitializeComponent();
        }

    }

}
