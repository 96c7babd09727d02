//Stand-in for the ObvaVia server（ObvaVia 服务器的替身）：真正的服务器在此无法取得。
//Login.php 总是拒绝登录；AppInfo.php 读目录中的 apps.txt；/Packages/ 发送目录中 Packages 下的程序包。
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace AppServer
{
    public static class Program
    {
        //AppServer.exe <前缀，如 http://localhost:8080/> <目录>
        static void Main(string[] args)
        {
            Start(args[0], args[1]);
            Console.WriteLine("AppServer: " + args[0] + " " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(string Prefix, string Folder)
        {
            HttpListener Listener = new HttpListener();
            Listener.Prefixes.Add(Prefix);
            Listener.Start();
            Thread Loop = new Thread(() =>
            {
                while (Listener.IsListening)
                {
                    try
                    {
                        Answer(Listener.GetContext(), Folder);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("AppServer: " + ex.Message);
                    }
                }
            });
            Loop.IsBackground = true;
            Loop.Start();
            return Listener;
        }

        static void Answer(HttpListenerContext Ctx, string Folder)
        {
            string UrlPath = Ctx.Request.Url.AbsolutePath;
            string PackageFile = Path.Combine(Folder, "Packages", Path.GetFileName(UrlPath));
            byte[] Body;
            if (UrlPath.EndsWith("Login.php"))
            {
                //授权检查的替身：一律拒绝
                Body = Encoding.UTF8.GetBytes("1,登录被拒绝：替身服务器不授权");
            }
            else if (UrlPath.EndsWith("AppInfo.php"))
            {
                //AppID,AppCode,AppName,NewVersion,ExeName,PackageName,UpdateURL,Setting
                string AppCode = Ctx.Request.QueryString["AppCode"];
                string Line = "Error," + AppCode + ",,,,,,";
                foreach (string App in File.ReadAllLines(Path.Combine(Folder, "apps.txt")))
                {
                    string[] Fields = App.Split(',');
                    if (Fields.Length == 8 && Fields[1] == AppCode)
                    {
                        Fields[6] = Ctx.Request.Url.GetLeftPart(UriPartial.Authority) + "/Packages/";
                        Line = string.Join(",", Fields);
                    }
                }
                Body = Encoding.UTF8.GetBytes(Line);
            }
            else if (UrlPath.StartsWith("/Packages/") && File.Exists(PackageFile))
            {
                Body = File.ReadAllBytes(PackageFile);
            }
            else
            {
                Ctx.Response.StatusCode = 404;
                Body = new byte[0];
            }
            Ctx.Response.ContentLength64 = Body.Length;
            Ctx.Response.OutputStream.Write(Body, 0, Body.Length);
            Ctx.Response.Close();
        }
    }
}
