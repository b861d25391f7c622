namespace App
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    internal class ToolStripBorderRenderer : ToolStripRenderer
    {
        public ToolStripBorderRenderer()
        {
        }

        /// <summary>
        /// Draws a single light gray line across the toolbar's width as its border instead of the
        /// default frame.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // Graphics state is saved and restored so the drawing leaves no changes behind for
            // later rendering.
            GraphicsState state = graphics.Save();
            try
            {
                Pen pen = new Pen(Color.LightGray);
                graphics.DrawLine(pen, IntConstants.GetConstant(0x1aa0), IntConstants.GetConstant(0x1aa4), e.AffectedBounds.Width, IntConstants.GetConstant(0x1aa8));
            }
            finally
            {
                graphics.Restore(state);
            }
        }
    }
}
