/*
 * Main-form code that saves the window layout on closing, lays out and toggles the right-hand side
 * panel, and adds indicators to the chart from menus. It also opens analysis windows, scores the
 * built-in indicator set into buy/sell signals, and turns those signals into a trade table and
 * profit chart. The shared state is chartContainer.master.fnd, the current stock series that every
 * indicator, analysis window and statistic reads. Menu-added indicators take their starting
 * parameters from Document, go through their dialog, are calculated, and are then attached either
 * to the master chart or to a new slave chart. RefreshIndicatorGrid replaces fnd.dataPOI with
 * consensus signals, and CalculateTradeStatistics reads that list, so running it after the grid
 * refresh trades on those signals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Design;
using Basics;
using myStockLib;

namespace TrendView
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Stops the receiver, then writes window, toolbar and chart layout as name=value lines to
        /// UserDefine.ini in the executable's folder, which OnFormLoad reads at the next start.
        /// Exceptions while writing are swallowed, so closing goes on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveLayoutOnClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping is only requested while the receiver reports it is working, and it happens
            // before the layout is written.
            if (myStockLib.StockReceiver.Instance.IsWorking)
            {
                myStockLib.StockReceiver.Instance.StopWorking();
            }
            try
            {
                String s = Application.ExecutablePath;
                // Keeps the executable's folder, including the final backslash, so that the file
                // name can be appended directly.
                s = s.Substring(0, s.LastIndexOf("\\") + 1);
                // The StreamWriter overwrites any earlier UserDefine.ini instead of appending to
                // it.
                StreamWriter file = new StreamWriter(s + "UserDefine.ini");
                file.WriteLine("**********configure file info**********");
                // When the form is maximized or minimized, Location and Size describe that state.
                // RestoreBounds gives the normal-window bounds instead, so the next start reopens
                // at a normal size.
                if (this.WindowState == FormWindowState.Normal)
                {
                    file.WriteLine("formlocationX=" + this.Location.X.ToString());
                    file.WriteLine("formlocationY=" + this.Location.Y.ToString());
                    file.WriteLine("formWidth=" + this.Width.ToString());
                    file.WriteLine("formHeight=" + this.Height.ToString());
                }
                else
                {
                    file.WriteLine("formlocationX=" + this.RestoreBounds.Location.X.ToString());
                    file.WriteLine("formlocationY=" + this.RestoreBounds.Location.Y.ToString());
                    file.WriteLine("formWidth=" + this.RestoreBounds.Width.ToString());
                    file.WriteLine("formHeight=" + this.RestoreBounds.Height.ToString());
                }
                // Each tool strip is saved by its Left/Top position inside the tool strip
                // container, under its own key.
                file.WriteLine("toolbarx=" + mainToolStrip.Left.ToString());
                file.WriteLine("toolbary=" + mainToolStrip.Top.ToString());
                file.WriteLine("toolbarStrip2x=" + drawToolStrip.Left.ToString());
                file.WriteLine("toolbarStrip2y=" + drawToolStrip.Top.ToString());
                file.WriteLine("toolbarStrip3x=" + indicatorToolStrip.Left.ToString());
                file.WriteLine("toolbarStrip3y=" + indicatorToolStrip.Top.ToString());
                // A bool concatenated into a string is written as "True" or "False".
                file.WriteLine("panel=" + panelToggleButton.Checked);
                file.WriteLine("ispanel=" + chartPanel.Visible.ToString());
                // The stock object writes its own lines into the same stream, so every section
                // that follows lands after its entries in the file.
                chartContainer.master.fnd.SavePara(file);

                // Document stores the last-used parameters for each indicator and the
                // recent-indicator names, and the chart container then saves the indicators it
                // currently shows.
                Document.SaveIndicatorPara(file);
                Document.SaveLastIndicatorsNames(file);
                chartContainer.SaveIndicators(file);
                file.WriteLine("tabControl1index=" + mainTabControl.SelectedIndex.ToString());
                file.WriteLine("splitcontainerdistance=" + chartSplitContainer.SplitterDistance.ToString());

                file.Close();



            }
            catch
            {
            }

        }


        /// <summary>
        /// Sets up the content panel: the tab control fills its area, the side panel docks on the
        /// right, and a thin splitter with a clickable arrow label sits between the chart and the
        /// panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeLayout()
        {
            mainTabControl.Dock = DockStyle.Fill;
            chartPanel.Dock = DockStyle.Right;
            mainSplitter.Dock = DockStyle.Right;
            // MinExtra keeps at least 100 pixels for the chart side, and MinSize keeps the docked
            // side panel at least 75 pixels wide when dragging.
            mainSplitter.MinExtra = 100;
            mainSplitter.MinSize = 75;
            mainSplitter.Width = 5;
            mainSplitter.Height = 300;

            infoLabel.Text = ">";
            infoLabel.AutoSize = true;
            // A y of Height/2 minus the label height places the arrow just above the splitter's
            // middle. For example, a 300-pixel splitter and a 20-pixel label give y = 130. An x of
            // -6 pulls the glyph into the 5-pixel-wide splitter.
            infoLabel.Location = new System.Drawing.Point(-6, mainSplitter.Height / 2 - infoLabel.Height);
            infoLabel.Font = new System.Drawing.Font("微软雅黑", (float)9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            infoLabel.ForeColor = Color.Gray;
            infoLabel.Cursor = Cursors.Hand;
            mainSplitter.Controls.Add(infoLabel);
            chartContainer.Dock = DockStyle.Fill;
            infoLabel.Click += new EventHandler(OnToggleLabelClick);
            // The label's position depends on the splitter height, so it is recomputed on every
            // resize.
            mainSplitter.Resize += new System.EventHandler(OnSplitterResize);

            // WinForms docks controls in reverse order of the collection, so chartPanel takes the
            // right edge first. The splitter then docks to its left, and chartContainer fills the
            // rest. Reordering this array changes the layout.
            this.toolStripContainer.ContentPanel.Controls.AddRange(
                new System.Windows.Forms.Control[] { chartContainer, mainSplitter, chartPanel });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSplitterResize(object sender, EventArgs e)
        {
            // Same formula as in InitializeLayout, so the arrow stays just above the splitter's
            // middle at any height.
            infoLabel.Location = new System.Drawing.Point(-6, mainSplitter.Height / 2 - infoLabel.Height);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnToggleLabelClick(object sender, EventArgs e)
        {
            // The arrow text shows the state after the click: ">" while the panel is hidden and
            // "<" while it is shown. panelToggleButton is set to match in both branches.
            if (chartPanel.Visible)
            {
                infoLabel.Text = ">";
                chartPanel.Visible = false;
                panelToggleButton.Checked = false;
            }
            else
            {
                infoLabel.Text = "<";
                chartPanel.Visible = true;
                panelToggleButton.Checked = true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMouseValueToggleClick(object sender, EventArgs e)
        {
            // Flips the button first and then copies its new state both to the detail window and
            // to the mouse-value drawing flag, so the three stay in step. Draw repaints the chart
            // with the change.
            mouseValueButton.Checked = !mouseValueButton.Checked;
            chartContainer.master.frmDetail.Visible = mouseValueButton.Checked;
            chartContainer.master.fnd.IsDrawMouseValue = mouseValueButton.Checked;

            chartContainer.master.Draw();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPlayBackClick(object sender, EventArgs e)
        {
            // Forwards a fixed argument of -10 to the master chart's Play.
            chartContainer.master.Play(-10);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnZoomOutClick(object sender, EventArgs e)
        {
            chartContainer.master.ZoomOut();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnZoomInClick(object sender, EventArgs e)
        {
            chartContainer.master.ZoomIn();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAddSlaveIndicatorClick(object sender, EventArgs e)
        {
            // The slave chart is built before the parameter dialog opens. If the dialog is
            // cancelled, the chart is never added and is simply dropped.
            SlaveChart slaveChart = new SlaveChart(chartContainer, chartContainer.master.fnd);
            slaveChart.mapcontainer = chartContainer;
            slaveChart.Height = 80;
            // The menu item's Tag carries the indicator name used for the lookup.
            IndicatorObject iobject = IndicatorObject.GetIndicatorByName(((ToolStripMenuItem)sender).Tag.ToString());

            // Loads the parameters last confirmed for this indicator, so that the dialog opens
            // with them. The stock is assigned before the dialog and before CalculateALL, since
            // both work on the current series.
            Document.GetLastPara(iobject);
            iobject.stock = chartContainer.master.fnd;
            if (DialogResult.OK == iobject.ShowParaMeterDialog())
            {
                Document.PutLastPara(iobject);
                // The indicator is calculated before it is attached, so the new slave chart has
                // values the first time it draws.
                iobject.CalculateALL();
                slaveChart.Indicatorobject = iobject;
                chartContainer.AddSlave(slaveChart);
                // Records the type name as recently used and then rebuilds the recent entries in
                // the drop-down.
                Document.KeepLastIndicators(iobject.GetTypeName());
                RefreshRecentIndicatorsMenu();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAddMasterIndicatorClick(object sender, EventArgs e)
        {
            // Same flow as the slave case, except that the indicator is overlaid on the master
            // chart's own list and the master is redrawn.
            IndicatorObject iobject = IndicatorObject.GetIndicatorByName(((ToolStripMenuItem)sender).Tag.ToString());

            Document.GetLastPara(iobject);
            iobject.stock = chartContainer.master.fnd;
            if (DialogResult.OK == iobject.ShowParaMeterDialog())
            {
                Document.PutLastPara(iobject);
                iobject.CalculateALL();
                chartContainer.master.listIndicatorobject.Add(iobject);

                chartContainer.master.Draw();
                Document.KeepLastIndicators(iobject.GetTypeName());
                RefreshRecentIndicatorsMenu();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshRecentIndicatorsMenu()
        {
            bool isNeedRemove = false;
            // Walks from the bottom of the drop-down up. Once the "otherindicators" item is met,
            // every item above it is removed, which clears the previously inserted recent entries.
            // Walking backwards keeps RemoveAt indices valid. If no item has that name, nothing is
            // removed.
            for (int i = indicatorDropDownButton.DropDownItems.Count - 1; i >= 0; i--)
            {
                if (isNeedRemove) indicatorDropDownButton.DropDownItems.RemoveAt(i);
                else if (indicatorDropDownButton.DropDownItems[i].Name == "otherindicators") isNeedRemove = true;
            }
            // Each name is inserted at index 0, so the list ends up reversed above the fixed
            // items. For example, names [A, B, C] show as C, B, A.
            for (int i = 0; i < Document.LastIndicatorsNames.Count; i++)
            {
                ToolStripMenuItem m = new ToolStripMenuItem();
                m.Text = Document.LastIndicatorsNames[i];
                // The Tag copies the text so that OnRecentIndicatorClick can look up the indicator
                // by name, just as the static menus do.
                m.Tag = m.Text;
                m.Click += OnRecentIndicatorClick;
                indicatorDropDownButton.DropDownItems.Insert(0, m);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRecentIndicatorClick(object sender, EventArgs e)
        {
            // A recent entry holds only a name, so IsSlaveIndicator decides whether it goes to a
            // new slave chart or onto the master chart. This handler does not update the recent
            // list or rebuild the menu.
            string className = ((ToolStripMenuItem)sender).Tag.ToString();
            IndicatorObject Io = IndicatorObject.GetIndicatorByName(className);

            Document.GetLastPara(Io);
            Io.stock = chartContainer.master.fnd;
            if (IndicatorObject.IsSlaveIndicator(className))
            {
                SlaveChart slaveChart = new SlaveChart(chartContainer, chartContainer.master.fnd);
                slaveChart.mapcontainer = chartContainer;
                slaveChart.Height = 80;
                if (DialogResult.OK == Io.ShowParaMeterDialog())
                {
                    Document.PutLastPara(Io);
                    Io.CalculateALL();
                    slaveChart.Indicatorobject = Io;
                    chartContainer.AddSlave(slaveChart);
                }
            }
            else
            {
                if (DialogResult.OK == Io.ShowParaMeterDialog())
                {
                    Document.PutLastPara(Io);
                    Io.CalculateALL();
                    chartContainer.master.listIndicatorobject.Add(Io);
                    chartContainer.master.Draw();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnWaveletClick(object sender, EventArgs e)
        {
            // The analysis windows read Document.stock, so it is pointed at the chart's current
            // series before each one is constructed.
            Document.stock = chartContainer.master.fnd;
            frmWvltShow wvltShow = new frmWvltShow();
            wvltShow.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFftClick(object sender, EventArgs e)
        {
            Document.stock = chartContainer.master.fnd;
            frmFFTShow fftshow = new frmFFTShow();
            fftshow.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHhtClick(object sender, EventArgs e)
        {
            Document.stock = chartContainer.master.fnd;
            frmHHTShow hhtshow = new frmHHTShow();
            hhtshow.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBpAnnClick(object sender, EventArgs e)
        {
            Document.stock = chartContainer.master.fnd;
            BackpropForm bpAnn = new BackpropForm();
            bpAnn.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPairStatisticClick(object sender, EventArgs e)
        {
            frmPairStatistic frmps = new frmPairStatistic();
            frmps.Show();
        }

        /// <summary>
        /// Opens frmMain2, the analysis tool. It reads its own files into Document.stock, so it
        /// gets a fresh one instead of the chart's data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAnalysisToolClick(object sender, EventArgs e)
        {
            Document.stock = new Basics.Stock();
            frmMain2 analysisTool = new frmMain2();
            analysisTool.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalculateTradeStatistics(object sender, EventArgs e)
        {
            // Trade table and profit chart built from fnd.dataPOI. Each entry is a bar index: a
            // positive entry buys at that bar's close, and a zero or negative entry sells at the
            // close of bar |entry|. The first buy stakes 300000, and each later buy after a sell
            // reinvests the cash from that sell.
            tradeGrid.AllowUserToAddRows = false;
            tradeGrid.AllowUserToDeleteRows = false;
            tradeGrid.AutoGenerateColumns = false;
            this.tradeGrid.AlternatingRowsDefaultCellStyle.BackColor = Basics.Stock.color10;
            tradeGrid.Rows.Clear();
            double totalvalue, actualvalue, total, i1, currentvalue;
            totalvalue = actualvalue = total = i1 = currentvalue = 0.0;
            List<double> list = new List<double>();

            List<int> listsignal = chartContainer.master.fnd.dataPOI;
            List<double> listclose = chartContainer.master.fnd.dataClose;
            List<string> listkeys = chartContainer.master.fnd.datalables;
            // -999 marks that no sell has happened yet, which picks the first-trade formula for
            // the return column.
            double PnL = -999.0;
            List<double> listPnL = new List<double>();

            double cashareallocate = 100000 * 3;
            int tradecount = 0;

            if (listsignal.Count > 0)
            {
                for (int i = 0; i < listsignal.Count; i++)
                {
                    if (listsignal[i] > 0)
                    {
                        // actualvalue is 0 when no cash is waiting from a sell, so fresh capital
                        // is added. This includes a buy while already holding, which adds another
                        // 300000 to totalvalue and more shares to total. i1 then holds the whole
                        // position value as the base for the next trade's result.
                        if (actualvalue == 0.0)
                        {
                            totalvalue = totalvalue + cashareallocate;
                            total = total + cashareallocate / listclose[Math.Abs(listsignal[i])];
                            currentvalue = total * listclose[Math.Abs(listsignal[i])];

                            i1 = currentvalue;
                            tradecount += 1;

                            tradeGrid.Rows.Add(1);
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[0].Value = tradecount;
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[1].Value = listkeys[Math.Abs(listsignal[i])];
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[2].Value = "买入";
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[3].Value = listclose[Math.Abs(listsignal[i])].ToString("F2");
                        }
                        else
                        {
                            // Reinvests all cash from the last sell. For example, 360000 at a
                            // close of 15 buys 24000 shares, and the cash is zeroed.
                            total = actualvalue / listclose[Math.Abs(listsignal[i])];
                            actualvalue = 0;
                            currentvalue = total * listclose[Math.Abs(listsignal[i])];

                            i1 = currentvalue;
                            tradecount += 1;

                            tradeGrid.Rows.Add(1);
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[0].Value = tradecount;
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[1].Value = listkeys[Math.Abs(listsignal[i])];
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[2].Value = "买入--平";
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[3].Value = listclose[Math.Abs(listsignal[i])].ToString("F2");
                        }
                    }
                    else
                    {
                        // A sell while flat (total == 0) is ignored and adds no row.
                        if (total != 0.0)//平多头
                        {
                            // Example: 30000 shares bought at 10 for 300000 and sold at 12 give
                            // actualvalue 360000, a trade result of 60000, and an equity column of
                            // 120.00%.
                            actualvalue = total * listclose[Math.Abs(listsignal[i])];

                            double OnePnL = actualvalue - i1;
                            list.Add(OnePnL);
                            total = 0;

                            currentvalue = actualvalue;

                            tradecount += 1;

                            tradeGrid.Rows.Add(1);
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[0].Value = tradecount;
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[1].Value = listkeys[Math.Abs(listsignal[i])];
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[2].Value = "卖出--平";
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[3].Value = listclose[Math.Abs(listsignal[i])].ToString("F2");
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[6].Value = ((currentvalue / totalvalue * 100.0).ToString("F2") + "%");
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[5].Value = OnePnL.ToString("F2");
                            if (PnL == -999.0)
                            {
                                // For the first sell, the return is equity over capital minus 1,
                                // so 360000/300000 gives 20.00%. PnL keeps that ratio (1.2) for
                                // the next sell.
                                double f_PnL = ((currentvalue / totalvalue) - 1);
                                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[4].Value = ((f_PnL * 100).ToString("F2") + "%");
                                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[4].Style.BackColor = GetSignColor(f_PnL);
                                listPnL.Add(f_PnL);
                                PnL = currentvalue / totalvalue;
                            }
                            else
                            {
                                // For later sells, the return is measured against the previous
                                // equity ratio. Selling 24000 shares at 18 gives 432000/300000 =
                                // 1.44, and (1.44 - 1.2)/1.2 = 20.00%.
                                double f_PnL = ((currentvalue / totalvalue) - PnL) / PnL;
                                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[4].Value = ((f_PnL * 100).ToString("F2") + "%");
                                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[4].Style.BackColor = GetSignColor(f_PnL);
                                listPnL.Add(f_PnL);
                                PnL = currentvalue / totalvalue;
                            }
                            // This column shows the sell price relative to the first close of the
                            // whole series, as a percentage.
                            tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[7].Value = ((listclose[Math.Abs(listsignal[i])] / listclose[0] * 100.0).ToString("F2") + "%");
                        }
                    }
                }
                // A position still open after the last signal is valued at the final close for the
                // summary row.
                if (actualvalue == 0)
                {
                    actualvalue = total * listclose[listclose.Count - 1];
                }
                // negetics collects the gains and positics the loss sizes; a zero result counts as
                // a loss. With results +600, -200, +300: rate 66.67, average win 450 over average
                // loss 200 gives 2.25.
                double negetics = 0.0, positics = 0.0, tradecount1 = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] > 0)
                    {
                        tradecount1 += 1;
                        negetics += list[i];
                    }
                    else
                    {
                        positics += Math.Abs(list[i]);
                    }
                }
                // lose is every trade that was not positive, so zero results count here along with
                // losses.
                double lose = list.Count - tradecount1;
                double rate = 0.0;
                if (list.Count != 0)
                {
                    rate = tradecount1 / list.Count;
                }
                double ave_earn = 0.0;
                double ave_loss = 0.0;
                if (tradecount1 != 0)
                {
                    ave_earn = negetics / tradecount1;
                }
                if (lose != 0)
                {
                    ave_loss = positics / lose;
                }
                double ave_scale = 0.0;
                if (ave_loss != 0)
                {
                    ave_scale = ave_earn / ave_loss;
                }
                double ave = 0.0;
                if (list.Count != 0)
                {
                    ave = (negetics - positics) / list.Count;
                }
                // Adds one blank separator row, then a header row, then the value row that is
                // filled next.
                tradeGrid.Rows.Add(1);
                tradeGrid.Rows.Add(1);
                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[1].Value = "交易次数";
                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[2].Value = "胜率";
                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[3].Value = "总金额";
                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[4].Value = "净值";
                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[5].Value = "赔率";
                tradeGrid.Rows.Add(1);
                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[1].Value = list.Count.ToString();
                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[2].Value = (rate * 100.0).ToString("F2");
                // The total amount column is final value over capital put in. The net value column
                // is last close over first close, the buy-and-hold change.
                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[3].Value = ((actualvalue / totalvalue * 100).ToString("F2") + "%");
                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[4].Value = ((listclose[listclose.Count - 1] / listclose[0] * 100).ToString("F2") + "%");
                tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[5].Value = ave_scale.ToString("F2");
                // Setting CurrentCell to the last row moves the grid's focus to the summary.
                tradeGrid.CurrentCell = tradeGrid.Rows[tradeGrid.Rows.Count - 1].Cells[0];
                // Converted to percent before being handed to profitChart; the grid cells above
                // already hold their own percent strings.
                for (int i = 0; i < listPnL.Count; i++)
                {
                    listPnL[i] = listPnL[i] * 100;
                }

                profitChart.listPnL = listPnL;
                // profitChart gets a CCI instance bound to the current series as its
                // Indicatorobject.
                CCI macd = new CCI();
                macd.stock = chartContainer.master.fnd;
                profitChart.Indicatorobject = macd;
                int pc = 0;
                for (int i = 0; i < listPnL.Count; i++)
                {
                    if (listPnL[i] > 0)
                    {
                        pc++;
                    }
                }
                // E comes from Tool.CalE, and SD is the square root of what Tool.CalD returns,
                // both over the per-trade returns in percent. SP is E divided by SD, and WinRate
                // is the share of returns above zero, in percent.
                profitChart.E = Basics.Tool.CalE(listPnL);
                profitChart.SD = Math.Sqrt(Basics.Tool.CalD(listPnL));
                profitChart.SP = profitChart.E / profitChart.SD;
                profitChart.WinRate = (double)pc / (double)listPnL.Count * 100.0;
                // The chart shows the whole list, from the first return to the last.
                profitChart.Start = 0;
                profitChart.End = listPnL.Count - 1;
                profitChart.Draw();
            }
            else
            {
                // With no signals, the chart's previous returns are cleared and the chart is
                // redrawn empty.
                profitChart.listPnL.Clear();
                profitChart.Draw();
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSidePanelButtonClick(object sender, EventArgs e)
        {
            // The button follows the panel, since the designer leaves the two out of step.
            panelToggleButton.Checked = !chartPanel.Visible;
            chartPanel.Visible = panelToggleButton.Checked;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshIndicatorGrid(object sender, EventArgs e)
        {
            // Nothing is computed without close data, and the button stays enabled in that case.
            if (chartContainer.master.fnd.dataClose.Count == 0) return;

            ((RibbonStyle.RibbonMenuButton)sender).Enabled = false;
            // The indicators scored here come from Document's shared list, not from the ones shown
            // on the chart.
            List<IndicatorObject> stocklist = Document.indicators;



            indicatorGrid.Rows.Clear();
            indicatorGrid.Rows.Add(stocklist.Count);

            for (int i = 0; i < stocklist.Count; i++)
            {
                // The sender's Tag selects which of the four Set methods every indicator gets
                // before it is calculated. Any other tag leaves each indicator's setting
                // unchanged.
                switch (((Button)sender).Tag.ToString())
                {
                    case "全部":
                        stocklist[i].SetLong(); break;
                    case "包含":
                        stocklist[i].SetMid(); break;
                    case "空头":
                        stocklist[i].SetShort(); break;
                    case "自定义":
                        stocklist[i].SetUserDefine(); break;
                }
                
                indicatorGrid.Rows[i].Cells[0].Value = stocklist[i].GetName();
                indicatorGrid.Rows[i].Tag = i;
                stocklist[i].stock = chartContainer.master.fnd;
                // Every indicator is recalculated on the current series before its last signal is
                // read.
                stocklist[i].CalculateALL();

                if (stocklist[i].dataPOI.Count != 0)
                {
                    // The last signal is a signed bar index, and the cell shows how many bars ago
                    // it fired, negated for a sell. With 100 bars, a last signal of +97 shows 2
                    // and one of -97 shows -2.
                    int returnValue = stocklist[i].dataPOI[stocklist[i].dataPOI.Count - 1];
                    int index = stocklist[i].stock.dataClose.Count - 1 - Math.Abs(returnValue);
                    if (returnValue < 0) index = -index;
                    indicatorGrid.Rows[i].Cells[1].Value = index;
                    indicatorGrid.Rows[i].Cells[1].Style.ForeColor = Color.White;
                    // A signal on the final bar gives 0, which carries no sign, so it is colored
                    // as +1 or -1 from the raw signal. The cell itself still shows 0.
                    if (index == 0)
                    {
                        if (returnValue > 0) index = 1;
                        else index = -1;
                    }
                    indicatorGrid.Rows[i].Cells[1].Style.BackColor = GetLevelColor(index);
                }
            }
            ((RibbonStyle.RibbonMenuButton)sender).Enabled = true;

            // Old signals are dropped before the consensus pass. The list is then replaced by tl.
            chartContainer.master.fnd.dataPOI.Clear();

            int cmCount = chartContainer.master.fnd.dataClose.Count;
            List<int> tl = new List<int>();
            // Walks the bars from the last to the first. The position passed to GetIndicate is the
            // offset from the end, so the last bar is 0, the one before it is 1, and so on.
            for (int cmindex = cmCount - 1; cmindex >= 0; cmindex--)
            {
                int statisticvalue = 0;
                int statistictime = 0;
                int sv = 0;
                int ss = 0;
                for (int indicatorIndex = 0; indicatorIndex < stocklist.Count; indicatorIndex++)
                {
                    statisticvalue = stocklist[indicatorIndex].GetIndicate(cmCount - cmindex - 1, ref statistictime);

                    // Only indicators whose returned time is 3 or less vote at a bar. sv counts
                    // their positive answers and ss their negative ones.
                    if (statistictime <= 3)
                    {
                        if (statisticvalue > 0)
                        {
                            sv++;
                        }
                        if (statisticvalue < 0)
                        {
                            ss++;
                        }
                    }
                }
                // A bar becomes a buy with at least 6 agreeing indicators that outnumber the
                // sells. It becomes a sell with at least 5 that outnumber the buys. Sells are
                // stored negated, so a sell at bar 0 is stored as 0.
                if (sv > 5 && sv > ss)
                {
                    tl.Add(cmindex);
                }
                else if (ss > 4 && ss > sv)
                {
                    tl.Add(-cmindex);
                }
            }
            // Bars were collected from last to first, so reversing the list puts the signals in
            // ascending bar order, the order CalculateTradeStatistics walks.
            tl.Reverse();

            chartContainer.master.fnd.dataPOI = tl;
            // The new signals are published on the stock, and the master chart is forced to redraw
            // once so that the marks appear.
            chartContainer.master.ForceRedrawOnce = true;
            chartContainer.master.Draw();
        }
    }
}
