/*
 * Combo box whose items are Color values, each painted with a swatch and a label. The constructor
 * and each set of Extended refill the list through FillColors. FillColors keeps the current
 * selection by assigning SelectedColor again, and that setter matches items by ARGB value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Basics
{
    /// <summary>
    /// 颜色下拉框：每项画出色块和颜色名。Extended 为 true 时列出全部命名颜色，否则只列 16 种基本色；
    /// 设置一个列表里没有的颜色时把它加到列表末尾。
    /// </summary>
    public class ColorComboBox : ComboBox
    {
        private static readonly Color[] basicColors = { Color.Black, Color.White, Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta, Color.Gray, Color.Silver, Color.Maroon, Color.Green, Color.Navy, Color.Olive, Color.Teal, Color.Purple };
        private bool extended = false;

        public ColorComboBox()
        {
            // Owner drawing sends each item through OnDrawItem; DropDownList forbids typed text,
            // so the items stay Color values.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            FillColors();
        }

        [DefaultValue(false)]
        public bool Extended
        {
            get { return extended; }
            set { extended = value; FillColors(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color SelectedColor
        {
            // Reads Color.Empty when nothing is selected, as on the first fill in the constructor.
            get { return SelectedItem is Color ? (Color)SelectedItem : Color.Empty; }
            set
            {
                int i = 0;
                while (i < Items.Count && ((Color)Items[i]).ToArgb() != value.ToArgb()) i++;
                // 同一 ARGB 的项换成传入的值，读回时与指标画笔的颜色相等
                if (i < Items.Count) Items[i] = value; else Items.Add(value);
                // When the color was appended, i equals the old count, which is the new item's
                // index.
                SelectedIndex = i;
            }
        }

        private void FillColors()
        {
            Color selected = SelectedColor;
            Items.Clear();
            if (!extended)
            {
                foreach (Color c in basicColors) Items.Add(c);
            }
            else
            {
                foreach (KnownColor k in Enum.GetValues(typeof(KnownColor)))
                {
                    Color c = Color.FromKnownColor(k);
                    // Keeps only opaque non-system colors, so Transparent, with alpha 0, is left
                    // out.
                    if (!c.IsSystemColor && c.A == 255) Items.Add(c);
                }
            }
            // An empty selection is not restored, so a fresh box ends with nothing selected.
            if (!selected.IsEmpty) SelectedColor = selected;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Color c = (Color)Items[e.Index];
                Rectangle box = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 5);
                using (Brush br = new SolidBrush(c)) e.Graphics.FillRectangle(br, box);
                e.Graphics.DrawRectangle(Pens.Black, box);
                // Unnamed colors show their RGB in hex: ARGB 0xFF1A2B3C prints as #1A2B3C.
                TextRenderer.DrawText(e.Graphics, c.IsNamedColor ? c.Name : "#" + (c.ToArgb() & 0xFFFFFF).ToString("X6"), e.Font, new Point(box.Right + 4, e.Bounds.Top + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
