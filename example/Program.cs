using System;
using System.Drawing;
using System.IO;

namespace ModeClassLibrary.Example
{
    /// <summary>
    /// Loads the data files in the working directory, adds the command line's lines to the
    /// address book, relays and draws them, and saves everything back.
    /// </summary>
    internal class Program
    {
        private static void Main(string[] args)
        {
            FileManager.FileReader();
            UserInfo.SendList.AddRange(args);
            string key = UserInfo.Res.CreateOneResource(string.Join(" ", args), enumRes.RCharacter);

            string imgFile = "./Img/example.bmp";
            using (MemoryStream ms = Tools.AddTextToImg(args, string.Empty, null, Color.Black))
            {
                File.WriteAllBytes(imgFile, ms.ToArray());
            }
            FileManager.FileSave();

            Console.WriteLine("Address book: " + string.Join(", ", UserInfo.SendList));
            Console.WriteLine("New key: " + key);
            Console.WriteLine("Pictures loaded: " + string.Join(", ", UserInfo.ImgList));
            Console.WriteLine("Image written: " + imgFile + ", " + new FileInfo(imgFile).Length + " bytes");
        }
    }
}
