/*
 * Signs a user in with the user name and password passed as the first two arguments, then opens
 * AppChose. A waiting window stays up while a License signs in against the server's Login.php. On
 * any ErrCode other than "0", MSG is shown and the program ends.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace ObvaVia
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("用法: ObvaVia.exe <UserName> <UserPWD>");
                return;
            }
            string ServerURL = ConfigurationManager.AppSettings["ServerURL"];
            string ApiVer = "/API1/";
            Application.EnableVisualStyles();

            //登录时显示等待窗口
            LauncherUpdate Wait = new LauncherUpdate();
            Wait.Show();
            // Lets the waiting window paint before the blocking sign-in call.
            Application.DoEvents();
            License lice = new License();
            lice.Initial_ByUser(ServerURL + ApiVer + "Login.php", args[0], args[1]);
            Wait.Close();

            if (lice.ErrCode != "0")
            {
                MessageBox.Show(lice.MSG);
                return;
            }
            Application.Run(new AppChose(ServerURL, ApiVer, lice));
        }
    }
}
