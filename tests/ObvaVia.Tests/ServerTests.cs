using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using ObvaVia;
using ReadData;
using Xunit;

namespace ObvaVia.Tests
{
    //替身服务器与客户端目录：APP02 已安装（1.0.0.0，服务器为 2.0.0.0），APP01 未安装
    public class StandIn : IDisposable
    {
        public string URL;
        public string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        HttpListener Listener;

        public StandIn()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "Packages"));
            File.WriteAllLines(Path.Combine(Folder, "apps.txt"), new[] {
                "1,APP01,App One,1.0.0.0,app.exe,APP01.zip,,S1",
                "2,APP02,App Two,2.0.0.0,app.exe,APP02.zip,,S2",
                "3,APP03,App Three,1.0.0.0,app.exe,APP03.zip,,S3" });
            // Port 0 lets the OS choose a free port. The port is read and then released so that
            // HttpListener can bind it.
            TcpListener Free = new TcpListener(IPAddress.Loopback, 0);
            Free.Start();
            URL = "http://localhost:" + ((IPEndPoint)Free.LocalEndpoint).Port;
            Free.Stop();
            Listener = AppServer.Program.Start(URL + "/", Folder);

            //已安装程序：把参数写入 args.txt
            string Client = Directory.CreateDirectory(Path.Combine(Folder, "Client", "APP02")).Parent.FullName;
            CompilerParameters Paras = new CompilerParameters();
            Paras.GenerateExecutable = true;
            Paras.OutputAssembly = Path.Combine(Client, "APP02", "app.exe");
            CompilerResults Results = new CSharpCodeProvider().CompileAssemblyFromSource(Paras,
                "[assembly: System.Reflection.AssemblyVersion(\"1.0.0.0\")] class P { static void Main(string[] a) { System.IO.File.WriteAllLines(\"args.txt\", a); } }");
            Assert.Empty(Results.Errors);
            // The current directory is process-wide, so every test here shares Client as its base.
            Directory.SetCurrentDirectory(Client);
        }

        public void Dispose()
        {
            // Stopping makes IsListening false, so the accept loop in Start ends after its pending
            // GetContext fails.
            Listener.Stop();
        }
    }

    public class ServerTests : IClassFixture<StandIn>
    {
        StandIn Server;
        License Granted = new License();

        public ServerTests(StandIn Server_In)
        {
            Server = Server_In;
            Granted.Initial("0,OK,7,bob,Co,Admin,APP01,APP01;APP02,0,2027-12-31,10");
        }

        [Fact]
        public void SignIn_IsRefused()
        {
            License lice = new License();
            lice.Initial_ByUser(Server.URL + "/API1/Login.php", "bob", "pwd");
            Assert.NotEqual("0", lice.ErrCode);
            Assert.NotEmpty(lice.MSG);
            Assert.Null(lice.AppList);
        }

        [Fact]
        public void AppInformation_ListedAndUnlisted()
        {
            AppInformation AppInfo = new AppInformation();
            AppInfo.Initial_Code(Server.URL + "/API1/AppInfo.php", "APP01");
            Assert.Equal("App One", AppInfo.AppName);
            Assert.Equal(Server.URL + "/Packages/", AppInfo.UpdateURL);

            AppInformation Unlisted = new AppInformation();
            Unlisted.Initial_Code(Server.URL + "/API1/AppInfo.php", "APP09");
            Assert.Equal("Error", Unlisted.AppID);
        }

        [Fact]
        public void AppChose_ListsAppsOpensTheInstalledOneAndReportsAFailedInstall()
        {
            using (AppChose Form = new AppChose(Server.URL, "/API1/", Granted))
            {
                Form.Show();
                Assert.Single(Form.Controls.Find("程序设置", true));
                Assert.Single(Form.Controls.Find("修改密码", true));
                Assert.False(Form.Controls.Find("APP01", true)[0].Enabled);
                Assert.Equal("安装", Form.Controls.Find("CheckAPP01", true)[0].Text);
                Assert.Equal("更新", Form.Controls.Find("CheckAPP02", true)[0].Text);

                // Removes output from earlier runs so the wait below only sees this launch.
                File.Delete("args.txt");
                ((Button)Form.Controls.Find("APP02", true)[0]).PerformClick();
                // Polls for up to 100 × 100 ms = 10 s until the launched app has written five
                // lines.
                for (int i = 0; i < 100 && !(File.Exists("args.txt") && File.ReadAllLines("args.txt").Length == 5); i++)
                {
                    Thread.Sleep(100);
                }
                string[] Args = File.ReadAllLines("args.txt");
                // Expected arguments: the app code, the user name, a string that decrypts to this
                // machine's MAC address followed by a comma, and, fifth, the app's Setting value
                // from apps.txt.
                Assert.Equal(new[] { "APP02", "bob" }, new[] { Args[0], Args[1] });
                Assert.StartsWith(new HardwareHelper().GetMacAddress() + ",", new SecStrHelper().DESLite(false, Args[2]));
                Assert.Equal("S2", Args[4]);

                //服务器无 APP01 程序包：安装失败要提示，按钮恢复可用
                int Boxes = 0;
                // Every 100 ms, on the UI thread, closes each open form other than AppChose and
                // counts it. The test expects exactly one such form during the failed install.
                System.Windows.Forms.Timer Closer = new System.Windows.Forms.Timer();
                Closer.Interval = 100;
                Closer.Tick += (s, e) => { foreach (Form Box in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToArray()) { Box.Close(); Boxes++; } };
                Closer.Start();
                ((Button)Form.Controls.Find("CheckAPP01", true)[0]).PerformClick();
                // DoEvents pumps messages so the timer and the install's completion can run. The
                // loop waits up to 10 s for the check button to be enabled again.
                for (int i = 0; i < 100 && !Form.Controls.Find("CheckAPP01", true)[0].Enabled; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                Closer.Stop();
                Assert.True(Form.Controls.Find("CheckAPP01", true)[0].Enabled);
                Assert.Equal(1, Boxes);
            }
        }

        [Fact]
        public void Install_DownloadsAndUnzipsThePackage()
        {
            using (ZipArchive Archive = ZipFile.Open(Path.Combine(Server.Folder, "Packages", "APP03.zip"), ZipArchiveMode.Create))
            using (StreamWriter Writer = new StreamWriter(Archive.CreateEntry("app.exe").Open()))
            {
                Writer.Write(new string('x', 100000));
            }
            AppInformation AppInfo = new AppInformation();
            AppInfo.Initial_Code(Server.URL + "/API1/AppInfo.php", "APP03");
            string[] paras = new string[] { AppInfo.UpdateURL + AppInfo.PackageName,
                Directory.GetCurrentDirectory() + "\\Update\\APP03\\1.0.0.0\\APP03.zip" };

            // A plain SynchronizationContext posts the worker's events to the thread pool. A
            // WinForms context left on this thread by a form test would queue them to a message
            // loop this test never pumps.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            FileHelper FH = new FileHelper();
            BackgroundWorker Worker = FH.SaveHttpFileWork_Initial();
            int Percent = 0;
            object Result = null;
            ManualResetEvent Done = new ManualResetEvent(false);
            Worker.ProgressChanged += (s, e) => Percent = Math.Max(Percent, e.ProgressPercentage);
            // On failure the exception becomes Result, so the assertion on Result shows it.
            Worker.RunWorkerCompleted += (s, e) => { Result = e.Error ?? e.Result; Done.Set(); };
            Worker.RunWorkerAsync(paras);
            Assert.True(Done.WaitOne(10000));
            // ProgressChanged posts may still be queued when completion fires, so this pause lets
            // the last one update Percent.
            Thread.Sleep(200);

            Assert.Equal(paras[1], Result);
            Assert.Equal(100, Percent);
            FH.UnZipped((string)Result, Directory.GetCurrentDirectory() + "\\APP03\\");
            Assert.Equal(100000, new FileInfo("APP03/app.exe").Length);
        }

        [Fact]
        public void Setting_ListsTheAdminApps()
        {
            using (Setting Form = new Setting("", Server.URL, "/API1/", Granted))
            {
                ListView LVApps = (ListView)Form.Controls.Find("LVApps", true)[0];
                // One row for each code in Granted's list, in list order. SubItems[2] is the
                // AppName column.
                Assert.Equal(2, LVApps.Items.Count);
                Assert.Equal("App Two", LVApps.Items[1].SubItems[2].Text);
            }
        }
    }
}
