using System.Windows.Forms;

namespace WiFI精灵
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            // Appends the assembly version to the designer's plain title.
            label1.Text = "WiFi精灵 " + typeof(AboutForm).Assembly.GetName().Version;
        }
    }
}
