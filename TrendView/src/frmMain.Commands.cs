/*
 * Handles the main window's commands from menus, toolbar buttons, keys, the tray icon,
 * drag-and-drop and the indicator grid, most of which act on chartContainer.master and then call
 * its Draw or ReadData. Display options live in static fields of Basics.Stock (Kstyle,
 * Coordination, IsDrawPOI), and each handler sets them before redrawing so the chart reads the new
 * value. The chosen stock and period are kept in currentStock and currentKType, and every ReadData
 * call that takes a stock object passes true as its last argument only when the period is
 * KType.Min. An indicator picked from indicatorGrid either overlays the master chart or gets its
 * own SlaveChart, and ClearAllIndicators removes both kinds.
 */
namespace TrendView {
using System;

using System.Drawing;



using System.Windows.Forms;


using System.IO;


using System.Resources;

using System.Runtime.CompilerServices;

using Microsoft.Win32;

using System.Text.RegularExpressions;

using Basics;

using App.Interop;

/// <summary>

/// 主要画面

/// </summary>

public partial class frmMain : System.Windows.Forms.Form
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private Color GetLevelColor(int level)
    {
        // Maps a level onto six chart colours, checking the highest band first: 10 and up gives
        // ChartColor1, 5 to 9 gives ChartColor2, 0 to 4 gives ChartColor3, -5 to -1 gives
        // ChartColor4, -10 to -6 gives ChartColor5, and anything below -10 gives ChartColor6. For
        // example, -6 fails the -5 test but passes the -10 test, so it gets ChartColor5.
        return level >= 10 ? Document.ChartColor1 : level >= 5 ? Document.ChartColor2 : (level >= 0 ? Document.ChartColor3 : (level >= -5 ? Document.ChartColor4 : (level >= -10 ? Document.ChartColor5 : Document.ChartColor6)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Color GetSignColor(double value)
    {
        // Zero is not greater than zero, so a zero value is drawn red, the same as a negative one.
        return value > 0 ? Color.Green : Color.Red;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowScanner(object sender, EventArgs e)
    {
        // The scanner is a shared Instance, so repeated clicks show the same window rather than
        // opening new ones.
        frmScanner.Instance.Show();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnParameterClick(object sender, EventArgs e)
    {
        // Forwards the click, with its original sender and args, to the master chart's own
        // parameter handler.
        this.chartContainer.master.btParameter_Click(sender, e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnUnusedClick(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowHeatMap(object sender, EventArgs e)
    {
        // Each click creates a new, non-modal heat map window, so several can be open at once.
        frmHeatMap form = new frmHeatMap();

        form.Show();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowAbout(object sender, EventArgs e)
    {
        frmAbout form = new frmAbout();

        // Shown modally, so the main window is blocked until the about box closes.
        form.ShowDialog();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowTester(object sender, EventArgs e)
    {
        frmTester.Instance.Show();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowMarketHistory(object sender, EventArgs e)
    {
        frmMarketHist.Instance.Show();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnPanelClose(object sender, EventArgs e)
    {
        // Unchecks the toggle button as well as hiding the panel, so the button state stays in
        // step with the panel's visibility.
        this.panelToggleButton.Checked = false;

        this.chartPanel.Visible = false;
    }

    /// <summary>

    /// 拖拽数据文件到面板

    /// </summary>

    /// <param name="sender"></param>

    /// <param name="e"></param>

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDragEnterFile(object sender, DragEventArgs e)
    {
        // Only file-list drags are accepted; any other data gets the None effect, which stops the
        // drop from happening.
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effect = DragDropEffects.Copy;
        }
        else
        {
            e.Effect = DragDropEffects.None;
        }
    }

    /// <summary>

    /// 拖拽结束。只读取第一个数据文件。

    /// </summary>

    /// <param name="sender"></param>

    /// <param name="e"></param>

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFileDrop(object sender, DragEventArgs e)
    {
        // The flag flips on every drop and the method returns whenever it becomes true, so only
        // every second drop event reaches the loading loop below.
        isDragActive = !isDragActive;

        if (isDragActive)
        {
            return;
        }

        // GetData is cast to Array rather than string[], and it is read again inside the loop for
        // each index.
        int count = ((Array)e.Data.GetData(DataFormats.FileDrop)).Length;

        for (int i = 0; i < count; i++)
        {
            string k = ((Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(i).ToString();

            string s = Path.GetExtension(k).ToUpper();

            // Extensions are compared in upper case against three strings from
            // ProcessMemoryAccess.DecryptResourceString; the first matching file is loaded and the
            // loop stops, so any later files in the same drop are ignored.
            if (s == ProcessMemoryAccess.DecryptResourceString(33842) || s == ProcessMemoryAccess.DecryptResourceString(33854) || s == ProcessMemoryAccess.DecryptResourceString(33866))
            {
                // Loads by file path with two empty strings and false, the same call OnOpenFile
                // makes for a chosen file.
                this.chartContainer.master.ReadData(k, "", "", false);

                break;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnBlankClick(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearAllIndicators(object sender, EventArgs e)
    {
        // Removes both overlay indicators and point-of-interest data from the master, then deletes
        // every slave chart.
        this.chartContainer.master.listIndicatorobject.Clear();

        this.chartContainer.master.fnd.dataPOI.Clear();

        this.chartContainer.DeleteAllSlaves();

        // Set before Draw so the master chart redraws fully even if it would otherwise treat the
        // view as unchanged.
        this.chartContainer.master.ForceRedrawOnce = true;

        this.chartContainer.master.Draw();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnBarStyleClick(object sender, EventArgs e)
    {
        // Kstyle 0, 1 and 2 select bar, candle and line drawing; each style handler checks its own
        // button and unchecks the other two, so exactly one stays checked.
        Basics.Stock.Kstyle = 0;

        this.barStyleButton.Checked = true;

        this.candleStyleButton.Checked = false;

        this.lineStyleButton.Checked = false;

        this.chartContainer.master.Draw();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnCandleStyleClick(object sender, EventArgs e)
    {
        Basics.Stock.Kstyle = 1;

        this.barStyleButton.Checked = false;

        this.candleStyleButton.Checked = true;

        this.lineStyleButton.Checked = false;

        this.chartContainer.master.Draw();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnLineStyleClick(object sender, EventArgs e)
    {
        Basics.Stock.Kstyle = 2;

        this.barStyleButton.Checked = false;

        this.candleStyleButton.Checked = false;

        this.lineStyleButton.Checked = true;

        this.chartContainer.master.Draw();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OpenHomepage(object sender, EventArgs e)
    {
        System.Diagnostics.Process.Start(ProcessMemoryAccess.DecryptResourceString(33878), ProcessMemoryAccess.DecryptResourceString(33906));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowRegister(object sender, EventArgs e)
    {
        frmReg form = new frmReg();

        form.ShowDialog();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnIndicatorCellClick(object sender, DataGridViewCellEventArgs e)
    {
        int col = e.ColumnIndex;

        int row = e.RowIndex;

        // Reacts only to the last grid column and ignores the header row, whose RowIndex is -1.
        if (col == indicatorGrid.Columns.Count - 1 && row >= 0)
        {
            // Each row's Tag holds an index into Document.indicators as text; int.Parse throws if
            // the Tag is not a number.
            int index = int.Parse(indicatorGrid.Rows[row].Tag.ToString());

            string name = ((TraderObject)Document.indicators[index]).GetTypeName();

            // A fresh indicator object is built from the type name, so adding the same row twice
            // gives two independent indicators.
            IndicatorObject indObj = IndicatorObject.GetIndicatorByName(name);

            Document.GetLastPara(indObj);

            // The stock must be set before CalculateALL, because the calculation runs over the
            // master chart's current data.
            indObj.stock = this.chartContainer.master.fnd;

            if (IndicatorObject.IsSlaveIndicator(name))
            {
                // Indicators reported as slave types get their own 80-pixel chart below the
                // master; CalculateALL runs before the indicator is attached and the chart is
                // added.
                SlaveChart sc = new SlaveChart(this.chartContainer, this.chartContainer.master.fnd);

                sc.mapcontainer = this.chartContainer;

                sc.Height = 80;

                indObj.CalculateALL();

                sc.Indicatorobject = indObj;

                this.chartContainer.AddSlave(sc);
            }
            else
            {
                indObj.CalculateALL();

                // Every other indicator is drawn over the master chart, so it is added to the
                // master's list and redrawn.
                this.chartContainer.master.listIndicatorobject.Add(indObj);

                this.chartContainer.master.Draw();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnTabIndexChanged(object sender, EventArgs e)
    {
        // Moves keyboard focus to the grid on the selected tab; tabs other than 0 and 1 leave
        // focus where it is.
        switch (this.mainTabControl.SelectedIndex)
        {
            case 0:
                {
                    this.indicatorGrid.Focus();

                    break;
                }
            case 1:
                {
                    this.tradeGrid.Focus();

                    break;
                }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnCoordinationClick(object sender, EventArgs e)
    {
        // The button's checked state is flipped by hand, and Coordination is stored as 1 or 0
        // rather than as a bool.
        this.coordinationButton.Checked = !this.coordinationButton.Checked;

        if (this.coordinationButton.Checked)
        {
            Basics.Stock.Coordination = 1;
        }
        else
        {
            Basics.Stock.Coordination = 0;
        }

        this.chartContainer.master.Draw();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnPoiToggleClick(object sender, EventArgs e)
    {
        this.poiButton.Checked = !this.poiButton.Checked;

        // Copies the button state into the static flag that the chart reads when drawing; the Tab
        // key below does the same thing.
        Basics.Stock.IsDrawPOI = this.poiButton.Checked;

        this.chartContainer.master.Draw();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMinimizeResize(object sender, EventArgs e)
    {
        // When minimised, the window is hidden and only the tray icon stays, so the taskbar button
        // goes away.
        if (this.WindowState == FormWindowState.Minimized)
        {
            this.Hide();

            this.trayIcon.Visible = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnTrayIconClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // A left click flips visibility and keeps the tray icon shown exactly when the form is
            // hidden; the window state is flipped as well, so restoring from the tray returns to
            // Normal.
            this.Visible = !this.Visible;

            this.trayIcon.Visible = !this.Visible;

            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMainKeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Tab:
                {
                    this.poiButton.Checked = !this.poiButton.Checked;

                    Basics.Stock.IsDrawPOI = this.poiButton.Checked;

                    this.chartContainer.master.Draw();

                    break;
                }
            case Keys.Return:
                {
                    if (e.Control)
                    {
                        // Ctrl+Enter shows the whole data range only when the current view spans
                        // more than 100 units; for example Start 0 and End 150 gives 150, so
                        // ViewAll runs, while End 80 does nothing.
                        if (this.chartContainer.End - this.chartContainer.Start > 100)
                        {
                            this.chartContainer.master.ViewAll();
                        }
                    }
                    else
                    {
                        // Plain Enter flips the mouse-value mode and keeps the button, the detail
                        // window and the chart's IsDrawMouseValue flag in step.
                        this.mouseValueButton.Checked = !this.mouseValueButton.Checked;

                        this.chartContainer.master.frmDetail.Visible = this.mouseValueButton.Checked;

                        this.chartContainer.master.fnd.IsDrawMouseValue = this.mouseValueButton.Checked;

                        this.chartContainer.master.Draw();
                    }

                    break;
                }
            case Keys.F10:
                {
                    if (this.currentStock != null)
                    {
                        // F10 opens the base-data form only when a stock is selected and its
                        // PowerStock file exists on disk.
                        FileInfo s1 = new FileInfo(myStockLib.StockData.Instance.GetFileName(this.currentStock, myStockLib.DataType.PowerStock));

                        if (s1.Exists)
                        {
                            myStockLib.FormBase baseForm = new myStockLib.FormBase();

                            baseForm.ShowBase(this.currentStock);

                            baseForm.ShowDialog();
                        }
                    }

                    break;
                }
            case Keys.Up:
            case Keys.Add:
                {
                    this.chartContainer.master.ZoomIn();

                    break;
                }
            case Keys.Down:
            case Keys.Subtract:
                {
                    this.chartContainer.master.ZoomOut();

                    break;
                }
            case Keys.Delete:
                {
                    // The KeyEventArgs is passed on as plain EventArgs, so Delete behaves exactly
                    // like the clear-indicators command.
                    this.ClearAllIndicators(sender, e);

                    break;
                }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        switch (keyData)
        {
            case Keys.Left:
                {
                    // Arrow keys are handled here because ProcessCmdKey sees them before the
                    // focused control does; each press moves the view by 0.25, and the base result
                    // is still returned, so the key is not marked as handled.
                    this.chartContainer.master.ViewMove2Left(0.25);

                    break;
                }
            case Keys.Right:
                {
                    this.chartContainer.master.ViewMove2Right(0.25);

                    break;
                }
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnKeyPressSearch(object sender, KeyPressEventArgs e)
    {
        // Opens the stock search dialog only for characters that match the pattern from
        // DecryptResourceString(33958).
        if (Regex.IsMatch(e.KeyChar.ToString(), ProcessMemoryAccess.DecryptResourceString(33958)))
        {
            // The search form is created once and kept in keyForm, so the Selected handler is
            // subscribed only once however often the dialog is opened.
            if (this.keyForm == null)
            {
                this.keyForm = new myStockLib.frmKey();

                this.keyForm.Selected += new myStockLib.FormKeySelectedEventHandler(OnKeySelected);
            }

            keyForm.StartPosition = FormStartPosition.CenterParent;

            // The typed character is handed to the dialog so the search begins with the key that
            // opened it.
            this.keyForm.InitChars = e.KeyChar.ToString();

            keyForm.ShowDialog(this);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnKeySelected(object sender, myStockLib.FormKeySelectedEventArgs e)
    {
        this.currentStock = e.Stock;

        bool p = false;

        // Intraday data is the only period loaded with the last ReadData flag set to true.
        if (this.currentKType == myStockLib.KType.Min)
        {
            p = true;
        }

        chartContainer.master.ReadData(this.currentStock, this.currentKType, p);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadStock(myStockLib.Stock stock)
    {
        // Public entry point for loading a stock; it follows the same steps as a dialog selection
        // and keeps the current period.
        this.currentStock = stock;

        bool p = false;

        if (this.currentKType == myStockLib.KType.Min)
        {
            p = true;
        }

        this.chartContainer.master.ReadData(this.currentStock, this.currentKType, p);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnAddStock(object sender, EventArgs e)
    {
        // Adding data is offered only once a series is loaded, meaning dataClose has at least one
        // entry.
        if (this.chartContainer.master.fnd.dataClose.Count > 0)
        {
            frmAddOne form = new frmAddOne();

            form.fnd = this.chartContainer.master.fnd;

            form.ShowDialog();

            // Runs after the modal dialog closes, so the chart picks up whatever the dialog added
            // to fnd.
            this.chartContainer.master.OnGetNewData(false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDailyClick(object sender, EventArgs e)
    {
        // Each period handler checks its own button, unchecks the other three, stores the period
        // and reloads the current stock.
        this.dailyKTypeButton.Checked = true;

        this.currentKType = myStockLib.KType.Day;

        this.weeklyKTypeButton.Checked = false;

        this.monthlyKTypeButton.Checked = false;

        this.intradayKTypeButton.Checked = false;

        this.chartContainer.master.ReadData(this.currentStock, this.currentKType, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnWeeklyClick(object sender, EventArgs e)
    {
        this.dailyKTypeButton.Checked = false;

        this.weeklyKTypeButton.Checked = true;

        this.currentKType = myStockLib.KType.Week;

        this.monthlyKTypeButton.Checked = false;

        this.intradayKTypeButton.Checked = false;

        this.chartContainer.master.ReadData(this.currentStock, this.currentKType, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMonthlyClick(object sender, EventArgs e)
    {
        this.dailyKTypeButton.Checked = false;

        this.weeklyKTypeButton.Checked = false;

        this.monthlyKTypeButton.Checked = true;

        this.intradayKTypeButton.Checked = false;

        this.currentKType = myStockLib.KType.Month;

        this.chartContainer.master.ReadData(this.currentStock, this.currentKType, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnIntradayClick(object sender, EventArgs e)
    {
        this.dailyKTypeButton.Checked = false;

        this.weeklyKTypeButton.Checked = false;

        this.monthlyKTypeButton.Checked = false;

        this.intradayKTypeButton.Checked = true;

        this.currentKType = myStockLib.KType.Min;

        // Intraday is the only period handler that passes true to ReadData, matching the KType.Min
        // rule used elsewhere.
        this.chartContainer.master.ReadData(this.currentStock, this.currentKType, true);
    }

    #region 用户界面管理

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowOneTester(object sender, EventArgs e)
    {
        frmOneTester form = new frmOneTester();

        form.Show();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnReceiverToggle(object sender, EventArgs e)
    {
        // Toggles the shared receiver between working and stopped according to its current
        // IsWorking state.
        if (myStockLib.StockReceiver.Instance.IsWorking)
        {
            myStockLib.StockReceiver.Instance.StopWorking();
        }
        else
        {
            myStockLib.StockReceiver.Instance.StartWorking();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowManager(object sender, EventArgs e)
    {
        frmManager.Instance.Show();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnBlankMouseClick(object sender, MouseEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnOpenFile(object sender, EventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog();

        dialog.Filter = ProcessMemoryAccess.DecryptResourceString(33990);

        // The filter index and starting folder come from static Basics.Stock settings; the folder
        // is used only if it still exists.
        dialog.FilterIndex = Basics.Stock.FileFilter;

        if (Directory.Exists(Basics.Stock.LastFilePath))
        {
            dialog.InitialDirectory = Basics.Stock.LastFilePath;
        }

        if (dialog.ShowDialog() == DialogResult.OK)
        {
            this.chartContainer.master.ReadData(dialog.FileName, "", "", false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFirstStockLabelClick(object sender, EventArgs e)
    {
        // The label's Tag holds the key looked up in StockContainer, and the loaded stock becomes
        // the current one.
        this.currentStock = myStockLib.StockContainer.Instance[this.firstStockLabel.Tag.ToString()];

        bool p = false;

        if (this.currentKType == myStockLib.KType.Min)
        {
            p = true;
        }

        this.chartContainer.master.ReadData(this.currentStock, this.currentKType, p);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSecondStockLabelClick(object sender, EventArgs e)
    {
        this.currentStock = myStockLib.StockContainer.Instance[this.secondStockLabel.Tag.ToString()];

        bool p = false;

        if (this.currentKType == myStockLib.KType.Min)
        {
            p = true;
        }

        this.chartContainer.master.ReadData(this.currentStock, this.currentKType, p);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnThirdStockLabelClick(object sender, EventArgs e)
    {
        // Reads its key from growthIndexLabel, not from a third stock label.
        this.currentStock = myStockLib.StockContainer.Instance[this.growthIndexLabel.Tag.ToString()];

        bool p = false;

        if (this.currentKType == myStockLib.KType.Min)
        {
            p = true;
        }

        this.chartContainer.master.ReadData(this.currentStock, this.currentKType, p);
    }

    #endregion

    /// <summary>

    /// 清除任何正在使用的资源。

    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
        // Designer-created components are released only on explicit disposal, not from a
        // finalizer.
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

}

}
