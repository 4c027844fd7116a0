/*
 * Collects one bar through a date picker and five text boxes and hands it to fnd.AddOneDay. The
 * opener must set fnd, holding at least one bar, before the form loads, since the Load handler
 * reads its last bar to fill the inputs. The OK handler appends only after every box parses as a
 * number and the date passes the order check, then closes with DialogResult.OK; on any failure the
 * form stays open and fnd is unchanged.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TrendView
{
    /// <summary>
    /// 添加一天: appends one bar to fnd, the chart's stock. The boxes start from the last bar: the
    /// next day, and its close as open, high, low and close. The caller redraws the chart.
    /// </summary>
    public class frmAddOne : Form
    {
        public Basics.Stock fnd;
        private DateTimePicker dateTimePicker1;
        private TextBox[] boxes = new TextBox[5];
        private Button btnOK;
        private Button btnCancel;

        public frmAddOne()
        {
            InitializeComponent();
        }

        private void frmAddOne_Load(object sender, EventArgs e)
        {
            int last = fnd.dataClose.Count - 1;
            // Bar labels are yyyyMMdd strings, so the last label is parsed in that exact format
            // and moved one calendar day on.
            dateTimePicker1.Value = DateTime.ParseExact(fnd.datalables[last], "yyyyMMdd", CultureInfo.InvariantCulture).AddDays(1);
            // Boxes 0 to 3, open, high, low and close, all start at the last close.
            for (int i = 0; i < 4; i++)
            {
                boxes[i].Text = fnd.dataClose[last].ToString();
            }
            boxes[4].Text = fnd.dataVolume[last].ToString();
        }

        /// <summary>
        /// The boxes are open, high, low, close and volume. A bar must be dated after the last one,
        /// since the chart keeps its bars in date order.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            double[] v = new double[5];
            for (int i = 0; i < 5; i++)
            {
                if (!double.TryParse(boxes[i].Text, out v[i]))
                {
                    MessageBox.Show("请输入数字", "出错");
                    return;
                }
            }
            string date = dateTimePicker1.Value.ToString("yyyyMMdd");
            // yyyyMMdd strings read as integers order the same way as the days, so the check is a
            // plain integer comparison.
            if (int.Parse(date) <= int.Parse(fnd.datalables[fnd.datalables.Count - 1]))
            {
                MessageBox.Show("日期必须晚于最后一天", "出错");
                return;
            }
            // The boxes go in as open, close, high, low and volume, in that order.
            fnd.AddOneDay(v[0], v[3], v[1], v[2], v[4], date);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.dateTimePicker1 = new DateTimePicker();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.dateTimePicker1.Format = DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new Point(70, 8);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(120, 21);
            this.Controls.Add(MakeLabel("日期", 8));
            this.Controls.Add(this.dateTimePicker1);

            string[] captions = { "开盘", "最高", "最低", "收盘", "成交量" };
            for (int i = 0; i < 5; i++)
            {
                boxes[i] = new TextBox();
                boxes[i].Location = new Point(70, 36 + i * 28);
                boxes[i].Name = "textBox" + (i + 1);
                boxes[i].Size = new Size(120, 21);
                this.Controls.Add(MakeLabel(captions[i], 39 + i * 28));
                this.Controls.Add(boxes[i]);
            }

            this.btnOK.Location = new Point(30, 180);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(115, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(210, 214);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddOne";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加一天";
            this.Load += new EventHandler(this.frmAddOne_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Auto-sized caption at x=10, left of the inputs at x=70; callers pass a top 3 pixels
        /// below their box's top.
        /// </summary>
        private Label MakeLabel(string text, int top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(10, top);
            label.Text = text;
            return label;
        }
    }
}
