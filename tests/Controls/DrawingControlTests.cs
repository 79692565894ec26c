/*
 * Tests two drawing controls without real mouse input or a printer: SelriniaGraphBox's point
 * selection and dragging, and SelriniaPrintDocument's mapping of grid cells onto a page. Two
 * nested subclasses reach protected handlers. DragGraphBox raises OnDragOver carrying a point, as
 * the drag loop would. PagePrintDocument calls OnPrintPage with a page built from the given
 * margins.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ixvilix.Construction.Tests.Shared;
using Ixvilix.Construction.Windows.Controls;
using Xunit;

namespace Ixvilix.Construction.Tests.Controls
{
    /// <summary>C12 and C14: the graph box's points and the print document's grid.</summary>
    public class DrawingControlTests
    {
        /// <summary>Drags over the box as Windows Forms' drag loop reports it (DoDragDrop's loop can't run in a test).</summary>
        private sealed class DragGraphBox : SelriniaGraphBox
        {
            public void DragPointTo(GraphPoint point, Point to)
            {
                // DragEventArgs carries screen coordinates, so the client point is converted
                // first.
                Point screen = PointToScreen(to);
                OnDragOver(new DragEventArgs(new DataObject(point), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.None));
            }
        }

        /// <summary>
        /// Prints one page as PrintDocument.Print does: there is no printer here, and a page's settings throw
        /// InvalidPrinterException without one.
        /// </summary>
        private sealed class PagePrintDocument : SelriniaPrintDocument
        {
            public void PrintOnePage(Graphics graphics, Rectangle marginBounds)
            {
                // The page bounds are the margin's size placed at the origin; no page settings are
                // passed.
                OnPrintPage(new PrintPageEventArgs(graphics, marginBounds, new Rectangle(Point.Empty, marginBounds.Size), null));
            }
        }

        [Fact]
        public void C12_GraphPointsAreChosenByAClickAndDraggedWithinTheirLimit()
        {
            DragGraphBox box = new DragGraphBox { Size = new Size(200, 120) };
            // Only the first point has a MoveLimit, so only its drag is clamped.
            SelriniaGraphBox.GraphPoint first = new SelriniaGraphBox.GraphPoint { Location = new Point(50, 50), MoveLimit = new Rectangle(0, 0, 100, 60) };
            SelriniaGraphBox.GraphPoint second = new SelriniaGraphBox.GraphPoint { Location = new Point(150, 50), PointStyle = SelriniaGraphBox.PointStyleItem.Circle };
            box.Items.Add(first);
            box.Items.Add(second);
            int clicks = 0;
            int modified = 0;
            box.GraphPointClick += delegate { clicks++; };
            box.ValueModified += delegate { modified++; };
            using (ControlHost host = new ControlHost(box))
            {
                // Each point is drawn as a child control, so the mark for the second point is the
                // child at its location.
                Control mark = box.GetChildAtPoint(new Point(150, 50));
                // lParam packs y in the high word and x in the low word, here (5, 5) inside the
                // mark; wParam 1 is MK_LBUTTON.
                UserInput.Send(mark, 0x0201, 1, 5 << 16 | 5);    // WM_LBUTTONDOWN
                UserInput.Send(mark, 0x0202, 0, 5 << 16 | 5);    // WM_LBUTTONUP
                Assert.Same(second, box.ActivePoint);
                Assert.Equal(1, box.ActivePointIndex);
                Assert.Equal(1, clicks);

                box.ActivePointIndex = 0;
                box.DragPointTo(first, new Point(180, 90));

                // Dragging to (180, 90) is clamped to the limit's last pixels: Right and Bottom
                // are exclusive, so 0 + 100 − 1 = 99 and 0 + 60 − 1 = 59.
                Assert.Equal(new Point(99, 59), first.Location);
                // One drag raises ValueModified once and marks the hosting form as modified.
                Assert.Equal(1, modified);
                Assert.True(host.Form.ControlsModified);
            }
        }

        /// <summary>
        /// Grid count: 700 / 40 = 17.5 per cell, so 20 cells give 350, and 1000 / 50 = 20 gives
        /// 400. Millimetre cells: 20 cells of 2 mm are 40 mm, or 157.48 hundredths of an inch. The
        /// margin's 40 offset does not appear in either result.
        /// </summary>
        [Theory]
        [InlineData(SelriniaPrintDocument.GridModeItem.SizeOfGridCount, 40, 50, 350f, 400f)]      // 40 × 50 cells on 700 × 1000
        [InlineData(SelriniaPrintDocument.GridModeItem.SizeOfMillimeters, 2, 2, 157.48f, 157.48f)]  // 2 mm cells: 40 mm is 1.5748 inch
        public void C14_PrintDocumentLaysEachPageOnItsGrid(SelriniaPrintDocument.GridModeItem mode, int width, int height, float x, float y)
        {
            using (PagePrintDocument document = new PagePrintDocument { GridMode = mode, GridSize = new Size(width, height) })
            using (Bitmap page = new Bitmap(10, 10))
            using (Graphics graphics = Graphics.FromImage(page))
            {
                PointF at = PointF.Empty;
                int pageNo = 0;
                document.PrintPage += (sender, e) =>
                {
                    // Captured inside the handler because CurrentPageNo is read during printing;
                    // it is 1 on the first page.
                    pageNo = document.CurrentPageNo;
                    at = document.Graphics.DefaultCoordInfo.ConvertToPagePoint(new PointF(20, 20));
                };
                document.PrintOnePage(graphics, new Rectangle(40, 40, 700, 1000));

                Assert.Equal(1, pageNo);
                Assert.Equal(1, document.PrintPageCount);
                Assert.Equal(x, at.X, 2);
                Assert.Equal(y, at.Y, 2);
            }
        }
    }
}
