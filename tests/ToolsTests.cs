/*
 * Draws text lines into bitmaps through Tools.AddTextToImg and checks the resulting size, the
 * white background left around the text and that some dark ink was drawn, including when the
 * background file, font, colour and text are missing.
 */
using System.Drawing;
using System.IO;
using System.Text;
using Xunit;

namespace ModeClassLibrary.Tests
{
    public class ToolsTests
    {
        private const string NoFile = "no-such-background.png";

        /// <summary>
        /// The canvas that AddTextToImg sizes to the text when the background is too small.
        /// </summary>
        private static Size TextCanvas(string[] list, float fsize)
        {
            // For example, "hello world" at size 14 is (11 / 2 + 0.5) * 14 + 11 * 14 / 3, about
            // 135 pixels wide when each character is one byte, and two lines are 2 * (14 + 7) - 7
            // + 10 = 45 pixels high.
            float fspace = fsize / 3;
            float vspace = fsize / 2;
            float width = 0;
            foreach (string s in list)
            {
                float len = (Encoding.Default.GetByteCount(s) / 2f + 0.5f) * fsize + s.Length * fspace;
                width = len > width ? len : width;
            }
            return new Size((int)width, (int)(list.Length * (fsize + vspace) - vspace) + 10);
        }

        private static Bitmap Draw(string[] list, string fileName, Font font, Color color)
        {
            using (MemoryStream ms = Tools.AddTextToImg(list, fileName, font, color))
            {
                // GDI+ needs a bitmap's stream open for the bitmap's lifetime, so the bytes are
                // copied into a stream that is not disposed here.
                return new Bitmap(new MemoryStream(ms.ToArray()));
            }
        }

        private static bool HasDarkPixel(Bitmap map)
        {
            for (int x = 0; x < map.Width; x++)
            {
                for (int y = 0; y < map.Height; y++)
                {
                    // A brightness below one half counts as drawn text, since the white background
                    // has brightness 1.
                    if (map.GetPixel(x, y).GetBrightness() < 0.5f)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void LinesAreDrawnOnTheBuiltInWhiteBackground()
        {
            string[] lines = { "hello world", "你好，世界" };
            using (Font font = new Font(FontFamily.GenericSansSerif, 14))
            {
                // Drawing twice checks that a second call with the same input gives the same image
                // size and colours.
                for (int call = 0; call < 2; call++)
                {
                    using (Bitmap map = Draw(lines, NoFile, font, Color.Black))
                    {
                        Assert.Equal(TextCanvas(lines, 14), map.Size);
                        Assert.Equal(Color.White.ToArgb(), map.GetPixel(map.Width - 1, map.Height - 1).ToArgb());
                        Assert.True(HasDarkPixel(map));
                    }
                }
            }
        }

        [Fact]
        public void LargeEnoughBackgroundFileKeepsItsSize()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (Bitmap background = new Bitmap(300, 200))
            {
                background.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            using (Font font = new Font(FontFamily.GenericSansSerif, 12))
            using (Bitmap map = Draw(new[] { "short" }, path, font, Color.Red))
            {
                // Being larger than the canvas the single line needs, the 300 by 200 background
                // keeps its own size.
                Assert.Equal(new Size(300, 200), map.Size);
            }
            File.Delete(path);
        }

        [Fact]
        public void MissingFontColorAndTextFallBack()
        {
            using (Bitmap map = Draw(new string[0], NoFile, null, default(Color)))
            {
                Assert.Equal(TextCanvas(new[] { "请输入文字" }, 12), map.Size);
                Assert.True(HasDarkPixel(map));
            }
        }
    }
}
