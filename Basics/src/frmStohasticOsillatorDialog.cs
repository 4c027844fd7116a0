/*
 * Settings dialog for a StohasticOsillator. On load it copies the indicator's periods, buy and
 * sell values, signal checkbox, two pen colors and K-line type into the controls. When listData
 * has entries, it also draws that data on the third tab's HistChart. The OK and apply buttons
 * parse the text boxes, write every value back to the indicator and raise IsParaChanged when any
 * compared value differs. The reset handler only refills the controls with defaults. The caller
 * must assign indicator before the form loads, because Load reads it without a null check.
 */
namespace Basics
{
    using myStockLib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class frmStohasticOsillatorDialog : Form
    {
        /// <summary>
        /// The caller must assign this before the dialog is shown. The handlers write straight into
        /// this object's fields and pens rather than into a copy.
        /// </summary>
        public StohasticOsillator indicator;
        private Button OK;
        private Button Reset;
        private Button Cancel;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TextBox txtKPeriod;
        private Label label4;
        private TextBox txtSlowing;
        private Label label3;
        private TabPage tabPage2;
        private ColorComboBox cboPriceLine;
        private ColorComboBox cboPriceUpLine;
        private Label label8;
        private Label label7;
        private CheckBox chkIPOI;
        private TabPage tabPage3;
        private HistChart histWu;
        private TextBox txtdSell;
        private Label label6;
        private TextBox txtdBuy;
        private Label label5;
        private TextBox txtDPeriod;
        private Label label1;
        private ComboBox cboKType;
        private Label label2;
        private IContainer components =
            null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmStohasticOsillatorDialog()
        {
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every entry is parsed here before anything is written, so text that fails to parse
            // keeps the dialog open and leaves the indicator unchanged. The periods must fit a
            // ushort here, so a negative value is refused.
            ushort slowing, kPeriod, dPeriod;
            double buy, sell;
            if (!ushort.TryParse(this.txtSlowing.Text, out slowing) || !ushort.TryParse(this.txtKPeriod.Text, out kPeriod) || !ushort.TryParse(this.txtDPeriod.Text, out dPeriod)
                || !double.TryParse(this.txtdBuy.Text, out buy) || !double.TryParse(this.txtdSell.Text, out sell))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }
            // Compares the parsed entries and chosen colors with the current values. The doubles
            // use exact ==, so "30" and "30.0" count as equal, but any other difference in the
            // number counts as a change.
            bool flag = ((((((this.indicator.Slowing == slowing) && (this.indicator.KPeriod == kPeriod)) && ((this.indicator.DPeriod == dPeriod) && (this.indicator.IsDrawPOI == this.chkIPOI.Checked))) && (((this.indicator.buyValue == buy) && (this.indicator.sellValue == sell)) && (this.indicator.pen1.Color == this.cboPriceUpLine.SelectedColor))) && (this.indicator.pen2.Color == this.cboPriceLine.SelectedColor)));
            if (!flag)
            {
                // Only ever set to true here. Once raised, it stays true through later applies
                // that change nothing, until Load clears it again.
                this.indicator.IsParaChanged = true;
            }
            this.indicator.Slowing = slowing;
            this.indicator.KPeriod = kPeriod;
            this.indicator.DPeriod = dPeriod;
            this.indicator.IsDrawPOI = this.chkIPOI.Checked;
            this.indicator.buyValue = buy;
            this.indicator.sellValue = sell;
            this.indicator.pen1.Color = this.cboPriceUpLine.SelectedColor;
            this.indicator.pen2.Color = this.cboPriceLine.SelectedColor;
            // The cast treats the list position as the KType value, so the order of the cboKType
            // items must match the enum's numbering.
            this.indicator.ktype = (KType) this.cboKType.SelectedIndex;
            // Setting DialogResult on a form shown with ShowDialog closes it, so the apply button
            // also ends the dialog.
            base.DialogResult = DialogResult.OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmParametersDialog_Load(object sender, EventArgs e)
        {
            // Cleared on every load so the flag reflects only the edits made while this dialog is
            // open.
            this.indicator.IsParaChanged = false;
            this.txtSlowing.Text = this.indicator.Slowing.ToString();
            this.txtKPeriod.Text = this.indicator.KPeriod.ToString();
            this.txtDPeriod.Text = this.indicator.DPeriod.ToString();
            this.chkIPOI.Checked = this.indicator.IsDrawPOI;
            this.txtdSell.Text = this.indicator.sellValue.ToString();
            this.txtdBuy.Text = this.indicator.buyValue.ToString();
            this.cboPriceUpLine.SelectedColor = this.indicator.pen1.Color;
            this.cboPriceLine.SelectedColor = this.indicator.pen2.Color;
            // Repaints the color boxes so the colors just assigned are drawn.
            this.cboPriceUpLine.Refresh();
            this.cboPriceLine.Refresh();
            // With no data, the histogram tab stays blank and histWu keeps whatever values it
            // already had.
            if (this.indicator.listData.Count > 0)
            {
                double minValue = 0.0;
                double maxValue = 0.0;
                // Tool.Hist returns the array and fills minValue and maxValue through ref. All
                // three are handed to histWu before Draw is called.
                double[] hist = Tool.Hist(this.indicator.listData, 100, ref minValue, ref maxValue);
                this.histWu.hist = hist;
                this.histWu.minvalue = minValue;
                this.histWu.maxvalue = maxValue;
                this.histWu.Draw();
            }
            // The value must fall within the eleven cboKType items, or WinForms throws
            // ArgumentOutOfRangeException when the form loads.
            this.cboKType.SelectedIndex = (int) this.indicator.ktype;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReset(object sender, EventArgs e)
        {
            // Only the controls change here. The indicator keeps its old values until OK or apply
            // parses these texts, and cancelling the dialog discards them.
            this.txtKPeriod.Text = "9";
            this.txtSlowing.Text = "3";
            this.txtDPeriod.Text = "3";
            this.txtdBuy.Text = "30";
            this.txtdSell.Text = "70";
            this.chkIPOI.Checked = false;
            this.cboPriceUpLine.SelectedColor = Color.Blue;
            this.cboPriceLine.SelectedColor = Color.Red;
            this.cboPriceUpLine.Refresh();
            this.cboPriceLine.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer added non-control components, so there may be
            // nothing to release beyond the controls that the base Dispose handles.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers follow the caption, not the field or Name: OK (确定) and Reset (应用) apply,
        /// and Cancel (恢复默认值) restores the defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmStohasticOsillatorDialog));
            this.OK = new Button();
            this.Reset = new Button();
            this.Cancel = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.cboKType = new ComboBox();
            this.label2 = new Label();
            this.txtdSell = new TextBox();
            this.label6 = new Label();
            this.txtdBuy = new TextBox();
            this.label5 = new Label();
            this.txtDPeriod = new TextBox();
            this.label1 = new Label();
            this.txtSlowing = new TextBox();
            this.label3 = new Label();
            this.txtKPeriod = new TextBox();
            this.label4 = new Label();
            this.tabPage2 = new TabPage();
            this.chkIPOI = new CheckBox();
            this.label7 = new Label();
            this.label8 = new Label();
            this.cboPriceLine = new ColorComboBox();
            this.cboPriceUpLine = new ColorComboBox();
            this.tabPage3 = new TabPage();
            this.histWu = new HistChart();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            base.SuspendLayout();
            this.OK.Location = new Point(0x112, 0xf5);
            this.OK.Name = "btnOK";
            this.OK.Size = new Size(0x4b, 0x17);
            this.OK.TabIndex = 1;
            this.OK.Text = "确定";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new EventHandler(this.btnOK_Click);
            this.Reset.Location = new Point(0x16d, 0xf5);
            this.Reset.Name = "btnOK";
            this.Reset.Size = new Size(0x4b, 0x17);
            this.Reset.TabIndex = 1;
            this.Reset.Text = "应用";
            this.Reset.UseVisualStyleBackColor = true;
            this.Reset.Click += new EventHandler(this.btnOK_Click);
            this.Cancel.Location = new Point(12, 0xf5);
            this.Cancel.Name = "OnReset";
            this.Cancel.Size = new Size(0x4b, 0x17);
            this.Cancel.TabIndex = 1;
            this.Cancel.Text = "恢复默认值";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new EventHandler(this.OnReset);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new Point(11, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x1ac, 0xec);
            this.tabControl1.TabIndex = 2;
            this.tabPage1.Controls.Add(this.cboKType);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txtdSell);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtdBuy);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtDPeriod);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtSlowing);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtKPeriod);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Location = new Point(4, 0x15);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(420, 0xd3);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "画线";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.txtdSell.Location = new Point(310, 0x39);
            this.txtdSell.Name = "txtMaxMinMupltiple";
            this.txtdSell.Size = new Size(0x5b, 0x15);
            this.txtdSell.TabIndex = 8;
            this.txtdSell.Text = "";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0xbf, 60);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x71, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "卖出赋值（raw_sell）";
            this.txtdBuy.Location = new Point(310, 0x1b);
            this.txtdBuy.Name = "txtMinDateNum";
            this.txtdBuy.Size = new Size(0x5b, 0x15);
            this.txtdBuy.TabIndex = 9;
            this.txtdBuy.Text = "";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0xbf, 30);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x71, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "买入赋值（raw_buy）";
            this.txtDPeriod.Location = new Point(50, 0x4e);
            this.txtDPeriod.Name = "TxtvDayPeriod";
            this.txtDPeriod.Size = new Size(0x5b, 0x15);
            this.txtDPeriod.TabIndex = 1;
            this.txtDPeriod.Text = "";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 0x51);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x23, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "O-0线";
            this.txtSlowing.Location = new Point(50, 0x33);
            this.txtSlowing.Name = "TxtvDayPeriod";
            this.txtSlowing.Size = new Size(0x5b, 0x15);
            this.txtSlowing.TabIndex = 1;
            this.txtSlowing.Text = "";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(9, 0x36);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x23, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "O-3线";
            this.txtKPeriod.Location = new Point(50, 0x18);
            this.txtKPeriod.Name = "KPeriodNum";
            this.txtKPeriod.Size = new Size(0x5b, 0x15);
            this.txtKPeriod.TabIndex = 1;
            this.txtKPeriod.Text = "";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(9, 27);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x23, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "O-K线";
            this.tabPage2.Controls.Add(this.chkIPOI);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.cboPriceLine);
            this.tabPage2.Controls.Add(this.cboPriceUpLine);
            this.tabPage2.Location = new Point(4, 0x15);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(420, 0xd3);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "颜色";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.chkIPOI.AutoSize = true;
            this.chkIPOI.Location = new Point(0x33, 0x69);
            this.chkIPOI.Name = "ChkbDisplayMaxMinPoint";
            this.chkIPOI.Size = new Size(0x6c, 0x10);
            this.chkIPOI.TabIndex = 4;
            this.chkIPOI.Text = "显示当前日交易信号";
            this.chkIPOI.UseVisualStyleBackColor = true;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(15, 0x48);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x2f, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "K 线颜色";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(0x1b, 0x27);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x23, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = "D 线颜色";
            this.cboPriceLine.Extended = true;
            this.cboPriceLine.Location = new Point(0x48, 0x40);
            this.cboPriceLine.Name = "cboPriceLineColor";
            this.cboPriceLine.SelectedColor = Color.Cyan;
            this.cboPriceLine.Size = new Size(0x57, 0x1a);
            this.cboPriceLine.TabIndex = 2;
            this.cboPriceUpLine.Extended = true;
            this.cboPriceUpLine.Location = new Point(0x48, 0x20);
            this.cboPriceUpLine.Name = "cboMALineColor";
            this.cboPriceUpLine.SelectedColor = Color.Cyan;
            this.cboPriceUpLine.Size = new Size(0x57, 0x1a);
            this.cboPriceUpLine.TabIndex = 2;
            this.tabPage3.Controls.Add(this.histWu);
            this.tabPage3.Location = new Point(4, 0x15);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(420, 0xd3);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "分布";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.histWu.BackColor = Color.Black;
            this.histWu.Location = new Point(3, 3);
            this.histWu.Name = "histShortLine";
            this.histWu.Size = new Size(0x19e, 0xcd);
            this.histWu.TabIndex = 1;
            this.cboKType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboKType.FormattingEnabled = true;
            this.cboKType.Items.AddRange(new object[] { "KData.MIN1", "KData.MIN5", "KData.MIN15", "KData.MIN30", "KData.MIN60", "KData.DAY", "KData.WEEK", "KData.MONTH", "KData.QUARTER", "KData.YEAR", "KData.TICK" });
            this.cboKType.Location = new Point(50, 0xb9);
            this.cboKType.Name = "cboKType";
            this.cboKType.Size = new Size(0x79, 20);
            this.cboKType.TabIndex = 11;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 0xbd);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x23, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "K线类型";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1bd, 0x110);
            base.Controls.Add(this.tabControl1);
            base.Controls.Add(this.Reset);
            base.Controls.Add(this.Cancel);
            base.Controls.Add(this.OK);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "frmStohasticOsillatorDialog";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "随机指数 O参数";
            base.Load += new EventHandler(this.frmParametersDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
