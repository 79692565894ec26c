/*
 * Loads an image file, draws it onto a new Bitmap of the same width and height, and disposes the
 * loaded bitmap, so the returned image no longer keeps the file open.
 */
using System.Drawing;

namespace Ixvilix.Construction.Systems.IO
{
    public class SelriniaImageLoader
    {
        public static Image LoadBitmap(string filePath)
        {
            Bitmap loadBitmap = new Bitmap(filePath);
            
            Bitmap copyBitmap = new Bitmap(loadBitmap.Width, loadBitmap.Height);
            
            Graphics g = Graphics.FromImage(copyBitmap);
            g.DrawImage(loadBitmap, 0, 0);
            g.Dispose();

            loadBitmap.Dispose();
            
            return copyBitmap;
        }
    }
}
