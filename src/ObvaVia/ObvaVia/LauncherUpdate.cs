/*
 * Small window showing only a marquee progress bar, built by the constructor.
 */
using System.Windows.Forms;
using ReadData;

namespace ObvaVia
{
    public partial class LauncherUpdate : Form
    {
        public LauncherUpdate()
        {
            InitializeComponent();
        }
    }
}
