/*
 * Edits the settings of a CR indicator object that the caller places in the public field before
 * showing the dialog. On load the text boxes and color pickers are filled from that object and,
 * when it holds data, a histogram of that data is drawn. OK checks the five numeric fields,
 * records whether anything differs, writes every value back into the same object and closes with
 * OK. Cancel closes without writing, and Default only refills the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;

namespace Basics
{
    public partial class frmCRDialog : Form
    {

        /// <summary>
        /// Must be assigned before the form loads, because the load handler reads it directly; the
        /// caller gets the user's choices by reading this same object afterwards.
        /// </summary>
        public CR indicator; //曾经将其改为了 private类型，但用户选择的参数无法传回

        
        public frmCRDialog()
        {
            InitializeComponent();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Every field is parsed here, before anything is assigned, so an empty, non-numeric or
            // out-of-range (0..65535) entry keeps the dialog open with the indicator unchanged.
            ushort days, m1, m2, m3, m4;
            if (!ushort.TryParse(txtDates.Text, out days) || !ushort.TryParse(txtM1.Text, out m1) || !ushort.TryParse(txtM2.Text, out m2)
                || !ushort.TryParse(txtM3.Text, out m3) || !ushort.TryParse(txtM4.Text, out m4))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }
            // The five parsed numbers and the five picker colors are compared with the indicator's
            // current values; any single difference makes this false.
            bool noChanged = indicator.nDays == days
                && indicator.M1 == m1
                && indicator.M2 == m2
                && indicator.M3 == m3
                && indicator.M4 == m4
                && indicator.pen1.Color == this.cbox1.SelectedColor
                && indicator.pen2.Color == this.cbox2.SelectedColor
                && indicator.pen3.Color == this.cbox3.SelectedColor
                && indicator.pen4.Color == this.cbox4.SelectedColor
                && indicator.pen5.Color == this.cbox5.SelectedColor; 

            if (!noChanged)//参数发生变化
            {
                // This handler only ever sets the flag to true, and the load handler clears it, so
                // after the dialog it tells whether this session changed anything.
                indicator.IsParaChanged = true;
            }

            //将各控件中的数据取出
            indicator.nDays = days;
            indicator.M1 = m1;
            indicator.M2 = m2;
            indicator.M3 = m3;
            indicator.M4 = m4;
            
            indicator.pen1.Color = this.cbox1.SelectedColor;
            indicator.pen2.Color = this.cbox2.SelectedColor;
            indicator.pen3.Color = this.cbox3.SelectedColor;
            indicator.pen4.Color = this.cbox4.SelectedColor;
            indicator.pen5.Color = this.cbox5.SelectedColor;

            // The list position is cast straight to KType, so the eleven entries match KType
            // values 0 through 10 in order, as in the load handler.
            indicator.ktype = (KType)cboType.SelectedIndex;  //周期来自为下拉框

            // Setting DialogResult on a modal form closes it and returns this value from
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 控件的初始值取自 indicator对象的属性
        /// </summary>
        private void frmMADialog_Load(object sender, EventArgs e)
        {
            // Cleared here so that a later OK with identical values leaves it false.
            indicator.IsParaChanged = false;//设置为参数不发生变化，以便于应用旧图表

            this.txtDates.Text = indicator.nDays.ToString();
            this.txtM1.Text = indicator.M1.ToString();
            this.txtM2.Text = indicator.M2.ToString();
            this.txtM3.Text = indicator.M3.ToString();
            this.txtM4.Text = indicator.M4.ToString();

            this.cbox1.SelectedColor = indicator.pen1.Color;
            this.cbox2.SelectedColor = indicator.pen2.Color;
            this.cbox3.SelectedColor = indicator.pen3.Color;
            this.cbox4.SelectedColor = indicator.pen4.Color;
            this.cbox5.SelectedColor = indicator.pen5.Color;

            //为ColorComboBox对象重绘
            this.cbox1.Refresh();
            this.cbox2.Refresh();
            this.cbox3.Refresh();
            this.cbox4.Refresh();
            this.cbox5.Refresh();

            // Tool.Hist returns the array to draw and also fills minvalue and maxvalue through
            // ref; the chart gets all three before Draw.
            if (indicator.listdata.Count > 0)
            {
                double minvalue=0, maxvalue=0;
                double[] array=Tool.Hist(indicator.listdata, 100, ref minvalue, ref maxvalue);
                this.histChart1.hist=array;
                this.histChart1.minvalue = minvalue;
                this.histChart1.maxvalue = maxvalue;
                this.histChart1.Draw();
            }

            // Set last, from the stored KType value cast to a list position.
            this.cboType.SelectedIndex = (int)indicator.ktype;
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // These values only reach the indicator if the user then presses OK.
            this.txtDates.Text = "26";
            this.txtM1.Text = "5";
            this.txtM2.Text = "10";
            this.txtM3.Text = "20";
            this.txtM4.Text = "40";

            this.cbox1.SelectedColor = Color.White;
            this.cbox2.SelectedColor = Color.Yellow;
            this.cbox3.SelectedColor = Color.Magenta;
            this.cbox4.SelectedColor = Color.Lime;
            this.cbox5.SelectedColor = Color.Gray;

            //为ColorComboBox对象重绘
            this.cbox1.Refresh();
            this.cbox2.Refresh();
            this.cbox3.Refresh();
            this.cbox4.Refresh();
            this.cbox5.Refresh();
        }


    }
}
