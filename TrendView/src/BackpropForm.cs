/*
 * Trains a BPChart on a copy of the current stock's closing prices. The layer layout, iteration
 * count and learning rate come from text boxes. During a run the chart raises OnTraining, whose
 * progress goes to the status label, and OnTrainFinished, which restores the button caption. The
 * caption therefore serves as the running flag, and needToStop is the only way this form stops a
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Basics;

namespace TrendView
{
    /// <summary>
    /// BP神经网络: hosts a BPChart over Document.stock's closes. The network is trained on all but
    /// the last checkSize closes, those are the check, and predictionSize values are forecast.
    /// The button caption is the state: a click while training stops it.
    /// </summary>
    public class BackpropForm : Form
    {
        private BPChart bpChart1;
        private TextBox tbLayers;
        private TextBox tbIterations;
        private TextBox tbLearningRate;
        private Button btnTrain;
        private Label labelStatus;

        public BackpropForm()
        {
            InitializeComponent();
        }

        private void btnTrain_Click(object sender, EventArgs e)
        {
            // Any caption other than 训练 means a run is active, so the click asks for a stop; the
            // caption turns back only when OnTrainFinished fires.
            if (btnTrain.Text != "训练")
            {
                bpChart1.needToStop = true;
                return;
            }
            if (Document.stock.dataClose.Count == 0)
            {
                MessageBox.Show("无历史数据", "出错");
                return;
            }
            // A copy of the closes goes into the chart's own fnd, which also holds its drawing
            // buffer.
            bpChart1.fnd.dataClose = new List<double>(Document.stock.dataClose);
            bpChart1.ViewAll();
            bpChart1.layers = tbLayers.Text;
            // int.Parse and double.Parse throw on text they cannot read. By then fnd and layers
            // are already set and the caption is still 训练.
            bpChart1.iterations = int.Parse(tbIterations.Text);
            bpChart1.learningRate = double.Parse(tbLearningRate.Text);
            bpChart1.Train();
            btnTrain.Text = "停止";
        }

        private void bpChart1_OnTraining(object sender, MyTrainingEventArgs e)
        {
            // Shows the iteration, the training error and the prediction error, with the errors to
            // six decimals, for example "120  0.001234  0.004567".
            labelStatus.Text = e.Iteration.ToString() + "  " + e.TrainError.ToString("0.000000") + "  " + e.PredictError.ToString("0.000000");
        }

        private void bpChart1_OnTrainFinished(object sender, EventArgs e)
        {
            btnTrain.Text = "训练";
        }

        private void BackpropForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The training thread checks this after each epoch and then ends.
            bpChart1.needToStop = true;
        }

        private void InitializeComponent()
        {
            this.bpChart1 = new BPChart();
            this.tbLayers = new TextBox();
            this.tbIterations = new TextBox();
            this.tbLearningRate = new TextBox();
            this.btnTrain = new Button();
            this.labelStatus = new Label();
            this.SuspendLayout();

            this.tbLayers.Location = new Point(6, 6);
            this.tbLayers.Name = "tbLayers";
            this.tbLayers.Size = new Size(80, 21);
            this.tbLayers.Text = "10,10,1";
            this.tbIterations.Location = new Point(92, 6);
            this.tbIterations.Name = "tbIterations";
            this.tbIterations.Size = new Size(60, 21);
            this.tbIterations.Text = "3000";
            this.tbLearningRate.Location = new Point(158, 6);
            this.tbLearningRate.Name = "tbLearningRate";
            this.tbLearningRate.Size = new Size(50, 21);
            this.tbLearningRate.Text = "0.1";
            this.btnTrain.Location = new Point(214, 5);
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.Size = new Size(75, 23);
            this.btnTrain.Text = "训练";
            this.btnTrain.Click += new EventHandler(this.btnTrain_Click);
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new Point(296, 10);
            this.labelStatus.Name = "labelStatus";

            this.bpChart1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bpChart1.Location = new Point(0, 34);
            this.bpChart1.Name = "bpChart1";
            this.bpChart1.Size = new Size(788, 535);
            this.bpChart1.OnTraining += new TrainingEventhandler(this.bpChart1_OnTraining);
            this.bpChart1.OnTrainFinished += new EventHandler(this.bpChart1_OnTrainFinished);

            this.ClientSize = new Size(788, 569);
            this.Controls.Add(this.tbLayers);
            this.Controls.Add(this.tbIterations);
            this.Controls.Add(this.tbLearningRate);
            this.Controls.Add(this.btnTrain);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.bpChart1);
            this.Name = "BackpropForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BP神经网络";
            this.FormClosing += new FormClosingEventHandler(this.BackpropForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
