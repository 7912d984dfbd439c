using ActualilzaStructureS;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static StructureS.Tests.TestSupport;

namespace StructureS.Tests
{
    /// <summary>
    /// The updater window's progress bar as the form sets it up.
    /// </summary>
    public class UpdaterTests
    {
        /// <summary>
        /// Paints the bar and returns the columns, from 0 to 1 of its width, where the value text's
        /// ForeBackColor box covers the channel.
        /// </summary>
        private static (double First, double Last) TextSpan(Cls_obtania_RJProgressBar bar)
        {
            using (Bitmap bitmap = new Bitmap(bar.Width, bar.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    Call(bar, "OnPaint", new PaintEventArgs(graphics, new Rectangle(Point.Empty, bar.Size)));
                }
                int first = -1, last = -1;
                for (int x = 0; x < bitmap.Width; x++)
                {
                    for (int y = bar.Height / 2 - 3; y <= bar.Height / 2 + 3; y++)
                    {
                        if (bitmap.GetPixel(x, y).ToArgb() == bar.ForeBackColor.ToArgb())
                        {
                            first = first < 0 ? x : first;
                            last = x;
                        }
                    }
                }
                Assert.True(first >= 0, "no value text painted");
                return ((double)first / bitmap.Width, (double)last / bitmap.Width);
            }
        }

        [Fact]
        public void ProgressBar_PaintsValueTextWhereShowValuePutsIt()
        {
            using (Frm_obtania_actualizador form = new Frm_obtania_actualizador())
            {
                Cls_obtania_RJProgressBar bar = Field<Cls_obtania_RJProgressBar>(form, "barraProgreso");
                bar.Value = 50;

                // The form puts the text on the right.
                Assert.True(TextSpan(bar).First > 0.85);

                bar.ShowValue = TextPosition.Sliding;
                (double first, double last) = TextSpan(bar);
                Assert.True(first > 0.35 && last <= 0.5);
            }
        }
    }
}
