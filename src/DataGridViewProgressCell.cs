/*
 * A grid cell that shows an int value as a tiled progress bar with end caps and a centred "N %"
 * label. GetFormattedValue hands the base image cell a blank 1x1 image, so the base paint adds no
 * picture of its own. Paint first lets the base draw background and borders without content, then
 * draws the bar scaled to the value, then the text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TubeBox
{
    class DataGridViewProgressCell : DataGridViewImageCell
    {
        /// <summary>
        /// A single transparent 1x1 bitmap is shared by every cell, so formatting never allocates a
        /// new image.
        /// </summary>
        private static Image emptyImage;
        static DataGridViewProgressCell()
        {
            emptyImage = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }

        public DataGridViewProgressCell()
            : base()
        {
            // Declaring int tells the grid what type the cell's value is; Paint casts the value to
            // int.
            this.ValueType = typeof(int);
        }

        protected override object GetFormattedValue(object value,
            int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            return emptyImage;
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            try
            {
                // Values above 100 are clamped. Negative values are not clamped; they fail the
                // percentage > 0 test, so no bar is drawn, but the label still shows them.
                int val = (int)value > 100 ? 100 : (int)value;
                float percentage = val / 100.0f;     // Need to convert to float before division; otherwise C# returns int which is 0 for anything but 100%.
                Brush backColorBrush = new SolidBrush(cellStyle.BackColor);
                Brush foreColorBrush = new SolidBrush(cellStyle.ForeColor);
                // Paint background
                base.Paint(g, clipBounds, cellBounds,
                    rowIndex, cellState, value, formattedValue, errorText, cellStyle,
                    advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
                if (percentage > 0)
                {
                    int x = cellBounds.X;
                    int y = cellBounds.Y;
                    // Paint pattern of the progress bar
                    Image image1 = Properties.Resources.PROGRESS_BAR;
                    TextureBrush pattern1 = new TextureBrush(image1);
                    pattern1.WrapMode = WrapMode.Tile;
                    pattern1.TranslateTransform(x, y);
                    // The texture is stretched vertically so one tile fills the cell height minus
                    // one pixel; horizontally it repeats.
                    pattern1.ScaleTransform(1.0f, (cellBounds.Height - 1) / (float)image1.Height);
                    // The bar width is the fraction of the cell width minus 2. For example, 50% of
                    // a 200-pixel cell gives 98 pixels.
                    g.FillRectangle(pattern1, x, y, (int)(percentage * cellBounds.Width - 2.0f), cellBounds.Height - 1);
                    pattern1.Dispose();
                    image1.Dispose();
                    // paint progress bar's left and right edge
                    Image image2 = Properties.Resources.PROGRESSBAR_LEFT;
                    TextureBrush pattern2 = new TextureBrush(image2);
                    pattern2.WrapMode = WrapMode.Clamp;
                    pattern2.TranslateTransform(x, y);
                    pattern2.ScaleTransform(1.0f, (cellBounds.Height - 1) / (float)image2.Height);
                    g.FillRectangle(pattern2, x, y, image2.Width, cellBounds.Height - 1);
                    pattern2.Dispose();
                    image2.Dispose();

                    Image image3 = Properties.Resources.PROGRESSBAR_RIGHT;
                    TextureBrush pattern3 = new TextureBrush(image3);
                    pattern3.WrapMode = WrapMode.Clamp;
                    // The right cap ends one pixel before the bar's nominal end. With 50% of 200
                    // and a 6-pixel cap, x = X + 100 - 6 - 1 = X + 93.
                    x = cellBounds.X + (int)(percentage * cellBounds.Width) - image3.Width - 1;
                    pattern3.TranslateTransform(x, y);
                    pattern3.ScaleTransform(1.0f, (cellBounds.Height - 1) / (float)image3.Height);
                    g.FillRectangle(pattern3, x, y, image3.Width, cellBounds.Height - 1);
                    pattern3.Dispose();
                    image3.Dispose();
                }
                // Draw string centered
                string s = val.ToString() + " %";
                // Centres the label horizontally using the measured text width. The fixed 3-pixel
                // top offset does not depend on the cell height.
                int xx = cellBounds.X + (cellBounds.Width - TextRenderer.MeasureText(s, cellStyle.Font).Width) / 2;
                int yy = cellBounds.Y + 3;
                g.DrawString(s, cellStyle.Font, foreColorBrush, xx, yy);
                backColorBrush.Dispose();
                foreColorBrush.Dispose();
            }
            catch { }
        }
    }
}
