/*
 * Checks the Selrinia drawing layer by rendering onto a white 200x100 in-memory bitmap and
 * measuring the pixels that come out. Coord builds the coordinate mapping the tests share, and
 * Draw hands a SelriniaGraphics over that mapping to a test's callback. Ink and Is then read the
 * result back by exact ARGB value, and AssertNear allows for the blur of scaled images. Each test
 * gets a fresh bitmap and mapping, and the helpers are static with no fields, so no state passes
 * between tests.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Ixvilix.Construction.Windows.Drawing;
using Xunit;

namespace Ixvilix.Construction.Tests.Drawing
{
    public class DrawingTests
    {
        // A 200x100 page shows a 20x10 user space; its area (2,1)-(12,6) holds a drawing space 0..100 x 0..50 with Y up.
        private static SelriniaCoordInfo Coord(bool usePageCoord = false)
        {
            // A 200 px page over 20 user units gives 10 px per unit, so the area (2,1)-(12,6) is
            // page (20,10)-(120,60). A 100x50 drawing range over those 100x50 px then puts a
            // drawing point (x, y) on page (20 + x, 60 - y).
            var coord = new SelriniaCoordInfo(new SizeF(200, 100), new SizeF(20, 10));
            coord.DrawArea = new RectangleF(2, 1, 10, 5);
            // The negative height makes the range run from y = 50 down to y = 0. For example,
            // drawing y 25 lands on page y 35.
            coord.DrawCoord = new RectangleF(0, 50, 100, -50);
            // With UsePageCoord set, drawing calls take page pixels directly, which the rotation,
            // clip, text and image tests rely on.
            coord.UsePageCoord = usePageCoord;
            return coord;
        }

        /// <summary>Draws on a white 200x100 bitmap and returns it.</summary>
        private static Bitmap Draw(SelriniaGraphics.DeviceType device, Action<SelriniaGraphics> draw, SelriniaCoordInfo coord = null)
        {
            // The bitmap is created outside the using block so it outlives the Graphics, and the
            // caller owns it.
            var bitmap = new Bitmap(200, 100);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // The callback must finish drawing here, before the Graphics is disposed. A null
                // coord falls back to the default mapping.
                draw(new SelriniaGraphics(g, device, coord ?? Coord()));
            }
            return bitmap;
        }

        /// <summary>The bounds of the pixels that are not white (or only those of one colour).</summary>
        private static Rectangle Ink(Bitmap bitmap, Color? only = null)
        {
            // Right stays at -1 while nothing matches, so an all-white bitmap returns
            // Rectangle.Empty.
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    if (only.HasValue ? Is(bitmap, x, y, only.Value) : !Is(bitmap, x, y, Color.White))
                    {
                        left = Math.Min(left, x); top = Math.Min(top, y); right = Math.Max(right, x); bottom = Math.Max(bottom, y);
                    }
            // Right and bottom are exclusive: ink in columns 20..120 gives Left 20 and Right 121.
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        /// <summary>Scaled images blur their edges by a pixel or two.</summary>
        private static void AssertNear(Rectangle expected, Rectangle actual)
        {
            // Each edge may be off by up to 2 px on its own, and the actual rectangle becomes the
            // failure message.
            Assert.True(Math.Abs(expected.Left - actual.Left) <= 2 && Math.Abs(expected.Top - actual.Top) <= 2
                && Math.Abs(expected.Right - actual.Right) <= 2 && Math.Abs(expected.Bottom - actual.Bottom) <= 2, actual.ToString());
        }

        /// <summary>
        /// ARGB values are compared because GetPixel returns an unnamed Color, which Color equality
        /// would not match against a named colour such as Color.Blue.
        /// </summary>
        private static bool Is(Bitmap bitmap, int x, int y, Color color) { return bitmap.GetPixel(x, y).ToArgb() == color.ToArgb(); }

        [Fact] // G1
        public void Coord_MapsBetweenDrawingUserAndPageCoordinates()
        {
            SelriniaCoordInfo coord = Coord();
            // (50,25) maps to (20 + 50, 60 - 25) = (70,35), and ConvertToDrawPoint maps it back.
            Assert.Equal(new PointF(70, 35), coord.ConvertToPagePoint(new PointF(50, 25)));
            Assert.Equal(new PointF(20, 60), coord.ConvertToPagePoint(new PointF(0, 0)));      // bottom left of the area
            Assert.Equal(new PointF(120, 10), coord.ConvertToPagePoint(new PointF(100, 50)));
            Assert.Equal(new PointF(50, 25), coord.ConvertToDrawPoint(new PointF(70, 35)));
            // The height flips sign because the drawing range's height is negative, and no offset
            // is added to a size.
            Assert.Equal(new SizeF(10, -10), coord.ConvertToPageSize(new SizeF(10, 10)));      // sizes: scale only
            Assert.Equal(new SizeF(10, 10), coord.ConvertToDrawSize(new SizeF(10, -10)));
        }

        [Fact]
        public void Coord_DefaultsZeroSizesAndClones()
        {
            // Without a DrawArea the mapping is plain user-to-page scaling at 10 px per unit, so
            // (1,1) lands on (10,10).
            Assert.Equal(new PointF(10, 10), new SelriniaCoordInfo(new SizeF(200, 100), new SizeF(20, 10)).ConvertToPagePoint(new PointF(1, 1)));
            // With only a page size, points map unchanged.
            Assert.Equal(new PointF(3, 4), new SelriniaCoordInfo(new SizeF(200, 100)).ConvertToPagePoint(new PointF(3, 4)));
            // A zero page size, or a zero-height drawing range, is refused with
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => new SelriniaCoordInfo(new SizeF(0, 1)));
            Assert.Throws<ArgumentOutOfRangeException>(() => Coord().DrawCoord = new RectangleF(0, 0, 1, 0));
            // The clone keeps the mapping, and the test expects UsePageCoord to come back false
            // even though the source had it true.
            var clone = (SelriniaCoordInfo)Coord(true).Clone();
            Assert.Equal(new PointF(70, 35), clone.ConvertToPagePoint(new PointF(50, 25)));
            Assert.False(clone.UsePageCoord);
        }

        [Fact] // G2
        public void PenAndFontInfo_ReachTheDrawing()
        {
            var pen = new SelriniaPenInfo(5, null, Brushes.Blue, null);
            // Drawing y 25 is page y 35 across x 20..120, so a 5 px pen covers rows 33..37 and
            // leaves row 30 white.
            Bitmap line = Draw(SelriniaGraphics.DeviceType.Video, g => g.DrawLine(new PointF(0, 25), new PointF(100, 25), pen));
            Assert.True(Is(line, 70, 33, Color.Blue) && Is(line, 70, 37, Color.Blue));   // 5 wide around y = 35
            Assert.True(Is(line, 70, 30, Color.White));

            // Null arguments leave the pen's width of 5 as it was, while the brush and fill type
            // are replaced.
            pen.SetPenInfo(null, null, Brushes.Green, SelriniaPenInfo.FillType.Fill);
            Assert.Equal(5, pen.Width);
            // Corners (0,20) and (20,0) map to page (20,40) and (40,60). The filled box's ink is
            // exactly that 20x20 square, so the 5 px width adds nothing outside it.
            Bitmap box = Draw(SelriniaGraphics.DeviceType.Video, g => g.DrawRectangle(new PointF(0, 20), new PointF(20, 0), pen));
            Assert.Equal(new Rectangle(20, 40, 20, 20), Ink(box));
            Assert.True(Is(box, 30, 50, Color.Green));

            var clone = (SelriniaPenInfo)pen.Clone();
            // The clone has its own width and a different Brush instance, so changing the clone
            // leaves the original pen alone.
            clone.Width = 1;
            Assert.Equal(5, pen.Width);
            Assert.NotSame(pen.Brush, clone.Brush);

            var font = new SelriniaFontInfo(null, 20, FontStyle.Bold, Brushes.Red, null, null);
            // The glyph is drawn at page (10,10), and only its red pixels are measured.
            Bitmap text = Draw(SelriniaGraphics.DeviceType.Video, g => g.DrawString(new PointF(10, 10), "田", font), Coord(true));
            Assert.InRange(Ink(text, Color.Red).Height, 15, 30);   // 20 points are about 27 pixels high
        }

        [Fact] // G3
        public void Graphics_DrawsInDrawingCoordinates()
        {
            // A call with no pen, or with a pen whose brush is null, draws in black.
            Bitmap bitmap = Draw(SelriniaGraphics.DeviceType.Video, g =>
            {
                g.DrawLine(new PointF(0, 40), new PointF(100, 40));                                   // page y = 20, x 20..120
                g.DrawCircle(new PointF(50, 15), 10, new SelriniaPenInfo(null, null, null, SelriniaPenInfo.FillType.Fill)); // page (70,45), r 10
            });
            // Column 70 on row 20 lies on the line, and column 10 is left of where the area starts
            // at 20.
            Assert.True(Is(bitmap, 70, 20, Color.Black));
            Assert.True(Is(bitmap, 10, 20, Color.White));
            // (78,45) is 8 px from the centre, inside the radius of 10, while (70,58) is 13 px
            // below the centre, outside it.
            Assert.True(Is(bitmap, 70, 45, Color.Black) && Is(bitmap, 78, 45, Color.Black));
            Assert.True(Is(bitmap, 70, 58, Color.White));
            // The line gives left 20, top 20 and an exclusive right of 121, and the circle's
            // lowest point at 45 + 10 gives bottom 55.
            Assert.Equal(Rectangle.FromLTRB(20, 20, 121, 55), Ink(bitmap));
        }

        [Fact]
        public void Graphics_PageCoordinatesRotationAndClip()
        {
            var fill = new SelriniaPenInfo(null, null, null, SelriniaPenInfo.FillType.Fill);
            // With page coordinates the corners are pixels, so the fill is exactly 10x10 at
            // (10,10).
            Assert.Equal(new Rectangle(10, 10, 10, 10),
                Ink(Draw(SelriniaGraphics.DeviceType.Video, g => g.DrawRectangle(new PointF(10, 10), new PointF(20, 20), fill), Coord(true))));
            // A quarter turn to the right, moved back onto the page: (x, y) lands on (200 - y, x).
            Assert.Equal(new Rectangle(170, 10, 10, 10), Ink(Draw(SelriniaGraphics.DeviceType.Video, g =>
            {
                // Corners (10,20) and (20,30) become x 200-30..200-20 = 170..180 and y 10..20.
                g.Rotation = SelriniaGraphics.RotationType.Angle90;
                g.DrawRectangle(new PointF(10, 20), new PointF(20, 30), fill);
            }, Coord(true))));
            Assert.Equal(new Rectangle(0, 0, 50, 50), Ink(Draw(SelriniaGraphics.DeviceType.Video, g =>
            {
                // Everything outside the clip stays white even though the fill covers the whole
                // page.
                g.SetClip(new PointF(0, 0), new PointF(50, 50));
                g.DrawRectangle(new PointF(0, 0), new PointF(200, 100), fill);
            }, Coord(true))));
        }

        [Fact]
        public void Graphics_StringPitchAndAngle()
        {
            // Each case draws "ab" at page (50,10) with a 12-point font and a width of 60, then
            // returns the ink bounds.
            Func<SelriniaFontInfo.PitchType, float, Rectangle> ink = (pitch, angle) => Ink(Draw(SelriniaGraphics.DeviceType.Video,
                g => g.DrawString(new PointF(50, 10), "ab", 60, new SelriniaFontInfo(null, 12, null, null, angle, pitch)), Coord(true)));
            Assert.InRange(ink(SelriniaFontInfo.PitchType.Normal, 0).Right, 55, 90);    // normal pitch ignores the width
            Assert.InRange(ink(SelriniaFontInfo.PitchType.Even, 0).Right, 100, 125);    // spread over 60
            Rectangle turned = ink(SelriniaFontInfo.PitchType.Even, 90);                  // turned about the point: runs down
            // The right edge may pass the start x by at most 2 px, so the turned text lies at or
            // left of the start point.
            Assert.True(turned.Height > 50 && turned.Width < 30 && turned.Right <= 52, turned.ToString());
        }

        [Fact]
        public void Graphics_ImageAtNaturalSizeOnScreenAndPrinter()
        {
            using (var image = new Bitmap(10, 10))
            {
                using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.Black);
                // The 50 dpi resolution only matters where the device works in physical units.
                image.SetResolution(50, 50);
                var at = new PointF(10, 10);
                // On video the image keeps its pixel size: 10x10 at (10,10).
                Assert.Equal(new Rectangle(10, 10, 10, 10), Ink(Draw(SelriniaGraphics.DeviceType.Video, g => g.DrawImage(at, image), Coord(true))));
                // A printer draws in hundredths of an inch: 10 pixels at 50 dpi are 20.
                AssertNear(new Rectangle(10, 10, 20, 20), Ink(Draw(SelriniaGraphics.DeviceType.Printer, g => g.DrawImage(at, image), Coord(true))));
                // The second point is the opposite corner, not a size, so (10,10) to (50,40)
                // stretches the image to 40x30.
                AssertNear(new Rectangle(10, 10, 40, 30), Ink(Draw(SelriniaGraphics.DeviceType.Video, g => g.DrawImage(at, new PointF(50, 40), image), Coord(true))));
            }
        }
    }
}
