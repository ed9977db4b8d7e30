using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace SteamGrid
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Enter the name of the picture as such. \"Example.jpg\". Accepts .jpg and .png");
            Steamsplit(Console.ReadLine());
        }
        public static void Steamsplit(String path)
        {
            String folder = "images/";
            path = folder+path;
            Console.WriteLine(path);
            //Create a Bitmap object
            Bitmap bmp = new Bitmap(path);

            //Create a two dimensional array to hold the image pixel data
            Color[,] bmpColor = new Color[bmp.Width, bmp.Height];

            //Create two int variables for the x and y axis
            int x, y;

            //Create a ArrayList to hold the cropped bitmaps
            ArrayList arr;

            //Iterate through the pixels of the given map image and load the pixel data into the array the row at a time
            for (int i=0; i<bmp.Width; i++)
            {
                for (int j=0; j<bmp.Height; j++)
                {
                    bmpColor[i, j] = bmp.GetPixel(i, j);
                }
            }
            //Keep the picture's format for the tiles, then release the picture
            ImageFormat format = bmp.RawFormat;
            bmp.Dispose();

            //variable y and x represent the max number of strips that the image can be split into
            x = (bmpColor.GetLength(0) + 50) / 275;
            // Counts are chosen so the last tile still fits. Each 225-pixel tile starts every 275
            // pixels, so a width of 1050 gives (1050+50)/275 = 4 columns, and the last one spans
            // 825 to 1050. Each 335-pixel tile starts every 360 pixels, so a height of 1055 gives
            // 3 rows, and the last one spans 720 to 1055.
            y = (bmpColor.GetLength(1) + 25) / 360;

            //Instantiating the array
            arr = new ArrayList();

            //loop through the x and y values of the Color array and store the individual strips in the ArrayList 
            for (int i = 0; i < x; i++)
            {
                for(int j = 0; j < y; j++)
                {
                    // Tiles are smaller than their stride, so a 50-by-25 pixel gap between
                    // neighbours is dropped.
                    Color[,] temp = new Color[225, 335];
                    for(int k=0; k<temp.GetLength(0); k++)
                    {
                        for(int f=0; f<temp.GetLength(1); f++)
                        {
                            temp[k, f] = bmpColor[k + 275*i, f+360*j];                        
                        }
                    }
                    // Tiles are added column by column, which sets the running numbers in the file
                    // names.
                    arr.Add(temp);
                }
            }

            for (int i = 0; i < arr.Count; i++) {
                // The number goes before the last dot. A name with no dot makes Substring throw.
                String temppath = path.Substring(0, path.LastIndexOf(".")) + i + path.Substring(path.LastIndexOf("."), path.Length -path.LastIndexOf("."));
                Color[,] temp = (Color[,])arr[i];
                bmp = new Bitmap(temp.GetLength(0), temp.GetLength(1));
                for (int j = 0; j < temp.GetLength(0); j++)
                {
                    for (int k = 0; k < temp.GetLength(1); k++)
                    {
                        bmp.SetPixel(j, k, temp[j, k]);
                    }
                }
                bmp.Save(temppath, format);
                bmp.Dispose();
            }
        }
    }
}
