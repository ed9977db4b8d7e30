/*
 * Tests Program.Steamsplit by saving a picture of coloured rectangles into images/ in a fresh temp
 * folder, running the split from that folder, then reading back the numbered tiles written beside
 * it. Split is the setup both tests share.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace SteamGrid.Tests
{
    public class SteamsplitTests
    {
        /// <summary>
        /// Each grid position gets its own opaque colour; column 1, row 1 gives (255, 90, 120,
        /// 200), so a tile's pixels show which rectangle it came from.
        /// </summary>
        static Color TileColor(int column, int row) => Color.FromArgb(255, 40 + 50 * column, 60 + 60 * row, 200);

        // Saves the picture as images/name in a new folder and splits it from there
        static String Split(Bitmap picture, String name, ImageFormat format)
        {
            String dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "images"));
            picture.Save(Path.Combine(dir, "images", name), format);
            String before = Environment.CurrentDirectory;
            // Steamsplit is given only the name, so the working directory is switched for the call
            // and restored in finally even if it throws.
            Environment.CurrentDirectory = dir;
            try { Program.Steamsplit(name); }
            finally { Environment.CurrentDirectory = before; }
            return dir;
        }

        [Fact]
        public void SplitsPictureIntoTilesColumnByColumn()
        {
            String dir;
            using (Bitmap picture = new Bitmap(1050, 1055))
            {
                using (Graphics g = Graphics.FromImage(picture))
                {
                    g.Clear(Color.Black);
                    for (int column = 0; column < 4; column++)
                        for (int row = 0; row < 3; row++)
                            using (Brush brush = new SolidBrush(TileColor(column, row)))
                                g.FillRectangle(brush, 275 * column, 360 * row, 225, 335);
                }
                dir = Split(picture, "Example.png", ImageFormat.Png);
            }

            // The picture itself and exactly 12 tiles
            Assert.Equal(13, Directory.GetFiles(Path.Combine(dir, "images")).Length);
            for (int i = 0; i < 12; i++)
                using (Bitmap tile = new Bitmap(Path.Combine(dir, "images", "Example" + i + ".png")))
                    Assert.Equal(new Size(225, 335), tile.Size);
            // Tiles are numbered down each column first, so index 4 is column 1, row 1 (1*3+1).
            using (Bitmap tile4 = new Bitmap(Path.Combine(dir, "images", "Example4.png")))
                for (int x = 0; x < 225; x++)
                    for (int y = 0; y < 335; y++)
                        Assert.Equal(TileColor(1, 1).ToArgb(), tile4.GetPixel(x, y).ToArgb());
            Directory.Delete(dir, true);
        }

        [Fact]
        public void JpgPictureGivesJpgTiles()
        {
            String dir;
            // A blank picture the size of one tile should give tile 0.
            using (Bitmap picture = new Bitmap(225, 335))
                dir = Split(picture, "Example.jpg", ImageFormat.Jpeg);

            using (Bitmap tile = new Bitmap(Path.Combine(dir, "images", "Example0.jpg")))
                Assert.Equal(ImageFormat.Jpeg, tile.RawFormat);
            Directory.Delete(dir, true);
        }
    }
}
