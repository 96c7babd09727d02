/*
 * Parses comma-separated server replies into a user license and per-application records, fetched
 * over HTTP with the machine's MAC address as a parameter. License.Initial_ByUser and
 * AppInformation.Initial_Code build the parameters, call HttpGetWeb, and hand the raw reply to the
 * matching Initial parser, which reads fields by position.
 */
using System;
using System.Collections.Generic;

namespace ObvaVia
{
    public class License
    {
        public string ErrCode = "";
        public string MSG = "";
        public string UID = "";
        public string UserName = "";
        public string CompanyName = "";
        public string LicGroup = "";
        public string[] AppList;
        public string LicenseStr = "";
        public bool DemoLice = true;
        public string RegEndTime = "";
        public int LiceNumber = 0;
        /// <summary>
        /// Fields are read by position. A reply cut off before field 5 leaves later members at
        /// their defaults and AppList null, and fields past index 10 are ignored. Fields 6 and 7
        /// have no case of their own: the license string comes from field 7 for the Admin group and
        /// from field 6 otherwise, then is split on ';' into AppList, so "A;B;" gives A, B and an
        /// empty entry.
        /// </summary>
        public void Initial(string LiceWeb)
        {
            string[] Lice = LiceWeb.Split(',');
            for (int i = 0; i < Lice.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        this.ErrCode = Lice[0];
                        break;
                    case 1:
                        this.MSG = Lice[1];
                        break;
                    case 2:
                        this.UID = Lice[2];
                        break;
                    case 3:
                        this.UserName = Lice[3];
                        break;
                    case 4:
                        this.CompanyName = Lice[4];
                        break;
                    case 5:
                        this.LicGroup = Lice[5];
                        if (this.LicGroup == "Admin")
                        {
                            this.LicenseStr = Lice[7];
                            AppList = this.LicenseStr.Split(';');
                        }
                        else
                        {
                            this.LicenseStr = Lice[6];
                            AppList = this.LicenseStr.Split(';');
                        }
                        break;
                    case 8:
                        // Only the exact text "1" marks a demo license; any other value clears
                        // DemoLice.
                        if (Lice[8] == "1")
                        {
                            this.DemoLice = true;
                        }
                        else
                        {
                            this.DemoLice = false;
                        }
                        break;
                    case 9:
                        this.RegEndTime = Lice[9];
                        break;
                    case 10://程序调用脚本次数
                        // A non-numeric field 10 makes int.Parse throw out of Initial.
                        this.LiceNumber = int.Parse(Lice[10]);
                        break;
                }
            }
        }

        /// <summary>
        /// Sends user name, password and MAC address as parameters and passes whatever text comes
        /// back straight to Initial.
        /// </summary>
        public void Initial_ByUser(string url, string username, string userpwd)
        {
            ReadData.HardwareHelper HwH = new ReadData.HardwareHelper();
            ReadData.HttpWebHelper WebHelp = new ReadData.HttpWebHelper();
            Dictionary<string, string> Paras = new Dictionary<string, string>();
            Paras.Add("UserName", username);
            Paras.Add("UserPWD", userpwd);
            Paras.Add("LogMac", HwH.GetMacAddress());
            string result = WebHelp.HttpGetWeb(url, Paras);
            Console.WriteLine("KKK7  " + result);
            this.Initial(result);

        }
    }

    public class AppInformation
    {
        public string AppID = "";
        public string AppCode = "";
        public string AppName = "";
        public string NewVersion = "";
        public string ExeName = "";
        public string PackageName = "";
        public string UpdateURL = "";
        public string Setting = "";

        /// <summary>
        /// Expects at least eight comma-separated fields in the fixed order ID, code, name,
        /// version, executable, package, update address, setting; a comma inside a field shifts
        /// every later one.
        /// </summary>
        public void Initial(string AppWeb)
        {
            string[] AppInfo = AppWeb.Split(',');
            AppID = AppInfo[0];
            AppCode = AppInfo[1];
            AppName = AppInfo[2];
            NewVersion = AppInfo[3];
            ExeName = AppInfo[4];
            PackageName = AppInfo[5];
            UpdateURL = AppInfo[6];
            this.Setting = AppInfo[7];
        }

        public void Initial_Code(string URL, string AppCode)
        {
            ReadData.HardwareHelper HwH = new ReadData.HardwareHelper();
            ReadData.HttpWebHelper WebHelp = new ReadData.HttpWebHelper();
            // An empty code sends no request and leaves every field empty, so AppID is "" rather
            // than "Error".
            if (!string.IsNullOrEmpty(AppCode))
            {
                Dictionary<string, string> Paras = new Dictionary<string, string>();
                Paras.Add("AppCode", AppCode);
                Paras.Add("LogMac", HwH.GetMacAddress());
                string LiceWeb = WebHelp.HttpGetWeb(URL, Paras);
                this.Initial(LiceWeb);
            }
        }
    }
}
