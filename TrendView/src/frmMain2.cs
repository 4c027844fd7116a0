/*
 * Main window of a trend chart tool. It loads a price series into the shared Document.stock,
 * copies control settings into chartMain and into the stock flags, and runs training and
 * prediction views on the chart. Settings are kept in stock.txt next to the executable:
 * SaveSettings writes one value per line when the form closes, and OnFormLoad reads them back in
 * the same fixed order, so the two lists must always change together. ReadData is where new data
 * enters, whether from the open dialog, the menu or drag-and-drop. Button captions hold the
 * training and view state, and chart events update the captions, labels and scroll bar.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Basics;

namespace TrendView
{
    public partial class frmMain2 : Form
    {
        private System.ComponentModel.IContainer components = null;
        public bool IsRecognizing = false;
        public frmMain2()
        {
            InitializeComponent();
        }

        #region Events Callback

        /// <summary>
        /// Runs once at load. It prepares the tabs, shows a notice once a cutoff date has passed,
        /// subscribes to chart events, and then restores window bounds and control values from
        /// stock.txt if that file exists.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Selects every tab page in turn, which leaves the last tab selected unless a saved
            // tab index is restored further down.
            for (int i = 0; i < mainTabs.TabCount; i++)
            {
                mainTabs.SelectedIndex = i;
            }

            // The notice appears at every start once the current time is past this fixed cutoff.
            // OnUpdateNoticeClick makes the same check.
            DateTime dt = new DateTime(2011, 12, 31);
            if (DateTime.Now > dt)
           {
               MessageBox.Show("更新版已发布，请转移到官方网站下载：www.vendor.example", "试用提示");
            }

            // Chart scroll, training progress and training end are reported back through these
            // handlers. They are attached before the settings file is read, so they stay attached
            // even when that file is missing or bad.
            chartMain.OnScrolled += new ScrolledEventhandler(HandleScrolled);
            chartMain.OnTraining += new TrainingEventhandler(HandleTraining);
            chartMain.OnTrainFinished += new System.EventHandler(HandleTrainFinished);

            this.AllowDrop = true;

            //read configuration
            string file = Application.ExecutablePath;
            // Keeps the executable's folder including the trailing backslash, so
            // "C:\app\trend.exe" becomes "C:\app\", and the settings file name is appended to it.
            file = file.Substring(0, file.LastIndexOf("\\") + 1);
            // With no settings file, every control keeps its designer default.
            if (!File.Exists(file + "stock.txt")) return;
            StreamReader mystream = new StreamReader(file + "stock.txt", System.Text.Encoding.Default);
            try
            {
                string line="";
                Point location;
                // The first line holds the version written by SaveSettings. It is read to move
                // past it, and its value is not applied.
                line = mystream.ReadLine().Split('=')[1];

                location = new Point();
                // The next four lines are "key=value". Only the text after '=' is parsed, in the
                // order X, Y, width, height.
                line = mystream.ReadLine().Split('=')[1];
                location.X = int.Parse(line);
                line = mystream.ReadLine().Split('=')[1];
                location.Y = int.Parse(line);
                line = mystream.ReadLine().Split('=')[1];
                this.Width = int.Parse(line);
                line = mystream.ReadLine().Split('=')[1];
                this.Height = int.Parse(line);
                // Manual start position is required, or the form would ignore the Location
                // assigned next.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = location;

                // From here each line is a bare value with no key, in exactly the order
                // SaveSettings writes them. Inserting or removing one shifts every later value
                // onto the wrong control.
                comboSymbol.Text = mystream.ReadLine();
                checkSizeBox.Text = mystream.ReadLine();
                comboChartType.Text = mystream.ReadLine();
                comboLevel.Text = mystream.ReadLine();
                comboTrendScale.Text = mystream.ReadLine();
                comboTrendSource.Text = mystream.ReadLine();

                checkShowGrid.Checked = bool.Parse(mystream.ReadLine());
                checkSmoothLines.Checked = bool.Parse(mystream.ReadLine());
                checkAutoScale.Checked = bool.Parse(mystream.ReadLine());
                checkShowLegend.Checked = bool.Parse(mystream.ReadLine());
                bpDataCheck.Checked = bool.Parse(mystream.ReadLine());
                checkPulseEnabled.Checked = bool.Parse(mystream.ReadLine());
                checkAttachChart.Checked = bool.Parse(mystream.ReadLine());
                checkIncludeAppendix.Checked = bool.Parse(mystream.ReadLine());
                checkIncludeSummary.Checked = bool.Parse(mystream.ReadLine());
                checkAttachData.Checked = bool.Parse(mystream.ReadLine());
                checkSplitLocked.Checked = bool.Parse(mystream.ReadLine());

                comboLanguage.Text = mystream.ReadLine();
                // Stored as a number because SaveSettings writes SelectedIndex, not the text.
                comboBorderCount.SelectedIndex = int.Parse(mystream.ReadLine());
                comboDensity.Text = mystream.ReadLine();
                checkHighContrast.Checked = bool.Parse(mystream.ReadLine());

                comboRange.Text = mystream.ReadLine();
                checkIncludeHeaders.Checked = bool.Parse(mystream.ReadLine());
                radioCsv.Checked = bool.Parse(mystream.ReadLine());
                radioPdf.Checked = bool.Parse(mystream.ReadLine());

                line1Radio.Checked = bool.Parse(mystream.ReadLine());
                line2Radio.Checked = bool.Parse(mystream.ReadLine());
                line3Radio.Checked= bool.Parse(mystream.ReadLine());

                comboAlertSeverity.Text = mystream.ReadLine();
                comboLogLevel.Text = mystream.ReadLine();

                normalizeMode1Radio.Checked = bool.Parse(mystream.ReadLine());
                normalizeMode2Radio.Checked = bool.Parse(mystream.ReadLine());
                distanceMode1Radio.Checked = bool.Parse(mystream.ReadLine());

                distanceMode2Radio.Checked = bool.Parse(mystream.ReadLine());
                distanceMode3Radio.Checked = bool.Parse(mystream.ReadLine());
                checkLogWrap.Checked = bool.Parse(mystream.ReadLine());
                checkLogTimestamps.Checked = bool.Parse(mystream.ReadLine());
                checkSizeComboBox.Text = mystream.ReadLine();
                // Restores the tab that was selected at the last close, replacing the last-tab
                // selection made by the loop above.
                mainTabs.SelectedIndex = int.Parse(mystream.ReadLine());

                checkAnimate.Checked=bool.Parse(mystream.ReadLine());
                checkConfirmExit.Checked = bool.Parse(mystream.ReadLine());
                checkOpaque.Checked = bool.Parse(mystream.ReadLine());

                checkAutoUpdate.Checked = bool.Parse(mystream.ReadLine());
                checkRememberMe.Checked = bool.Parse(mystream.ReadLine());
            }
            catch (Exception m)
            {
                // Any failure stops the restore part way. A file with fewer lines makes ReadLine
                // return null and the Split call throw, and a non-boolean value makes bool.Parse
                // throw. Controls assigned before the failure keep their loaded values and the
                // rest keep their defaults.
                MessageBox.Show(m.Message);
            }
            finally
            {
                mystream.Close();
            }
        }
        
        /// <summary>
        /// Raised by the chart when training ends. It leaves the same captions and predicted view
        /// as cancelling in OnTrainClick, so the next click on buttonApply starts a new run.
        /// </summary>
        private void HandleTrainFinished(object sender, EventArgs e)
        {
            buttonApply.Text = "重新识别";
            chartMain.IsPridictView = true;
            chartMain.Draw();
            buttonRefresh.Text = "切换到参考趋势";
        }

        /// <summary>
        /// Shows training progress from the chart: iteration count, training error and prediction
        /// error, each error with six decimals, so 0.0123 is shown as "0.012300".
        /// </summary>
        private void HandleTraining(object sender, MyTrainingEventArgs e)
        {
            iterationLabel.Text = e.Iteration.ToString();
            labelCursor.Text = e.TrainError.ToString("0.000000");
            labelStatus.Text = e.PredictError.ToString("0.000000");
        }

        /// <summary>
        /// Keeps the scroll bar in step with the chart's visible range. The thumb sits at the first
        /// visible index and LargeChange equals the visible count, so start 100 and end 149 give a
        /// LargeChange of 50. OnChartScroll turns this back into End = 100 + 50 - 1 = 149.
        /// </summary>
        private void HandleScrolled(object sender, MyScrollEventArgs e)
        {
            chartScrollBar.Value = e.start;
            chartScrollBar.LargeChange = e.end - e.start + 1;
        }

        /// <summary>
        /// Form-closing handler. It writes every persisted setting in the order OnFormLoad reads
        /// them and then ends the process.
        /// </summary>
        private void SaveSettings(object sender, FormClosingEventArgs e)
        {
            try
            {
                string file = Application.ExecutablePath;
                file = file.Substring(0, file.LastIndexOf("\\") + 1);
                StreamWriter mystream = new StreamWriter(file + "stock.txt", false, System.Text.Encoding.Default);

                // The version line comes first because OnFormLoad skips exactly one line before
                // the bounds.
                mystream.WriteLine("version=" + "1.01.03");
                // When maximized or minimized, the location and size come from RestoreBounds, so the
                // next start uses the normal-window bounds.
                if (this.WindowState == FormWindowState.Normal)
                {
                    mystream.WriteLine("location=" + this.Location.X.ToString());
                    mystream.WriteLine("location=" + this.Location.Y.ToString());
                    mystream.WriteLine("size=" + this.Width.ToString());
                    mystream.WriteLine("size=" + this.Height.ToString());
                }
                else
                {
                    mystream.WriteLine("location=" + this.RestoreBounds.Location.X.ToString());
                    mystream.WriteLine("location=" + this.RestoreBounds.Location.Y.ToString());
                    mystream.WriteLine("size=" + this.RestoreBounds.Width.ToString());
                    mystream.WriteLine("size=" + this.RestoreBounds.Height.ToString());
                }

                // Bare values follow. This list must match the read order in OnFormLoad line for
                // line.
                mystream.WriteLine(comboSymbol.Text);
                mystream.WriteLine(checkSizeBox.Text);
                mystream.WriteLine(comboChartType.Text);
                mystream.WriteLine(comboLevel.Text);
                mystream.WriteLine(comboTrendScale.Text);
                mystream.WriteLine(comboTrendSource.Text);

                mystream.WriteLine(checkShowGrid.Checked.ToString());
                mystream.WriteLine(checkSmoothLines.Checked.ToString());
                mystream.WriteLine(checkAutoScale.Checked.ToString());
                mystream.WriteLine(checkShowLegend.Checked.ToString());
                mystream.WriteLine(bpDataCheck.Checked.ToString());
                mystream.WriteLine(checkPulseEnabled.Checked.ToString());
                mystream.WriteLine(checkAttachChart.Checked.ToString());
                mystream.WriteLine(checkIncludeAppendix.Checked.ToString());
                mystream.WriteLine(checkIncludeSummary.Checked.ToString());
                mystream.WriteLine(checkAttachData.Checked.ToString());
                mystream.WriteLine(checkSplitLocked.Checked.ToString());

                mystream.WriteLine(comboLanguage.Text);
                mystream.WriteLine(comboBorderCount.SelectedIndex);
                mystream.WriteLine(comboDensity.Text);
                mystream.WriteLine(checkHighContrast.Checked.ToString());

                mystream.WriteLine(comboRange.Text);
                mystream.WriteLine(checkIncludeHeaders.Checked.ToString());
                mystream.WriteLine(radioCsv.Checked.ToString());
                mystream.WriteLine(radioPdf.Checked.ToString());

                mystream.WriteLine(line1Radio.Checked.ToString());
                mystream.WriteLine(line2Radio.Checked.ToString());
                mystream.WriteLine(line3Radio.Checked.ToString());

                mystream.WriteLine(comboAlertSeverity.Text);
                mystream.WriteLine(comboLogLevel.Text);

                mystream.WriteLine(normalizeMode1Radio.Checked.ToString());
                mystream.WriteLine(normalizeMode2Radio.Checked.ToString());
                mystream.WriteLine(distanceMode1Radio.Checked.ToString());

                mystream.WriteLine(distanceMode2Radio.Checked.ToString());
                mystream.WriteLine(distanceMode3Radio.Checked.ToString());
                mystream.WriteLine(checkLogWrap.Checked.ToString());
                mystream.WriteLine(checkLogTimestamps.Checked.ToString());
                mystream.WriteLine(checkSizeComboBox.Text);
                mystream.WriteLine(mainTabs.SelectedIndex.ToString());

                mystream.WriteLine(checkAnimate.Checked.ToString());
                mystream.WriteLine(checkConfirmExit.Checked.ToString());
                mystream.WriteLine(checkOpaque.Checked.ToString());

                mystream.WriteLine(checkAutoUpdate.Checked.ToString());
                mystream.WriteLine(checkRememberMe.Checked.ToString());

                mystream.Close();
            }
            catch
            {
            }

            // Ends the process whether or not the write succeeded, because the empty catch above
            // swallows any write error.
            Environment.Exit(Environment.ExitCode);
            Application.Exit();
        }

        /// <summary>
        /// Parses a double and returns 0 for any failure, including null or non-numeric text such
        /// as "abc".
        /// </summary>
        private double ParseDoubleOrZero(string s)
        {
            try
            {
                double d = double.Parse(s);
                return d;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// refreshTimer ticks every 60 seconds; nothing in the form shows a job for it.
        /// </summary>
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {

        }

        private void NoOpHandlerA(object sender, EventArgs e)
        {
           
        }

        private void NoOpHandlerB(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Toggles training. With no loaded data it only shows an error. Otherwise the caption
        /// decides between starting a run and stopping one.
        /// </summary>
        private void OnTrainClick(object sender, EventArgs e)
        {
            //read data
            if (Document.stock.dataClose.Count == 0) 
            {
                MessageBox.Show("无历史数据", "出错");
                return;
            }

            // The caption is the state. "取消" means training is running, so this click stops it.
            // Any other caption, the first "決策" included, means idle, so this click starts training.
            if (buttonApply.Text != "取消")
            {
                // Copies the network settings from the controls into the chart before training. A
                // non-numeric value in any of these combos makes int.Parse or double.Parse throw,
                // and that exception is not caught here.
                chartMain.layers = comboSymbol.Text;
                chartMain.checkSize = int.Parse(checkSizeBox.Text);
                chartMain.predictionSize = int.Parse(comboLevel.Text);
                chartMain.learningRate = double.Parse(comboTrendScale.Text);
                chartMain.momentum = double.Parse(comboTrendSource.Text);
                chartMain.BpStartSize = bpStartTrackBar.Value;
                chartMain.iterations = int.Parse(comboChartType.Text);
                chartMain.IsRandomTrain=radioPdf.Checked;
                chartMain.IsRecursivePridction=checkIncludeHeaders.Checked;
                // Clears the stop flag before Train so that a stop requested in an earlier run
                // does not end this one at once.
                chartMain.needToStop = false;
                chartMain.Train();
                // Setting the cancel caption is what makes the next click take the stop branch.
                // The fitted view is shown while the run proceeds.
                buttonApply.Text = "取消";
                chartMain.IsPridictView = false;
                chartMain.Draw();
                buttonRefresh.Text = "切换到神经网络拟合序列";
            }
            else
            {
                // Asks the chart to stop through its flag and switches to the predicted view,
                // leaving the same state as HandleTrainFinished.
                chartMain.needToStop = true;
                buttonApply.Text = "重新识别";
                chartMain.IsPridictView = true;
                chartMain.Draw();
                buttonRefresh.Text = "切换到参考趋势";
            }
        }

        /// <summary>
        /// Switches chartMain between its two views. The current caption tells which view is
        /// showing, and each branch sets the caption that selects the other view on the next click.
        /// </summary>
        private void OnPredictClick(object sender, EventArgs e)
        {
            if (buttonRefresh.Text == "切换到神经网络拟合序列")
            {
                chartMain.IsPridictView = true;
                chartMain.Draw();
                buttonRefresh.Text = "切换到参考趋势";
            }
            else
            {
                chartMain.IsPridictView = false;
                chartMain.Draw();
                buttonRefresh.Text = "切换到神经网络拟合序列";
            }
        }

        /// <summary>
        /// Mirrors the trackbar position in its label. The trackbar value is read as BpStartSize
        /// when training starts.
        /// </summary>
        private void OnBpStartChanged(object sender, EventArgs e)
        {
            bpStartLabel.Text = bpStartTrackBar.Value.ToString();
        }

        /// <summary>
        /// This and the following check handlers each copy one checkbox into a drawing flag on
        /// Document.stock and redraw. ReadData copies the same checkbox-to-flag pairs when data
        /// loads, so a change to a pairing must be made in both places.
        /// </summary>
        private void OnDataCheckChanged(object sender, EventArgs e)
        {
            Document.stock.IsDrawData = checkLogWrap.Checked;
            chartMain.Draw();
        }

        private void OnRecognizeCheckChanged(object sender, EventArgs e)
        {
            Document.stock.IsDrawRecognize = checkLogTimestamps.Checked;
            chartMain.Draw();
        }

        private void OnMedianCheckChanged(object sender, EventArgs e)
        {
            Document.stock.IsDrawMedian = checkAutoScale.Checked;
            chartMain.Draw();
        }

        private void OnMeanCheckChanged(object sender, EventArgs e)
        {
            Document.stock.IsDrawMean = checkShowLegend.Checked;
            chartMain.Draw();
        }

        private void OnKPercentCheckChanged(object sender, EventArgs e)
        {
            Document.stock.IsDrawKPercent = checkConfirmExit.Checked;
            chartMain.Draw();
        }

        private void OnBpDataCheckChanged(object sender, EventArgs e)
        {
            Document.stock.IsDrawBpData = bpDataCheck.Checked;
            chartMain.Draw();
        }

        private void OnMouseValueCheckChanged(object sender, EventArgs e)
        {
            Document.stock.IsDrawMouseValue = checkShowGrid.Checked;
            chartMain.Draw();
        }

        private void OnErrorCheckChanged(object sender, EventArgs e)
        {
            Document.stock.IsDrawError = checkPulseEnabled.Checked;
            chartMain.Draw();
        }

        private void NoOpHandlerC(object sender, EventArgs e)
        {

        }

        private void NoOpHandlerD(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads a data file into Document.stock and resets the chart state. The finally block runs
        /// even if reading throws, so the chart is rebuilt from whatever dataClose holds
        /// afterwards. It does nothing when dataClose is empty.
        /// </summary>
        public void ReadData(string file)
        {
            try
            {
                Document.stock.ReadFile(file, "", "");
                // Reinitialises the two secondary charts and clears what they have drawn, so
                // results from the previous file do not stay on screen.
                chartTertiary.fnd.Initial();
                chartSecondary.fnd.Initial();
                chartTertiary.CreateGraphics().Clear(chartTertiary.BackColor);
                chartSecondary.CreateGraphics().Clear(chartTertiary.BackColor);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (Document.stock.dataClose.Count > 0)
                {
                    bpStartTrackBar.Minimum = 0;
                    // The trackbar range leaves room for the chart window and check size after the
                    // start point. For example, 500 points with a window of 30 and a check size of
                    // 10 give a maximum of 460.
                    bpStartTrackBar.Maximum = Document.stock.dataClose.Count - chartMain.windowSize - chartMain.checkSize;

                    // "全部" uses the whole series as the window. Any other text must parse as an
                    // integer. If no line radio is checked, LineNum keeps its earlier value.
                    Document.stock.windowsize = comboRange.Text == "全部" ? Document.stock.dataClose.Count : int.Parse(comboRange.Text);
                    if (line1Radio.Checked) Document.stock.LineNum = 1;
                    if (line2Radio.Checked) Document.stock.LineNum = 2;
                    if (line3Radio.Checked) Document.stock.LineNum = 3;

                    Document.stock.IsDrawData = checkLogWrap.Checked;
                    Document.stock.IsDrawMean = checkShowLegend.Checked;
                    Document.stock.IsDrawMedian = checkAutoScale.Checked;
                    Document.stock.IsDrawBpData = bpDataCheck.Checked;
                    Document.stock.IsDrawMouseValue = checkShowGrid.Checked;
                    Document.stock.IsDrawRecognize = checkLogTimestamps.Checked;
                    Document.stock.IsDrawKPercent = checkConfirmExit.Checked;

                    // Binds the chart to the shared stock object and shows the full range, from
                    // index 0 to Count - 1, with a forced full redraw in the fitted view.
                    chartMain.fnd = Document.stock;
                    chartMain.Start = 0;
                    chartMain.End = Document.stock.dataClose.Count - 1;
                    chartMain.ForceRedrawOnce = true;
                    chartMain.IsPridictView = false;
                    chartMain.Draw();

                    buttonRefresh.Text = "重新识别";

                    // The scroll bar covers every data index. HandleScrolled later sets its value
                    // and page size from the chart.
                    chartScrollBar.Minimum = 0;
                    chartScrollBar.Maximum = Document.stock.dataClose.Count - 1;
                }
            }
        }

        /// <summary>
        /// Lets the user pick a .txt file and loads it through ReadData. Cancelling the dialog
        /// changes nothing.
        /// </summary>
        private void OnOpenFileClick(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "标准数据格式(*.txt)|*.TXT";
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ReadData(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Loads each dropped file whose extension is .txt or .xml, ignoring case. Several matching
        /// files are read one after another, so the chart ends up showing the last one.
        /// </summary>
        private void OnFormDragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            int NumItems = files.Length;//代表拖入文件的个数
            for (int i = 0; i < NumItems; i++)
            {
                string path = files.GetValue(i).ToString();
                string fileExtension = System.IO.Path.GetExtension(path);
                string filename = System.IO.Path.GetFileNameWithoutExtension(path);

                if (fileExtension.ToUpper() == ".TXT" || fileExtension.ToUpper() == ".XML")
                {
                    ReadData(path);
                }
            }
        }

        /// <summary>
        /// Accepting file drops here is what allows OnFormDragDrop to receive them. Any other data
        /// is refused.
        /// </summary>
        private void OnFormDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Sets the chart's visible range from the scroll bar: Value is the first index and
        /// LargeChange is the number of points shown.
        /// </summary>
        private void OnChartScroll(object sender, ScrollEventArgs e)
        {
            chartMain.Start = chartScrollBar.Value;
            chartMain.End = chartScrollBar.Value + chartScrollBar.LargeChange - 1;
            chartMain.Draw();
        }

        /// <summary>
        /// Marks both chart layers for repainting before the draw, so they are rebuilt and not
        /// reused.
        /// </summary>
        private void OnRedrawLayersClick(object sender, EventArgs e)
        {
            chartMain.redrawLayer1 = true;
            chartMain.redrawLayer2 = true;
            chartMain.Draw();
        }

        private void NoOpHandlerE(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The menu entry reuses the button handler, so both take the same dialog and load path.
        /// </summary>
        private void OnOpenFileMenuClick(object sender, EventArgs e)
        {
            OnOpenFileClick(sender, e);
        }

        private void OnFocusChart(object sender, EventArgs e)
        {
            chartMain.Focus();
        }

        /// <summary>
        /// Shows the same notice as OnFormLoad once the same cutoff has passed.
        /// </summary>
        private void OnUpdateNoticeClick(object sender, EventArgs e)
        {
            DateTime dt = new DateTime(2011, 12, 31);
            if (DateTime.Now > dt)
            {
                MessageBox.Show("更新版已发布，请转移到官方网站下载：www.vendor.example", "试用提示");
            }
        }

        /// <summary>
        /// Recomputes the window from the range combo, using the same rule as ReadData, and forces
        /// a full redraw so the new window takes effect.
        /// </summary>
        private void OnWindowSizeChanged(object sender, EventArgs e)
        {
            Document.stock.windowsize = comboRange.Text == "全部" ? Document.stock.dataClose.Count : int.Parse(comboRange.Text);
            chartMain.ForceRedrawOnce = true;
            chartMain.Draw();
        }

        /// <summary>
        /// Runs error detection on the loaded series. Without data it only shows an error. It first
        /// turns error drawing on and refreshes the window size and line number from the controls,
        /// so DetectError uses the current settings and the result is visible after the forced
        /// redraw.
        /// </summary>
        private void OnDetectErrorClick(object sender, EventArgs e)
        {
            if (Document.stock.dataClose.Count == 0)
            {
                MessageBox.Show("无历史数据", "出错");
                return;
            }

            checkPulseEnabled.Checked = true;
            Document.stock.IsDrawError = true;

            Document.stock.windowsize = comboRange.Text == "全部" ? Document.stock.dataClose.Count : int.Parse(comboRange.Text);
            if (line1Radio.Checked) Document.stock.LineNum = 1;
            if (line2Radio.Checked) Document.stock.LineNum = 2;
            if (line3Radio.Checked) Document.stock.LineNum = 3;

            Document.stock.DetectError();

            chartMain.ForceRedrawOnce = true;
            chartMain.Draw();
        }

        #endregion
    }
}
