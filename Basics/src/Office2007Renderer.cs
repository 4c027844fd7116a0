/*
 * Sets the toolbar and menu colours by passing a ProfessionalColorTable subclass to the
 * ToolStripProfessionalRenderer base constructor. The renderer reads each overridden property when
 * it paints. Any colour not overridden here keeps the professional default.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Basics
{
    /// <summary>
    /// Office 2007 风格（浅蓝渐变）的工具栏与菜单绘制，由主窗口设为全局 ToolStripManager.Renderer。
    /// </summary>
    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
        public Office2007Renderer() : base(new Office2007ColorTable())
        {
            // RoundedEdges rounds the corners of the ToolStrip backgrounds this renderer paints.
            this.RoundedEdges = true;
        }

        /// <summary>
        /// The class is private and nested, so it is reached only through this renderer. Each
        /// getter returns the same fixed colour every time.
        /// </summary>
        private class Office2007ColorTable : ProfessionalColorTable
        {
            /// <summary>
            /// The begin, middle and end values form the toolbar background gradient, from a pale
            /// blue to a deeper blue.
            /// </summary>
            public override Color ToolStripGradientBegin { get { return Color.FromArgb(227, 239, 255); } }
            public override Color ToolStripGradientMiddle { get { return Color.FromArgb(218, 234, 253); } }
            public override Color ToolStripGradientEnd { get { return Color.FromArgb(177, 211, 255); } }
            /// <summary>
            /// The begin and end values are equal, so the menu bar gets one flat colour even though
            /// it has gradient properties.
            /// </summary>
            public override Color MenuStripGradientBegin { get { return Color.FromArgb(191, 219, 255); } }
            public override Color MenuStripGradientEnd { get { return Color.FromArgb(191, 219, 255); } }
            public override Color ToolStripBorder { get { return Color.FromArgb(111, 157, 217); } }
            public override Color MenuBorder { get { return Color.FromArgb(101, 147, 207); } }
            public override Color ToolStripDropDownBackground { get { return Color.FromArgb(250, 250, 250); } }
            /// <summary>
            /// All three margin stops share one value, giving a flat image margin in drop-down
            /// menus.
            /// </summary>
            public override Color ImageMarginGradientBegin { get { return Color.FromArgb(233, 238, 238); } }
            public override Color ImageMarginGradientMiddle { get { return Color.FromArgb(233, 238, 238); } }
            public override Color ImageMarginGradientEnd { get { return Color.FromArgb(233, 238, 238); } }
            /// <summary>
            /// The pressed gradient runs opposite to the selected one: it starts at the deeper
            /// orange and ends lighter.
            /// </summary>
            public override Color MenuItemSelected { get { return Color.FromArgb(255, 231, 162); } }
            public override Color MenuItemBorder { get { return Color.FromArgb(255, 189, 105); } }
            public override Color MenuItemSelectedGradientBegin { get { return Color.FromArgb(255, 244, 204); } }
            public override Color MenuItemSelectedGradientEnd { get { return Color.FromArgb(255, 208, 145); } }
            public override Color MenuItemPressedGradientBegin { get { return Color.FromArgb(255, 189, 105); } }
            public override Color MenuItemPressedGradientEnd { get { return Color.FromArgb(255, 220, 160); } }
            /// <summary>
            /// Buttons reuse the menu items' selected and pressed values, so both kinds of control
            /// highlight alike.
            /// </summary>
            public override Color ButtonSelectedGradientBegin { get { return Color.FromArgb(255, 244, 204); } }
            public override Color ButtonSelectedGradientEnd { get { return Color.FromArgb(255, 208, 145); } }
            public override Color ButtonPressedGradientBegin { get { return Color.FromArgb(255, 189, 105); } }
            public override Color ButtonPressedGradientEnd { get { return Color.FromArgb(255, 220, 160); } }
        }
    }
}
