/*
 * Builds a launcher window that lists the apps a License grants, compares each with its copy under
 * the working directory, and lets the user start, install or update it. The constructor loads the
 * layout. ChosePanel_Initial then fills PButtonArea row by row, with BTNY as the shared row
 * cursor: admin buttons come first for the Admin group, then one row per app code fetched from the
 * server's AppInfo.php. A check button starts the background download. The completion handler
 * unzips the package, clears the panel and calls ChosePanel_Initial again, so every rebuild
 * re-reads server data and file versions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ReadData;

namespace ObvaVia
{
    public partial class AppChose : Form
    {
        HttpWebHelper WebHelp = new HttpWebHelper();
        HardwareHelper HwH = new HardwareHelper();
        FileHelper FH = new FileHelper();
        BackgroundWorker BGWDownloadApp = new BackgroundWorker();
        /// <summary>
        /// Must have a non-null AppList before ChosePanel_Initial runs, since AppList_Initial
        /// iterates it.
        /// </summary>
        License lice;
        string ServerURL = "http://www.appserver.example";
        string ApiVer = "/API1/";

        //按钮区初始化
        int BTNX = 12;
        /// <summary>
        /// BTNX/BTNY mark the top-left of the next row, and each row adds yAdd = 42 to BTNY, which
        /// leaves 7 pixels under a 35-pixel button. With admin buttons the first app row sits at y
        /// = 54; without them it sits at y = 12.
        /// </summary>
        int BTNY = 12;
        int yAdd = 42;
        Size BTNSize = new Size(260, 35);
        Size BTNSize2 = new Size(40, 35);

        public AppChose(string ServerURL_in, string ApiType_in, License lice_In)
        {
            InitializeComponent();
            ServerURL = ServerURL_in;
            ApiVer = ApiType_in;
            lice = lice_In;
            ChosePanel_Initial();
        }

        private void ChosePanel_Initial()
        {

            // Resetting the cursor makes a rebuild after PButtonArea.Controls.Clear() start again
            // at the top instead of below the old rows.
            BTNX = 12;
            BTNY = 12;
            //管理员权限按钮
            if (lice.LicGroup == "Admin")
            {
                AdminButton_Build();
            }

            //释放程序区信息配置按钮
            AppList_Initial();

            //释放程序更新事件
            BGWDownloadApp_Initial();
        }

        private void AdminButton_Build()
        {
            Button button2Admin = new Button();
            button2Admin.Name = "程序设置";
            button2Admin.Text = "程序设置";
            button2Admin.TabIndex = 0;
            button2Admin.Size = new System.Drawing.Size(150, 35);
            button2Admin.Location = new Point(BTNX, BTNY);
            button2Admin.UseVisualStyleBackColor = true;
            button2Admin.Click += new EventHandler(SystemAdmin_Click);
            this.PButtonArea.Controls.Add(button2Admin);

            Button button3Pswd = new Button();
            button3Pswd.Name = "修改密码";
            button3Pswd.Text = "修改密码";
            button3Pswd.TabIndex = 0;
            button3Pswd.Size = new System.Drawing.Size(150, 35);
            button3Pswd.Location = new Point(BTNX+160, BTNY);
            button3Pswd.UseVisualStyleBackColor = true;
            button3Pswd.Click += new EventHandler(SystemAdmin_Click);
            this.PButtonArea.Controls.Add(button3Pswd);
            BTNY += yAdd;

        }


        /// <summary>
        /// 程序打开配置按钮
        /// </summary>
        private void AppList_Initial()
        {
            // Each entry costs one server request, and empty entries, such as one left by a
            // trailing ';' in the license string, get no row.
            foreach (string AppCode in lice.AppList)
            {
                if (!string.IsNullOrEmpty(AppCode))
                {
                    string AppInformURL = ServerURL + ApiVer + "AppInfo.php";
                    AppInformation AppInfo = new AppInformation();
                    AppInfo.Initial_Code(AppInformURL, AppCode);
                    AppButton_Build(AppInfo);
                }
            }
        }


        /// <summary>
        /// Adds one row: the launch button, and to its right a small check button whose caption
        /// depends on the installed file. The check button is added even when hidden, so every app
        /// takes two controls and one row.
        /// </summary>
        private void AppButton_Build(AppInformation AppInfo)
        {
            Button AppBTN = new Button();
            AppBTN.Name = AppInfo.AppCode;
            AppBTN.Text = AppInfo.AppName;
            AppBTN.Tag = AppInfo;
            AppBTN.TabIndex = 0;
            AppBTN.Size = this.BTNSize;
            AppBTN.Location = new Point(BTNX, BTNY);
            AppBTN.UseVisualStyleBackColor = true;
            AppBTN.Click += new EventHandler(OpenAppBTN_Click);
            this.PButtonArea.Controls.Add(AppBTN);

            Button CheckBTN = new Button();
            //程序查检按钮
            string AppPath = Directory.GetCurrentDirectory() + "\\" + AppInfo.AppCode + "\\" + AppInfo.ExeName;
            Console.WriteLine("139 :" + AppPath);
            // The executable is expected at <working dir>\AppCode\ExeName; when it is missing the
            // app cannot be launched and the check button offers install.
            if (!File.Exists(AppPath))
            {
                AppBTN.Enabled = false;
                CheckBTN.Text = "安装";
                Console.WriteLine("\n145 :不存在程序 "+AppInfo.AppName);
            }
            else
            {
                string CurrentVersion = FileVersionInfo.GetVersionInfo(AppPath).ProductVersion.ToString();
                if (AppInfo.NewVersion != CurrentVersion)
                {
                    CheckBTN.Text = "更新";
                    Console.WriteLine("\n150: 程序需更新 " + AppInfo.AppName);
                }
                else
                {
                    CheckBTN.Enabled = false;
                    CheckBTN.Visible = false;
                }
            }

            CheckBTN.Name = "Check" + AppInfo.AppCode;
            CheckBTN.Tag = AppInfo;
            CheckBTN.TabIndex = 0;
            CheckBTN.Size = this.BTNSize2;
            // Placed 10 pixels right of the launch button: 12 + 260 + 10 = 282.
            CheckBTN.Location = new Point(AppBTN.Location.X + AppBTN.Size.Width + 10, BTNY);
            CheckBTN.UseVisualStyleBackColor = true;
            CheckBTN.Click += new EventHandler(DownloadApp_BTNClick);
            this.PButtonArea.Controls.Add(CheckBTN);

            BTNY += yAdd;
        }

        private void SystemAdmin_Click(object sender, EventArgs e)
        {
            Button BTN = (Button)sender;
            MessageBox.Show(BTN.Name, "BTN", MessageBoxButtons.OK);
            Form setting = new Setting("", ServerURL, ApiVer, lice);
            setting.Show();
        }

        //打开单个程序按钮事件
        private void OpenAppBTN_Click(object sender, EventArgs e)
        {
            Button BTN = (Button)sender;

            AppInformation AppInfo = BTN.Tag as AppInformation;

            Process pro = new Process();

            SecStrHelper SS = new SecStrHelper();
            // The MAC address and the local long date, joined by a comma, go through SS.DESLite,
            // and the result is passed to the child.
            string HWID= SS.DESLite(true,  HwH.GetMacAddress()+","+DateTime.Now.ToLongDateString());

            pro.StartInfo.FileName = AppInfo.AppCode + "\\" + AppInfo.ExeName;
            // Arguments are joined by single spaces without quoting, in this order: app code, user
            // name, the encoded value, UTC time of day, then the app's Setting. A value containing
            // a space reaches the child as several arguments.
            pro.StartInfo.Arguments = BTN.Name + " " + lice.UserName +" "+ HWID + " " +DateTime.UtcNow.TimeOfDay +" "+AppInfo.Setting;
            pro.Start();
        }

        private void DownloadApp_BTNClick(object sender, EventArgs e)
        {
            Button BTN = (System.Windows.Forms.Button)sender;
            AppInformation AppInfo = BTN.Tag as AppInformation;
            Console.WriteLine("AppInfo AppCode:"+ AppInfo.AppCode);
            Console.WriteLine("AppInfo URL:" + AppInfo.UpdateURL);
            Console.WriteLine("AppInfo NewVersion:" + AppInfo.NewVersion);
            Console.WriteLine("AppInfo PackageName:" + AppInfo.PackageName);
            Console.WriteLine("AppInfo URL:" + AppInfo.UpdateURL);
            Console.WriteLine("AppInfo URL:" + AppInfo.UpdateURL);
            // paras[0] is the download address, UpdateURL followed directly by PackageName with no
            // separator added; paras[1] is the target file under <working
            // dir>\Update\AppCode\NewVersion\.
            string[] paras = new string[] { AppInfo.UpdateURL + AppInfo.PackageName,
                Directory.GetCurrentDirectory() + "\\Update\\" + AppInfo.AppCode +"\\"+ AppInfo.NewVersion + "\\" + AppInfo.PackageName
            };

            PBUpdate.Value = 0;

            if (AppInfo.AppID != "Error")
            {
                BGWDownloadApp.RunWorkerAsync(paras);

                // Every button in the panel is disabled while the worker runs, so RunWorkerAsync
                // is not called again on a busy worker; the rebuild on completion brings the
                // buttons back.
                foreach (Control Ctl in this.PButtonArea.Controls)
                {
                    if (Ctl.GetType().ToString() == "System.Windows.Forms.Button")
                    {
                        Ctl.Enabled = false;
                    }
                }
            }
            else
            {
                MessageBox.Show("未找到程序更新地址，请联系管理员或手动下载程序包。");
            }
        }

        //后台更新程序功能-初始化
        private void BGWDownloadApp_Initial()
        {
            // Runs on every panel rebuild and reassigns the worker from FH, then attaches both
            // handlers to it.
            BGWDownloadApp = FH.SaveHttpFileWork_Initial();
            BGWDownloadApp.ProgressChanged += new ProgressChangedEventHandler(BGWDownloadApp_ProgressChanged);
            BGWDownloadApp.RunWorkerCompleted += BGWDownloadApp_RunWorkerCompleted;
        }
        //后台更新-显示进度
        private void BGWDownloadApp_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            PBUpdate.Value = e.ProgressPercentage;
        }
        //后台更新-更新程序
        private void BGWDownloadApp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            PBUpdate.Value = PBUpdate.Maximum;
            //下载失败：提示并恢复按钮
            if (e.Error != null)
            {
                MessageBox.Show("程序更新失败!" + "\n" + e.Error.Message);
                // Rebuilding recreates every button in its normal state, undoing the lock set in
                // DownloadApp_BTNClick.
                this.PButtonArea.Controls.Clear();
                ChosePanel_Initial();
                return;
            }

            // The worker's result is taken as the saved file path, and its name without extension
            // becomes the app code, so the package must be named after the code: a result ending
            // in \ABC.zip gives "ABC".
            string AppCode = Path.GetFileNameWithoutExtension(e.Result.ToString());//获取传出文件名称;
            //程序更新完毕后重新获取AppInformation
            string AppInformURL = ServerURL + ApiVer + "AppInfo.php";
            AppInformation AppInfo = new AppInformation();
            AppInfo.Initial_Code(AppInformURL, AppCode);

            // Extracts into <working dir>\AppCode\, the folder AppButton_Build checks; the text
            // FH.UnZipped returns is shown in the success message.
            string Ret = FH.UnZipped(e.Result.ToString(), Directory.GetCurrentDirectory() + "\\" + AppInfo.AppCode + "\\");

            MessageBox.Show(AppInfo.AppName + " 更新成功!" + "\n" + Ret);
            this.PButtonArea.Controls.Clear();
            ChosePanel_Initial();

        }

    }
}
