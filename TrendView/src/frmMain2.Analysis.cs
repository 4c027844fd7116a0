/*
 * Wires the form's buttons, scroll bars and track bars to analysis of the shared price series in
 * Document.stock and the transform held in Document.fft. Pattern recognition reads window and
 * check sizes from two combo boxes and sets the stock's normalization and distance modes. It then
 * runs Recognize and copies two slices into the tertiary and secondary charts: the latest stretch
 * and the stretch starting at PatternIdx. The spectrum step fills the preview chart and sets the
 * track bar ranges. The frequency and magnitude bars then replace dataClose with filtered data,
 * but only while Document.fft.MagMin is nonzero. Download handlers save fetched text beside the
 * executable and load it through ReadData, and the rise/fall handler writes run-length tables to
 * OverviewTextBox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Basics;
using TrendView.Properties;
using System.Net;
using System.Text;
using System.IO;
using System.Diagnostics;
using myStockLib;

namespace TrendView
{
    public partial class frmMain2 : Form
    {
        #region 型態識別相關成員

        // 型態識別
        private void RunRecognition(object sender, EventArgs e)
        {
            // Every later step indexes into dataClose, so an empty series stops here with a
            // warning.
            if (Document.stock.dataClose.Count == 0)
            {
                MessageBox.Show("沒有個股資料", "警告");
                return;
            }

            // Both scroll handlers call this method on every scroll event, so this flag keeps a
            // run from starting while one is already in progress.
            if (IsRecognizing == true) return;

            // Window and check sizes come from the combo text. Text that is not a number, or sizes
            // that leave the series no stretch before the latest window, get a notice and no run.
            int windowSize, checkSize;
            // Example: with 100 closes, a window of 30 and a check of 10, 100 > 40 passes. With
            // exactly 40 closes it is rejected, because the latest slice would start at index 0
            // and leave nothing before it.
            if (!Int32.TryParse(comboLogLevel.Text, out windowSize) || !Int32.TryParse(checkSizeComboBox.Text, out checkSize)
                || Document.stock.dataClose.Count <= windowSize + checkSize)
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }

            // Set before any work and cleared as the last step, so scroll events raised during the
            // run skip recognition.
            IsRecognizing = true;
            // Each radio pair or triple overwrites the mode only when one of its buttons is
            // checked; if none is checked, the stock keeps whatever mode it had before.
            if (normalizeMode1Radio.Checked == true)
                Document.stock.NormalizeFunc = 1;

            if (normalizeMode2Radio.Checked == true)
                Document.stock.NormalizeFunc = 2;

            if (distanceMode1Radio.Checked == true)
                Document.stock.DistanceFunc = 1;

            if (distanceMode2Radio.Checked == true)
                Document.stock.DistanceFunc = 2;

            if (distanceMode3Radio.Checked == true)
                Document.stock.DistanceFunc = 3;

            // The sizes are stored on the stock before Recognize is called. The slicing loops
            // below read them back from the stock rather than from the local variables.
            Document.stock.PatternRecognizewindowsize = windowSize;
            Document.stock.RecognizeChecksize = checkSize;
            Document.stock.Recognize();

            // Widens the main chart's range, never narrows it, so it reaches back to the matched
            // start and forward to the last bar before the check tail. Example: 100 closes with a
            // check of 10 gives an End of at least 89.
            chartMain.Start = Math.Min(chartMain.Start, Document.stock.PatternIdx);
            chartMain.End = Math.Max(chartMain.End, Document.stock.dataClose.Count - Document.stock.RecognizeChecksize - 1);
            chartMain.ForceRedrawOnce = true;
            checkLogTimestamps.Checked = true;
            Document.stock.IsDrawRecognize = true;
            chartMain.Draw();

            List<double> dataClose = new List<double>();
            List<double> dataOpen = new List<double>();
            List<double> dataHigh = new List<double>();
            List<double> dataLow = new List<double>();
            // Copies the final window+check closes. With 100 closes, a window of 30 and a check of
            // 10, this takes indices 60 through 99.
            for (int i = 0; i < Document.stock.PatternRecognizewindowsize + Document.stock.RecognizeChecksize; i++)
                dataClose.Add(Document.stock.dataClose[Document.stock.dataClose.Count - Document.stock.PatternRecognizewindowsize - Document.stock.RecognizeChecksize + i]);

            // Open, high and low are copied only when dataHigh has entries, using the same index
            // z. dataOpen and dataLow must therefore be at least as long as dataClose whenever
            // dataHigh is non-empty. When dataHigh is empty, those three lists stay empty.
            if (Document.stock.dataHigh.Count != 0)
                for (int i = 0; i < Document.stock.PatternRecognizewindowsize + Document.stock.RecognizeChecksize; i++)
                {
                    int z = Document.stock.dataClose.Count - Document.stock.PatternRecognizewindowsize - Document.stock.RecognizeChecksize + i;
                    dataOpen.Add(Document.stock.dataOpen[z]);
                    dataHigh.Add(Document.stock.dataHigh[z]);
                    dataLow.Add(Document.stock.dataLow[z]);
                }


            // The tertiary chart gets its own lists. Its range is the whole slice, and its
            // PatternIdx is 0 because the slice already begins at the window's first bar.
            chartTertiary.fnd.dataClose = dataClose;
            chartTertiary.fnd.dataOpen = dataOpen;
            chartTertiary.fnd.dataHigh = dataHigh;
            chartTertiary.fnd.dataLow = dataLow;
            chartTertiary.Start = 0;
            chartTertiary.End = dataClose.Count - 1;
            chartTertiary.fnd.PatternIdx = 0;
            chartTertiary.fnd.IsDrawRecognize = true;
            chartTertiary.fnd.PatternRecognizewindowsize = windowSize;
            chartTertiary.fnd.RecognizeChecksize = checkSize;
            chartTertiary.ForceRedrawOnce = true;
            chartTertiary.Draw();

            // Copies the window+check closes starting at the matched PatternIdx. Example: a
            // PatternIdx of 20 with sizes 30 and 10 takes indices 20 through 59, so PatternIdx +
            // window + check must not exceed the series length.
            List<double> cdataClose = new List<double>();
            List<double> cdataOpen = new List<double>();
            List<double> cdataHigh = new List<double>();
            List<double> cdataLow = new List<double>();
            for (int i = 0; i < Document.stock.PatternRecognizewindowsize + Document.stock.RecognizeChecksize; i++)
                cdataClose.Add(Document.stock.dataClose[Document.stock.PatternIdx + i]);

            if (Document.stock.dataHigh.Count != 0)
                for (int i = 0; i < Document.stock.PatternRecognizewindowsize + Document.stock.RecognizeChecksize; i++)
                {
                    int z = Document.stock.PatternIdx + i;
                    cdataOpen.Add(Document.stock.dataOpen[z]);
                    cdataHigh.Add(Document.stock.dataHigh[z]);
                    cdataLow.Add(Document.stock.dataLow[z]);
                }


            // The secondary chart is set up the same way as the tertiary one, but holds the
            // matched slice. Both get the same window and check sizes.
            chartSecondary.fnd.dataClose = cdataClose;
            chartSecondary.fnd.dataOpen = cdataOpen;
            chartSecondary.fnd.dataHigh = cdataHigh;
            chartSecondary.fnd.dataLow = cdataLow;
            chartSecondary.Start = 0;
            chartSecondary.End = cdataClose.Count - 1;
            chartSecondary.fnd.PatternIdx = 0;
            chartSecondary.fnd.IsDrawRecognize = true;
            chartSecondary.fnd.PatternRecognizewindowsize = windowSize;
            chartSecondary.fnd.RecognizeChecksize = checkSize;
            chartSecondary.ForceRedrawOnce = true;
            chartSecondary.Draw();
            // Cleared only after both small charts are drawn, which lets the next scroll event run
            // recognition again.
            IsRecognizing = false;
        }


        #endregion

        /// <summary>
        /// Has an empty body; raising this event does nothing.
        /// </summary>
        private void NoOpHandler2(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Starts the executable at this fixed path with fixed arguments, without waiting for it.
        /// If the file is not there, the click does nothing.
        /// </summary>
        private void OpenFirstLinkTarget(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String FileName = "c:\\Windows\\System32\\LiveUpdate.exe";
            String Arguments = "/A /Q /I";
            if (System.IO.File.Exists(FileName))
            {
                Process p = new Process();
                p.StartInfo.FileName = FileName;
                p.StartInfo.Arguments = Arguments;
                p.Start();
            }
        }

        /// <summary>
        /// Works the same way as the first link: the fixed program is started only if the file
        /// exists, and the handler does not wait for it.
        /// </summary>
        private void OpenSecondLinkTarget(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String FileName = "c:\\Windows\\System32\\MRT.exe";
            String Arguments = "/Q /F:Y";

            if (System.IO.File.Exists(FileName))
            {
                Process p = new Process();
                p.StartInfo.FileName = FileName;
                p.StartInfo.Arguments = Arguments;
                p.Start();
            }
        }


        /// <summary>
        /// The scroll value goes into the combo text first because RunRecognition parses that text,
        /// not the scroll bar. The text box is therefore what recognition actually uses.
        /// </summary>
        private void OnWindowSizeScroll(object sender, ScrollEventArgs e)
        {
            comboLogLevel.Text = scrollSecondary.Value.ToString();
            this.Invalidate();
            if (IsRecognizing == false)
                RunRecognition(sender, e);
        }

        /// <summary>
        /// Mirrors the check-size scroll bar into its combo text, then reruns recognition from that
        /// text, as the window-size handler does.
        /// </summary>
        private void OnCheckSizeScroll(object sender, ScrollEventArgs e)
        {
            checkSizeComboBox.Text = checkSizeScrollBar.Value.ToString();
            this.Invalidate();
            if (IsRecognizing == false)
                RunRecognition(sender, e);
        }

        private void ZoomInClicked(object sender, EventArgs e)
        {
            // Zoom in and zoom out both pass 0.8 to the main chart.
            this.chartMain.ZoomInAt(0.8);
        }

        private void ZoomOutClicked(object sender, EventArgs e)
        {
            this.chartMain.ZoomOutAt(0.8);
        }
        #region FFT
        private void ComputeSpectrum(object sender, EventArgs e)
        {
            if (Document.stock.dataClose.Count == 0)
            {
                MessageBox.Show("沒有個股資料", "警告");
                return;
            }

            // A fresh Stock holds only the log magnitudes, stored in dataClose, so the preview
            // chart can draw the spectrum as if it were a price line.
            Basics.Stock fndData = new Basics.Stock();
            fndData.dataClose = Document.fft.GetLogMagnitude(Document.stock.dataClose.ToArray());

            // The text boxes show the raw MagMin and MagMax. ApplyMagnitudeFilter later parses
            // these boxes as its thresholds.
            magMinTextBox.Text = Document.fft.MagMin.ToString();
            magMaxTextBox.Text = Document.fft.MagMax.ToString();
            this.chartPreview.fnd = fndData;
            this.chartPreview.ForceRedrawOnce = true;
            this.chartPreview.Start = 0;
            this.chartPreview.End = fndData.dataClose.Count - 1;
            this.chartPreview.Draw();

            // The frequency text boxes start at 1 and the FixedData length. Both bars span 0 to
            // that length, and only the high bar is moved to its maximum here.
            lowFrequencyTextBox.Text = "1";
            highFrequencyTextBox.Text = Document.fft.FixedData.Length.ToString();

            lowFrequencyTrackBar.SetRange(0, Document.fft.FixedData.Length);
            highFrequencyTrackBar.SetRange(0, Document.fft.FixedData.Length);
            highFrequencyTrackBar.Value = Document.fft.FixedData.Length;
        }

        private void OnLowFrequencyTick(object sender, EventArgs e)
        {
            // Keeps the low bound at least 10 below the high bound by stepping the moved bar back
            // one SmallChange, but not below its minimum.
            if (lowFrequencyTrackBar.Value >= highFrequencyTrackBar.Value - 10)
            {
                lowFrequencyTrackBar.Value = Math.Max(lowFrequencyTrackBar.Minimum, lowFrequencyTrackBar.Value - lowFrequencyTrackBar.SmallChange);
                return;
            }
            // The text box is updated only after the gap check passes. ApplyFrequencyFilter reads
            // the bounds from the text boxes, so the data flows bar, then text, then filter.
            lowFrequencyTextBox.Text = lowFrequencyTrackBar.Value.ToString();

            // A MagMin of 0 is treated as meaning no spectrum exists yet, so moving the bar then
            // only updates the text.
            if (Document.fft.MagMin != 0)
                ApplyFrequencyFilter(sender, e);
        }

        private void OnHighFrequencyTick(object sender, EventArgs e)
        {
            // Keeps the high bound at least 10 above the low bound by stepping the moved bar
            // forward one SmallChange, but not above its maximum.
            if (lowFrequencyTrackBar.Value >= highFrequencyTrackBar.Value - 10)
            {
                highFrequencyTrackBar.Value = Math.Min(highFrequencyTrackBar.Maximum, highFrequencyTrackBar.Value + highFrequencyTrackBar.SmallChange);
                return;
            }
            // As with the low bar, the text is updated before filtering because the filter parses
            // the text box.
            highFrequencyTextBox.Text = highFrequencyTrackBar.Value.ToString();

            if(Document.fft.MagMin != 0)
                ApplyFrequencyFilter(sender, e);
        }
        
        /// <summary>
        /// The magnitude bars are read as percentages of the MagMin-to-MagMax span. A move that
        /// leaves them fewer than 10 units apart is stepped back by one SmallChange.
        /// </summary>
        private void OnMagMinTick(object sender, EventArgs e)
        {
            if (magMinTrackBar.Value >= magMaxTrackBar.Value - 10)
            {
                magMinTrackBar.Value -= magMinTrackBar.SmallChange;
                return;
            }
            // Example: with MagMin 2, MagMax 12 and the bar at 30, the threshold is 2 + 10 × 30 /
            // 100 = 5.
            double inter = Document.fft.MagMin + (Document.fft.MagMax - Document.fft.MagMin) * magMinTrackBar.Value / 100.0;            
            magMinTextBox.Text = inter.ToString();

            if(Document.fft.MagMin != 0)
                ApplyMagnitudeFilter(sender, e);
        }

        private void OnMagMaxTick(object sender, EventArgs e)
        {
            if (magMinTrackBar.Value >= magMaxTrackBar.Value - 10)
            {
                magMaxTrackBar.Value += magMaxTrackBar.SmallChange;
                return;
            }
            // Uses the same mapping as the min bar. With MagMin 2, MagMax 12 and the bar at 80,
            // the threshold is 10.
            double inter = Document.fft.MagMin + (Document.fft.MagMax - Document.fft.MagMin) * magMaxTrackBar.Value / 100.0;            
            magMaxTextBox.Text = inter.ToString();

            if(Document.fft.MagMin != 0)
                ApplyMagnitudeFilter(sender, e);
        }
        private void ApplyFrequencyFilter(object sender, EventArgs e)
        {
            // MagMin of zero is the gate used throughout this region for "no FFT data".
            if ((Document.stock.dataClose.Count == 0)|| (Document.fft.MagMin==0))
            {
                MessageBox.Show("沒有個股資料或FFT資料", "警告");
                return;
            }

            // Both bounds come from the text boxes, so bounds typed by hand are used as well as
            // values set from the bars.
            int Id1, Id2;
            if (!Int32.TryParse(lowFrequencyTextBox.Text, out Id1) || !Int32.TryParse(highFrequencyTextBox.Text, out Id2))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }
            // Initial is called before dataClose is replaced, so the filtered series is the last
            // value written to dataClose here. The main chart is then pointed at the same stock
            // object.
            Document.stock.Initial();
            Document.stock.dataClose = Document.fft.GetFrequencyFilterOutData(Id1, Id2);                

            this.chartMain.fnd = Document.stock;
            this.chartMain.ForceRedrawOnce = true;
            this.chartMain.Draw();
        }
        private void ApplyMagnitudeFilter(object sender, EventArgs e)
        {
            if ((Document.stock.dataClose.Count == 0)||(Document.fft.MagMin == 0))
            {
                MessageBox.Show("沒有個股資料或FFT資料", "警告");
                return;
            }

            // Both thresholds are parsed from the text boxes, so values typed by hand are used as
            // well as values set from the bars.
            double Inter1, Inter2;
            if (!Double.TryParse(magMinTextBox.Text, out Inter1) || !Double.TryParse(magMaxTextBox.Text, out Inter2))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }
            // The transform steps run in a fixed order: Process, ForWard, MagnitudeFilter with the
            // two thresholds, then BackWard.
            Document.fft.Process();
            Document.fft.ForWard();            
            Document.fft.MagnitudeFilter(Inter1, Inter2);
            Document.fft.BackWard();
            List<double> Temp = new List<double>();
            Temp.Clear();

            // The loop runs for Data.Length but reads FixedData, so FixedData must be at least as
            // long as Data.
            for (int i = 0; i < Document.fft.Data.Length; i++)
                Temp.Add(Document.fft.FixedData[i]);
            Document.stock.Initial();
            Document.stock.dataClose = Temp;

            this.chartMain.fnd = Document.stock;
            this.chartMain.ForceRedrawOnce = true;
            this.chartMain.Draw();
        }
        #endregion

        /// <summary>
        /// Runs DetectError2 and forces a redraw for the next draw, but does not call Draw itself,
        /// unlike the fourth detector.
        /// </summary>
        private void DetectErrorTwoClick(object sender, EventArgs e)
        {
            Document.stock.DetectError2();
            chartMain.ForceRedrawOnce = true;
            checkPulseEnabled.Checked = true;
        }

        /// <summary>
        /// Runs DetectError3 and marks the chart for a full redraw on its next draw. Like the
        /// second detector, it does not draw here.
        /// </summary>
        private void DetectErrorThreeClick(object sender, EventArgs e)
        {
            Document.stock.DetectError3();
            chartMain.ForceRedrawOnce = true;
            checkPulseEnabled.Checked = true;
        }

        /// <summary>
        /// IsDrawError is set before DetectError4 runs. Unlike the second and third detectors, this
        /// one redraws at once.
        /// </summary>
        private void DetectErrorFourClick(object sender, EventArgs e)
        {
            checkPulseEnabled.Checked = true;
            Document.stock.IsDrawError = true;
            Document.stock.DetectError4();
            chartMain.ForceRedrawOnce = true;
            chartMain.Draw();
        }

        private void DownloadFromFirstSource(object sender, EventArgs e)
        {
            String FileName = stockCodeTextBox.Text;
            // Only text that Tool.IsNumeric accepts is used; it becomes both the query value and
            // the saved file name.
            if (Tool.IsNumeric(FileName) == false)
            {
                Msgfrm.show("請輸入股號");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // 建立所要建立的網址
            String strURL = "http://stock.wearn.com/asp/CBkxCvS.asp?stock=" + FileName + "&from=current&type=D&range=1D";
            // 最終僅僅接到資料的資料
            String strResult = "";
            // Makes up to five attempts. Only a WebException counts as a failure; any other
            // exception leaves the handler. A successful read breaks out with the response text.
            int CntTry = 0;
            do
            {
                try
                {
                    // 建立請求
                    WebRequest wrGetURL = WebRequest.Create(strURL);

                    // 取得請求回應
                    WebResponse theResponse = wrGetURL.GetResponse();

                    // 取得回應串流
                    Stream objStream = theResponse.GetResponseStream();

                    // The response is decoded with the system default encoding but written back
                    // out as UTF-8 below.
                    StreamReader SR = new StreamReader(objStream, System.Text.Encoding.Default);

                    strResult = SR.ReadToEnd();
                    theResponse.Close();
                    break;
                }
                catch (WebException)
                {
                    CntTry++;
                }

            } while (CntTry < 5);

            // CntTry reaches 5 only when all five attempts threw a WebException, since success
            // breaks out earlier.
            if (CntTry == 5)
            {
                Msgfrm.show("無法擷取資料");
                Cursor.Current = Cursors.Default;
                return;
            }

            String CurrentPath = Application.ExecutablePath;
            // Saves next to the executable, in the OnlineData folder that ships there.
            CurrentPath = CurrentPath.Substring(0, CurrentPath.LastIndexOf("\\") + 1);
            String SavePathFile = CurrentPath + "OnlineData\\" + FileName + ".txt";
            // The false argument overwrites any earlier file saved for the same stock code.
            StreamWriter SW = new StreamWriter(SavePathFile, false, System.Text.Encoding.UTF8);
            SW.Write(strResult);
            SW.Close();

            // The data is loaded from the saved file rather than from the string in memory, so the
            // loaded data and the file on disk match.
            ReadData(SavePathFile);
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Works the same way as the first source. It differs only in the query parameters and in
        /// saving with a .rose extension, and that path is what ReadData receives.
        /// </summary>
        private void DownloadFromSecondSource(object sender, EventArgs e)
        {
            String FileName = stockCodeTextBox.Text;
            if (Tool.IsNumeric(FileName) == false)
            {
                Msgfrm.show("請輸入股號");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // 建立所要建立的網址
            String strURL = "http://stock.wearn.com/asp/CBkxCvS.asp?stock=" + FileName + "&from=current&type=R&range=1Y";
            // 最終僅僅接到資料的資料
            String strResult = "";
            int CntTry = 0;
            do
            {
                try
                {
                    // 建立請求
                    WebRequest wrGetURL = WebRequest.Create(strURL);

                    // 取得請求回應
                    WebResponse theResponse = wrGetURL.GetResponse();

                    // 取得回應串流
                    Stream objStream = theResponse.GetResponseStream();

                    StreamReader SR = new StreamReader(objStream, System.Text.Encoding.Default);

                    strResult = SR.ReadToEnd();
                    theResponse.Close();
                    break;
                }
                catch (WebException)
                {
                    CntTry++;
                }

            } while (CntTry < 5);

            if (CntTry == 5)
            {
                Msgfrm.show("無法擷取資料");
                Cursor.Current = Cursors.Default;
                return;
            }
            String CurrentPath = Application.ExecutablePath;
            CurrentPath = CurrentPath.Substring(0, CurrentPath.LastIndexOf("\\") + 1);
            String SavePathFile = CurrentPath + "OnlineData\\" + FileName + ".rose";
            StreamWriter SW = new StreamWriter(SavePathFile, false, System.Text.Encoding.UTF8);
            SW.Write(strResult);
            SW.Close();

            ReadData(SavePathFile);
            Cursor.Current = Cursors.Default;

        }

        private void NoOpHandlerTwo(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Plays the main chart forward with a step of 10; the backward button passes -10.
        /// </summary>
        private void PlayForward(object sender, EventArgs e)
        {
            chartMain.Play(10);
        }

        private void PlayBackward(object sender, EventArgs e)
        {
            chartMain.Play(-10);
        }

        private void ComputeRiseFallStatistics(object sender, EventArgs e)
        {
            // The differences are computed only when dataRiseDown is empty; a list that already
            // has entries is used as it is.
            String strResult = "";
            // 漲跌: 每根收盤與前一根收盤之差
            if (Document.stock.dataRiseDown.Count == 0)
                for (int i = 1; i < Document.stock.dataClose.Count; i++)
                    Document.stock.dataRiseDown.Add(Document.stock.dataClose[i] - Document.stock.dataClose[i - 1]);
            // The list is still empty when the series has fewer than two closes.
            if (Document.stock.dataRiseDown.Count == 0)
            {
                MessageBox.Show("沒有個股資料", "警告");
                return;
            }
            // A difference of exactly zero counts as a fall in these totals. So RiseCount +
            // DownCount always equals the number of differences.
            double RiseCount = 0;
            double DownCount = 0;

            for (int i = 0; i < Document.stock.dataRiseDown.Count; i++)
            {
                if (Document.stock.dataRiseDown[i] > 0)
                    RiseCount++;
                else
                    DownCount++;
            }

            // 尋找連漲數目 與 連跌的數目
            List<int> RiseCnt = new List<int>();
            List<int> DownCnt = new List<int>();
            int TempRiseCnt = 0;
            int TempDownCnt = 0;

            // A rise run ends at any difference that is zero or negative. A run still open after
            // the loop is added afterwards. Example: differences +1, +2, 0, −1, −3, +4 give rise
            // runs 2 and 1.
            for (int i = 0; i < Document.stock.dataRiseDown.Count; i++)
            {
                if (Document.stock.dataRiseDown[i] > 0)
                    TempRiseCnt++;
                else
                {
                    if (TempRiseCnt != 0)
                        RiseCnt.Add(TempRiseCnt);
                    TempRiseCnt = 0;
                }
            }
            if (TempRiseCnt != 0)
                RiseCnt.Add(TempRiseCnt);

            // Fall runs use strict < 0, so zero ends both kinds of run. In the example above, the
            // fall runs are just one run of length 2.
            for (int i = 0; i < Document.stock.dataRiseDown.Count; i++)
            {
                if (Document.stock.dataRiseDown[i] < 0)
                    TempDownCnt++;
                else
                {
                    if (TempDownCnt != 0)
                        DownCnt.Add(TempDownCnt);
                    TempDownCnt = 0;
                }
            }
            if (TempDownCnt != 0)
                DownCnt.Add(TempDownCnt);


            // Runs of 20 or more are left out of these tables. Only lengths 1 to 19 are printed
            // below.
            int[] RiseResult = new int[20];
            int[] DownResult = new int[20];

            // Each table is indexed by run length. Slot 0 is never filled because every run is at
            // least 1 long.
            for (int i = 0; i < RiseCnt.Count; i++)
                if (RiseCnt[i] < 20) RiseResult[RiseCnt[i]]++;
            for (int i = 0; i < DownCnt.Count; i++)
                if (DownCnt[i] < 20) DownResult[DownCnt[i]]++;


            // The rise and fall percentages divide by the close count, not the difference count.
            // Example: 101 closes with 60 rises prints 59.4%.
            strResult = "總數: " + Document.stock.dataClose.Count + Environment.NewLine;

            strResult = strResult + "連漲數(上昇率): " + RiseCount + "  "
                + ((RiseCount / Document.stock.dataClose.Count) * 100).ToString("0.#") + "%" + Environment.NewLine;
            strResult = strResult + "連跌數(上昇率): " + DownCount + "  "
                + ((DownCount / Document.stock.dataClose.Count) * 100).ToString("0.#") + "%" + Environment.NewLine;

            strResult = strResult + " " + Environment.NewLine;

            // Rows where both tables are zero are skipped. Each percentage is that length's share
            // of all runs of its kind. Example: 3 runs of length 2 out of 10 rise runs prints "3
            // (30%)". Columns are padded to 10, 20 and 20 characters.
            for (int i = 1; i <= 19; i++)
            {
                if ((RiseResult[i] == 0) && (DownResult[i] == 0))
                    continue;
                String strRise = " (" + ((RiseResult[i] / (double)RiseCnt.Count) * 100).ToString("0.#") + "%" + ")";
                String strDown = " (" + ((DownResult[i] / (double)DownCnt.Count) * 100).ToString("0.#") + "%" + ")";
                strResult = strResult + i.ToString().PadRight(10) + (RiseResult[i].ToString() + strRise).PadRight(20) + (DownResult[i].ToString() + strDown).PadRight(20) + Environment.NewLine;
            }

            this.OverviewTextBox.Text = strResult;
        }

        private void NoOpHandlerThree(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Turns on error drawing and redraws the main chart without running any detector first.
        /// Handler B below does exactly the same.
        /// </summary>
        private void DrawErrorMarkersA(object sender, EventArgs e)
        {
            if (Document.stock.dataClose.Count == 0)
            {
                MessageBox.Show("沒有個股資料", "警告");
                return;
            }

            checkPulseEnabled.Checked = true;
            Document.stock.IsDrawError = true;            
            chartMain.ForceRedrawOnce = true;
            chartMain.Draw();
        }

        private void DrawErrorMarkersB(object sender, EventArgs e)
        {
            if (Document.stock.dataClose.Count == 0)
            {
                MessageBox.Show("沒有個股資料", "警告");
                return;
            }

            checkPulseEnabled.Checked = true;
            Document.stock.IsDrawError = true;
            chartMain.ForceRedrawOnce = true;
            chartMain.Draw();
        }

        private void OpenWaveletForm(object sender, EventArgs e)
        {
            // Each click opens a new modeless window, so several can be open at once.
            frmWvltShow newForm = new frmWvltShow();
            newForm.Show();
        }
    }
}
