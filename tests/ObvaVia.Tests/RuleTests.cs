/*
 * Unit tests, with no server, for License.Initial's parsing of a comma-separated sign-in reply and
 * for UnZipped's overwrite and folder-containment rules.
 */
using System.IO;
using System.IO.Compression;
using ObvaVia;
using ReadData;
using Xunit;

namespace ObvaVia.Tests
{
    public class RuleTests
    {
        [Fact]
        public void LicenseInitial_AdminTakesEighthFieldOthersSeventh()
        {
            License Admin = new License();
            // For an Admin reply the test expects the app list from the eighth field split on ';',
            // DemoLice from the ninth ("0" gives false), and LiceNumber from the eleventh.
            Admin.Initial("0,OK,7,bob,Co,Admin,APP01,APP01;APP02,0,2027-12-31,10");
            Assert.Equal(new[] { "APP01", "APP02" }, Admin.AppList);
            Assert.False(Admin.DemoLice);
            Assert.Equal(10, Admin.LiceNumber);

            License User = new License();
            // A User reply is expected to take its apps from the seventh field, so only APP03. Its
            // ninth field "1" gives DemoLice true, and its tenth is RegEndTime.
            User.Initial("0,OK,8,amy,Co,User,APP03,APP01;APP02,1,2027-12-31,5");
            Assert.Equal(new[] { "APP03" }, User.AppList);
            Assert.True(User.DemoLice);
            Assert.Equal(5, User.LiceNumber);
            Assert.Equal("2027-12-31", User.RegEndTime);
        }

        [Fact]
        public void UnZipped_OverwritesAnInstalledAppAndStaysInItsFolder()
        {
            string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            FileHelper FH = new FileHelper();
            foreach (string Version in new[] { "1", "2" })
            {
                string Zip = Path.Combine(Folder, "APP0" + Version + ".zip");
                using (ZipArchive Archive = ZipFile.Open(Zip, ZipArchiveMode.Create))
                {
                    // "../out.txt" resolves to Folder itself, outside APP, so it must be skipped.
                    foreach (string Name in new[] { "bin/a.txt", "../out.txt" })
                    {
                        using (StreamWriter Writer = new StreamWriter(Archive.CreateEntry(Name).Open()))
                        {
                            Writer.Write(Version);
                        }
                    }
                }
                // The trailing backslash on the target folder exercises the TrimEnd in UnZipped.
                Assert.Contains("a.txt", FH.UnZipped(Zip, Folder + "\\APP\\"));
            }
            Assert.Equal("2", File.ReadAllText(Path.Combine(Folder, "APP", "bin", "a.txt")));
            Assert.False(File.Exists(Path.Combine(Folder, "out.txt")));
        }
    }
}
