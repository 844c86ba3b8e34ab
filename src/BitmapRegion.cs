using System.Drawing;
using System.Windows.Forms;

namespace VW1404C
{
    /// <summary>
    /// Cuts a control to the outline of a bitmap. The colour of the bitmap's top-left pixel is
    /// the transparent one; every other pixel stays.
    /// </summary>
    public static class BitmapRegion
    {
        public static void CreateControlRegion(Control control, Bitmap bitmap)
        {
            Form form = control as Form;
            if (form != null)
            {
                form.FormBorderStyle = FormBorderStyle.None;
            }
            control.ClientSize = bitmap.Size;
            control.BackgroundImage = bitmap;
            control.Region = CalculateRegion(bitmap);
        }

        private static Region CalculateRegion(Bitmap bitmap)
        {
            Color transparent = bitmap.GetPixel(0, 0);
            Region region = new Region(Rectangle.Empty);
            // Each run of kept pixels on a row adds one rectangle.
            for (int y = 0; y < bitmap.Height; y++)
            {
                int x = 0;
                while (x < bitmap.Width)
                {
                    while (x < bitmap.Width && bitmap.GetPixel(x, y) == transparent)
                    {
                        x++;
                    }
                    int start = x;
                    while (x < bitmap.Width && bitmap.GetPixel(x, y) != transparent)
                    {
                        x++;
                    }
                    if (x > start)
                    {
                        region.Union(new Rectangle(start, y, x - start, 1));
                    }
                }
            }
            return region;
        }
    }
}
