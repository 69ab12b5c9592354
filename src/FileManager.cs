/*
 * Loads and saves the program's local data: a read pass fills UserInfo from several files under
 * ./Reader/ and from the file names in ./Img/, and a save pass writes the same UserInfo members
 * back. The static constructor makes ./Reader/ first, and each file reader creates its file when
 * it is missing. This matters because every saver writes only to a file that already exists, so
 * FileReader has to run before FileSave. All files are read and written with Encoding.Default.
 * Every reader and saver here except ListFileReader catches and ignores its own exceptions.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ModeClassLibrary
{
    internal class FileManager
    {
        #region 路径
        private const string RecPath = "./Reader/xbRec.data";
        private const string ImgPath = "./Img/";
        private const string frdPath = "./Reader/xbfriend.data";
        private const string txtPath = "./Reader/xbTxt.data";
        private const string listPath = "./Reader/listPath.data";
        #endregion
        /// <summary>
        /// Runs once before the class is first used, so ./Reader/ exists before any reader tries to
        /// create a data file inside it.
        /// </summary>
        static FileManager()
        {
            DirectoryInfo di = new DirectoryInfo("./Reader/");
            if (!di.Exists)
            {
                di.Create();
            }
        }
        /// <summary>
        /// 读取文件数据
        /// </summary>
        internal static void FileReader()
        {
            // XmlManager.InitUserInfo goes first. Each reader after it replaces one UserInfo
            // member, so calling FileReader again reloads those members from disk over any
            // in-memory changes.
            XmlManager.InitUserInfo();
            ImgFileReader();
            RecFileReader();
            FrdFileReader();
            TxtFileReader();
            ListFileReader();
        }
        /// <summary>
        /// 保存文件数据
        /// </summary>
        internal static void FileSave()
        {
            // The saves mirror the reads except for the image list. There is no image saver, and
            // ImgList is rebuilt from the ./Img/ directory on every read.
            XmlManager.SaveXml();
            FrdFileSave();
            RecFileSave();
            TxtFileSave();
            ListFileSave();
        }
        /// <summary>
        /// 读取地址本数据
        /// </summary>
        internal static void ListFileReader()
        {
            FileInfo fi = new FileInfo(listPath);
            // SendList is replaced before any file access, so if reading fails it is an empty list
            // rather than stale data. This method has no try block, so such a failure reaches the
            // caller of FileReader.
            UserInfo.SendList = new List<string>();
            if (!fi.Exists)
            {
                // Create returns an open FileStream. Disposing it at once releases the handle so
                // the StreamReader below can open the new empty file.
                fi.Create().Dispose();
            }
            using (StreamReader sReader = new StreamReader(fi.FullName, Encoding.Default))
            {
                while (!sReader.EndOfStream)
                {
                    // Each line is trimmed and blank lines are skipped, so "  abc  " loads as
                    // "abc".
                    string info = sReader.ReadLine().Trim();
                    if (!string.IsNullOrEmpty(info))
                    {
                        UserInfo.SendList.Add(info);
                    }
                }
            }

        }
        /// <summary>
        /// 读取文本数据
        /// </summary>
        private static void TxtFileReader()
        {
            try
            {
                FileInfo fi = new FileInfo(txtPath);
                if (!fi.Exists)
                {
                    fi.Create().Dispose();
                }
                using (StreamReader sReader = new StreamReader(fi.FullName, Encoding.Default))
                {
                    // The whole file, line breaks included, becomes one string. TxtFileSave writes
                    // it back with Write rather than WriteLine, so no newline is added on a round
                    // trip.
                    UserInfo.SendTxtBox = sReader.ReadToEnd();
                }

            }
            catch
            {

            }
        }
        /// <summary>
        /// 读取图片数据
        /// </summary>
        private static void ImgFileReader()
        {
            try
            {
                // ImgList holds bare file names, not paths, and stays empty when the directory had
                // to be created.
                UserInfo.ImgList = new List<string>();
                DirectoryInfo di = new DirectoryInfo(ImgPath);
                if (di.Exists)
                {
                    FileInfo[] fifs = di.GetFiles();
                    foreach (FileInfo item in fifs)
                    {
                        UserInfo.ImgList.Add(item.Name);
                    }
                }
                else
                {
                    di.Create();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// 读取中转站数据
        /// </summary>
        private static void RecFileReader()
        {
            try
            {
                // Res is replaced with a fresh Resource before reading, so keys from an earlier
                // load are dropped even when the file turns out to be missing.
                UserInfo.Res = new Resource();
                #region 读取

                FileInfo fi = new FileInfo(RecPath);

                if (!fi.Exists)
                {
                    fi.Create().Dispose();
                }
                else
                {
                    #region 读写

                    using (StreamReader sReader = new StreamReader(RecPath, Encoding.Default))
                    {
                        while (!sReader.EndOfStream)
                        {
                            string info = sReader.ReadLine().Trim();
                            if (!string.IsNullOrEmpty(info))
                            {
                                // A line must be key|value with exactly one bar and both sides
                                // non-blank. For example, "[#图片3#]|a.png" loads, while a value
                                // containing a second bar gives three parts and the line is
                                // skipped. The two parts are passed on untrimmed.
                                string[] txt = info.Split('|');
                                if (txt.Length == 2)
                                {
                                    if (txt[0].Trim() != "" && txt[1].Trim() != "")
                                    {
                                        UserInfo.Res.LoadResource(txt[0], txt[1]);
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                }
                #endregion
            }
            catch
            {

            }
        }
        /// <summary>
        /// 读取好友列表
        /// </summary>
        private static void FrdFileReader()
        {
            // Assigned outside the try so that BanSendList is an empty list, not null, even if the
            // file cannot be read.
            UserInfo.BanSendList = new List<string>();
            try
            {
                FileInfo fi = new FileInfo(frdPath);
                if (!fi.Exists)
                {
                    fi.Create().Dispose();
                }
                #region
                using (StreamReader sReader = new StreamReader(fi.FullName, Encoding.Default))
                {
                    while (!sReader.EndOfStream)
                    {
                        // Unlike in ListFileReader, lines are not trimmed here. Only empty lines
                        // are skipped, so a line of spaces is kept.
                        string address = sReader.ReadLine();
                        if (!string.IsNullOrEmpty(address))
                        {
                            UserInfo.BanSendList.Add(address);
                        }
                    }
                }
                #endregion
            }
            catch
            {
            }
        }
        /// <summary>
        /// 保存好友列表
        /// </summary>
        private static void FrdFileSave()
        {
            try
            {
                FileInfo fi = new FileInfo(frdPath);
                // Nothing is written unless the file already exists, which FrdFileReader ensures.
                // Passing false to the writer overwrites the whole file.
                if (fi.Exists)
                {

                    #region 保存

                    using (StreamWriter sw = new StreamWriter(fi.FullName, false, Encoding.Default))
                    {
                        if (UserInfo.BanSendList != null)
                        {
                            foreach (string frd in UserInfo.BanSendList)
                            {
                                sw.WriteLine(frd);
                            }
                        }
                    }

                    #endregion
                }
            }
            catch
            {
            }
        }

        private static void RecFileSave()
        {
            try
            {

                FileInfo fi = new FileInfo(RecPath);
                if (fi.Exists)
                {
                    #region 保存

                    using (StreamWriter sw = new StreamWriter(fi.FullName, false, Encoding.Default))
                    {

                        // Every type's entries go into one file as key|value lines, which is the
                        // format RecFileReader splits on '|'.
                        if (UserInfo.Res.ResourcesDic != null)
                        {
                            foreach (ResType rt in UserInfo.Res.ResourcesDic.Keys)
                            {
                                if (UserInfo.Res.ResourcesDic[rt] != null)
                                {
                                    foreach (string key in UserInfo.Res.ResourcesDic[rt].Keys)
                                    {
                                        sw.WriteLine(string.Format("{0}|{1}", key, UserInfo.Res.ResourcesDic[rt][key]));
                                    }
                                }
                            }
                        }


                    }

                    #endregion
                }
            }
            catch
            {
            }
        }

        private static void TxtFileSave()
        {
            try
            {


                FileInfo fi = new FileInfo(txtPath);
                if (fi.Exists)
                {
                    using (StreamWriter sw = new StreamWriter(fi.FullName, false, Encoding.Default))
                    {
                        // When SendTxtBox is null the file is still emptied, because the writer
                        // has already opened it with append set to false.
                        if (UserInfo.SendTxtBox != null)
                        {
                            sw.Write(UserInfo.SendTxtBox);
                        }

                    }
                }
            }
            catch
            {
            }
        }
        private static void ListFileSave()
        {
            try
            {
                FileInfo fi = new FileInfo(listPath);
                if (fi.Exists)
                {
                    using (StreamWriter sw = new StreamWriter(fi.FullName, false, Encoding.Default))
                    {
                        if (UserInfo.SendList != null)
                        {
                            // Entries are written one per line as they are, and ListFileReader
                            // trims them on the next load.
                            foreach (string send in UserInfo.SendList)
                            {
                                sw.WriteLine(send);
                            }
                        }


                    }

                }

            }
            catch
            {
            }
        }
    }
}
