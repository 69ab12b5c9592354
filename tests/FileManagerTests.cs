/*
 * Runs FileManager against real data files in a fresh temporary folder. One test loads
 * hand-written files, saves changes and loads them back; the other deletes every file and checks
 * that loading recreates them and starts from empty values. Both share the working directory and
 * the static UserInfo state, so they rely on the Disk collection running them one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace ModeClassLibrary.Tests
{
    /// <summary>
    /// FileManager's paths are relative to the working directory, and its static constructor makes
    /// ./Reader once, so the working directory is set once, before FileManager is first used.
    /// </summary>
    public class ScratchFolder
    {
        public ScratchFolder()
        {
            // A new GUID per run keeps files left by earlier runs out of the loaded data.
            string dir = Path.Combine(Path.GetTempPath(), "ModeClassLibrary.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }
    }

    /// <summary>
    /// xUnit builds ScratchFolder once for this collection before its first test and runs the
    /// collection's tests one after another.
    /// </summary>
    [CollectionDefinition("Disk")]
    public class DiskCollection : ICollectionFixture<ScratchFolder>
    {
    }

    [Collection("Disk")]
    public class FileManagerTests
    {
        private static void Write(string path, string text)
        {
            // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET
            // Core; the Chinese lines compare equal after loading only if FileManager decodes with
            // that same encoding.
            File.WriteAllText(path, text, Encoding.Default);
        }

        [Fact]
        public void DataFilesAreLoadedSavedAndLoadedBack()
        {
            // Called first so FileManager's static constructor has made ./Reader before files are
            // written into it.
            FileManager.ListFileReader();
            Directory.CreateDirectory("./Img");
            File.WriteAllBytes("./Img/a.bmp", new byte[] { 1 });
            Write("./Reader/listPath.data", "  13800000001 \n\n13800000002\n");
            Write("./Reader/xbfriend.data", "friend1\nfriend2\n");
            Write("./Reader/xbTxt.data", "第一行\r\n第二行");
            // Of these five lines the assertions below keep only the first and last: a line
            // without a bar, one with two bars and one with a blank value are all dropped. The
            // loaded key number 3 makes the next file key 4.
            Write("./Reader/xbRec.data", "[#文件3#]|c:/a.txt\nno bar line\n[#文字1#]|x|y\n[#图片1#]| \n[#文字2#]|你好\n");

            FileManager.FileReader();
            Assert.Equal(new List<string> { "13800000001", "13800000002" }, UserInfo.SendList);
            Assert.Equal(new List<string> { "friend1", "friend2" }, UserInfo.BanSendList);
            Assert.Equal("第一行\r\n第二行", UserInfo.SendTxtBox);
            Assert.Contains("a.bmp", UserInfo.ImgList);
            Resource res = UserInfo.Res;
            Assert.Equal("c:/a.txt", res.ResourcesDic[res.GetResType(enumRes.RFile)]["[#文件3#]"]);
            Assert.Equal(new[] { "[#文字2#]" }, res.ResourcesDic[res.GetResType(enumRes.RCharacter)].Keys);
            Assert.Empty(res.ResourcesDic[res.GetResType(enumRes.Picture)]);
            Assert.Equal("[#文件4#]", res.CreateOneResource("d:/b.txt", enumRes.RFile));

            UserInfo.SendList.Add("13800000003");
            UserInfo.BanSendList.Remove("friend1");
            UserInfo.SendTxtBox = "新的\n文本";
            UserInfo.SendDelyCount.SendMessageCount = 5;
            UserInfo.SendDelyCount.SendStatu = 1;
            UserInfo.SendDelyCount.SecondNum = 30;
            FileManager.FileSave();

            // Clearing the settings forces the values checked below to come from the saved XML
            // file rather than the object still in memory.
            UserInfo.SendDelyCount = null;
            FileManager.FileReader();
            Assert.Equal(new List<string> { "13800000001", "13800000002", "13800000003" }, UserInfo.SendList);
            Assert.Equal(new List<string> { "friend2" }, UserInfo.BanSendList);
            Assert.Equal("新的\n文本", UserInfo.SendTxtBox);
            Assert.Equal("d:/b.txt", UserInfo.Res.ResourcesDic[UserInfo.Res.GetResType(enumRes.RFile)]["[#文件4#]"]);
            Assert.Equal(5, UserInfo.SendDelyCount.SendMessageCount);
            Assert.Equal(1, UserInfo.SendDelyCount.SendStatu);
            Assert.Equal(30, UserInfo.SendDelyCount.SecondNum);
        }

        [Fact]
        public void MissingFilesAreCreatedAndUnreadableSettingsStartFresh()
        {
            FileManager.ListFileReader();
            foreach (string file in Directory.GetFiles("./Reader"))
            {
                File.Delete(file);
            }
            // Truncated XML makes deserialising fail, so the settings are expected to start fresh.
            Write("./Reader/xbUserInfo.xml", "<MessageSendDelyCount><SendStatu>x");
            UserInfo.SendDelyCount = null;

            FileManager.FileReader();
            Assert.Empty(UserInfo.SendList);
            Assert.Empty(UserInfo.BanSendList);
            Assert.Equal("", UserInfo.SendTxtBox);
            Assert.Equal(0, UserInfo.SendDelyCount.SendStatu);
            foreach (string file in new[] { "listPath.data", "xbfriend.data", "xbTxt.data", "xbRec.data" })
            {
                Assert.True(File.Exists("./Reader/" + file), file);
            }
        }
    }
}
