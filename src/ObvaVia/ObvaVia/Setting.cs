/*
 * Lists one row for each app code the License grants. During construction each app's details are
 * fetched from AppInfo.php, one request at a time, and empty codes are skipped.
 */
using System.Windows.Forms;

namespace ObvaVia
{
    public partial class Setting : Form
    {
        public Setting(string SetType, string ServerURL, string ApiVer, License lice)
        {
            InitializeComponent();
            //每个授权程序一行
            foreach (string AppCode in lice.AppList)
            {
                if (!string.IsNullOrEmpty(AppCode))
                {
                    AppInformation AppInfo = new AppInformation();
                    AppInfo.Initial_Code(ServerURL + ApiVer + "AppInfo.php", AppCode);
                    // Values are added in the same order as the columns from InitializeComponent,
                    // AppID through Setting.
                    LVApps.Items.Add(new ListViewItem(new string[] { AppInfo.AppID, AppInfo.AppCode, AppInfo.AppName, AppInfo.NewVersion,
                        AppInfo.ExeName, AppInfo.PackageName, AppInfo.UpdateURL, AppInfo.Setting }));
                }
            }
        }
    }
}
