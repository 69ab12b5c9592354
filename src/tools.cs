/*
 * Renders lines of text onto an image and returns the result as BMP data in a MemoryStream.
 * AddTextToImg first estimates the text block's size from the font size and each line's byte count
 * under Encoding.Default. It then either copies the background at its own size or, when the text
 * does not fit, tiles the background over a bitmap sized to the text. Characters are drawn one at
 * a time, and the graphics, brush, bitmap and background are disposed before the stream is handed
 * to the caller.
 */
using System.Drawing;

namespace ModeClassLibrary
{
    public class Tools
    {

        /// <summary>
        /// 在图上添加文字
        /// </summary>
        public static System.IO.MemoryStream AddTextToImg(string[] list,string fileName, Font myfont, Color fontcolor)
        {

            Image backgroudImg = null;
            #region 数据

            // A missing file falls back to the embedded Resource1.white image instead of throwing.
            if (!System.IO.File.Exists(fileName))
            {
                backgroudImg = Resource1.white;
                
            }
            else
            {
                backgroudImg = Image.FromFile(fileName);
            }
            // A fallback font made here is disposed at the end; a caller's font is left to the caller.
            Font defaultFont = null;
            if (myfont ==null)
            {
                myfont = defaultFont = new Font("宋体", 12);
            }
            // A color whose Name is "0", which is how an empty Color such as default(Color)
            // reports itself, becomes black.
            if (fontcolor.Name=="0")
            {
                fontcolor = Color.Black;
            }

            if (list==null || list.Length==0)
            {
                list = new string[] { "请输入文字" };
            }
            float fsize = myfont.Size;                   //字体大小

            float fspace = fsize / 3;                    //字符之间的距离

            float vspace = fsize / 2;               //字符串之间的距离          
          
            float width = 0;                               //显示区域的边界
            // Block height is each line's height plus its gap, minus one trailing gap. Three lines
            // at size 12 give 3 × 18 − 6 = 48.
            float height = list.Length * (fsize + vspace) - vspace;

            //求最长语句像素

            foreach (string s in list)
            {
                float count = System.Text.Encoding.Default.GetByteCount(s);
                // Width estimate for one line: for "ab" at size 12, 2 bytes give (1 + 0.5) × 12 +
                // 2 × 4 = 26 pixels. The widest line sets width.
                float len = ((count / 2) + 0.5f) * fsize + s.Length * fspace;
                width = len > width ? len : width;
            }



            #endregion

            #region 将文字添加到背景图，创建画图对象

            Graphics g = null;
            Bitmap map = null;

            #region 背景图填充
            // The background is used as-is only when it covers both dimensions of the text block;
            // otherwise it is tiled.
            if (backgroudImg.Width >= width && backgroudImg.Height >= height)
            {
                map = new Bitmap(backgroudImg, backgroudImg.Width, backgroudImg.Height);
                g = Graphics.FromImage(map);
            }
            else
            {
                int wt = (int)width;
                int hg = (int)height + 10;
                map = new Bitmap(wt, hg);
                g = Graphics.FromImage(map);

                // The loop bounds go one tile past the edge so the right and bottom edges are
                // covered. A 100-pixel-wide tile under a 250-pixel bitmap is drawn at x = 0, 100,
                // 200 and 300.
                for (int i = 0; i < wt / backgroudImg.Width + 2; i++)
                {
                    for (int j = 0; j < hg / backgroudImg.Height + 1; j++)
                    {
                        g.DrawImage(backgroudImg, backgroudImg.Width * i, backgroudImg.Height * j);
                    }
                }
            }
            #endregion

            Brush brush = new SolidBrush(fontcolor);
            float bottom = 0;
            PointF point = new PointF(0, 0);//每次画新行开始

            foreach (string s in list)
            {
                point.X = 0;
                float sleft = 0;//字符左边距

                foreach (char c in s)
                {
                    int count = System.Text.Encoding.Default.GetByteCount(c.ToString());
                    g.DrawString(c.ToString(), myfont, brush, new PointF(point.X + sleft, point.Y + bottom));
                    // Advance at size 12: a one-byte character moves the pen 6 + 4 = 10 pixels,
                    // and any other character moves it 12 + 4 = 16.
                    if (count == 1) sleft += myfont.Size / 2 + fspace;
                    else
                        sleft += myfont.Size + fspace;
                }
                // Each new line starts at x = 0, one font size plus vspace below the previous
                // line.
                bottom += myfont.Size + vspace;
            }
            #endregion


            #region 输出流
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // Save leaves the stream's position at its end, so a caller must seek back to 0 before
            // reading from it.
            map.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            #endregion

            #region 释放资源
            g.Dispose();

            brush.Dispose();

            if (defaultFont != null)
            {
                defaultFont.Dispose();
            }

            map.Dispose();

            backgroudImg.Dispose();

            #endregion
            return ms;
        }

    }
}
