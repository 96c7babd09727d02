/*
 * Downloads a file over HTTP on a BackgroundWorker and extracts zip packages. The caller runs the
 * worker from SaveHttpFileWork_Initial with RunWorkerAsync(new[] { url, path }). The worker
 * streams the response to that path, reports progress, and sets the path as Result, which UnZipped
 * can then extract into a folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Net;

namespace ReadData
{
    public class FileHelper
    {
        //后台下载：参数 string[] { url, 文件路径 }，结果为文件路径
        public BackgroundWorker SaveHttpFileWork_Initial()
        {
            BackgroundWorker Worker = new BackgroundWorker();
            Worker.WorkerReportsProgress = true;
            Worker.DoWork += SaveHttpFile_DoWork;
            return Worker;
        }

        private void SaveHttpFile_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker Worker = (BackgroundWorker)sender;
            string[] Paras = (string[])e.Argument;
            // The parent folder must exist before FileStream opens the file; FileMode.Create
            // truncates any file already there.
            Directory.CreateDirectory(Path.GetDirectoryName(Paras[1]));
            WebRequest Request = WebRequest.Create(Paras[0]);
            using (WebResponse Response = Request.GetResponse())
            using (Stream Web = Response.GetResponseStream())
            using (FileStream File = new FileStream(Paras[1], FileMode.Create))
            {
                long Total = Response.ContentLength;
                long Done = 0;
                byte[] Buffer = new byte[8192];
                int Read;
                while ((Read = Web.Read(Buffer, 0, Buffer.Length)) > 0)
                {
                    File.Write(Buffer, 0, Read);
                    Done += Read;
                    // ContentLength is -1 when the server sends no length, and then no progress is
                    // reported. Otherwise, 8192 of 100000 bytes reports 819200/100000 = 8, and the
                    // last read reports 100.
                    if (Total > 0)
                    {
                        Worker.ReportProgress((int)(Done * 100 / Total));
                    }
                }
            }
            e.Result = Paras[1];
        }

        //解压到目录，覆盖已有文件，返回解压清单；跳过落在目录之外的条目
        public string UnZipped(string ZipPath, string Folder)
        {
            string Ret = "";
            // Root ends in exactly one separator, so "…\APP\" and "…\APP" give the same root, and
            // a sibling such as "…\APP2\x" does not pass the StartsWith check.
            string Root = Path.GetFullPath(Folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (ZipArchive Zip = ZipFile.OpenRead(ZipPath))
            {
                foreach (ZipArchiveEntry Entry in Zip.Entries)
                {
                    string Target = Path.GetFullPath(Path.Combine(Folder, Entry.FullName));
                    // An entry that resolves outside Root, such as "../out.txt", is skipped
                    // silently and left out of the returned list.
                    if (!Target.StartsWith(Root, StringComparison.Ordinal))
                    {
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(Target));
                    // An entry with an empty Name is a directory, so only its folder is created.
                    if (Entry.Name != "")
                    {
                        Entry.ExtractToFile(Target, true);
                        Ret += Entry.FullName + "\n";
                    }
                }
            }
            // Newline-separated entry names that were extracted, or "" if none were.
            return Ret;
        }
    }
}
