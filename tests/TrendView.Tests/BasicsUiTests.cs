/*
 * Drives the indicator parameter dialogs and the chart container through their own controls. Each
 * dialog test attaches an indicator, shows the form, fills its boxes, clicks a button found by its
 * caption, and checks the indicator after the form is disposed. Text that is not a number must
 * leave the dialog open, raise one notice and change nothing. The last test reads saved bars into
 * a ChartContainer, then adds an RSI slave chart and deletes it again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Basics;
using myStockLib;
using myStockLib.Data;
using Xunit;

namespace TrendView.Tests
{
    public class BasicsUiTests : FormTests
    {
        static void Pick(ComboBox box, string item)
        {
            // IndexOf gives -1 for an item that is not in the list, and SelectedIndex -1 clears
            // the selection rather than throwing.
            box.SelectedIndex = box.Items.IndexOf(item);
        }

        [Fact]
        public void ExistingDialogConfirmAppliesParameters()
        {
            ZDZB2 zdzb = new ZDZB2();
            using (frmZDZB2Dialog dlg = new frmZDZB2Dialog())
            {
                dlg.indicator = zdzb;
                dlg.Show();
                // Text that is not a number keeps the dialog open with a notice.
                TestData.Find<TextBox>(dlg, "txtNDays1").Text = "3x";
                dlg.Controls.OfType<Button>().First(b => b.Text == "确认").PerformClick();
                // A DialogResult of None means the dialog stayed open after the bad number.
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                Assert.Single(Notices);
                TestData.Find<TextBox>(dlg, "txtNDays1").Text = "33";
                // The yearly-line item is read back as KType.Year below.
                Pick(TestData.Find<ComboBox>(dlg, "comboBox1"), "年线");
                // 确认 applies; it used to be wired to the cancel handler.
                dlg.Controls.OfType<Button>().First(b => b.Text == "确认").PerformClick();

                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            // The indicator is checked after the dialog is disposed, so these values are what the
            // dialog left behind.
            Assert.Equal(33, zdzb.nDays1);
            Assert.Equal(KType.Year, zdzb.ktype);
            Assert.True(zdzb.IsParaChanged);
        }

        [Fact]
        public void AddedDialogOkChangesIndicatorAndCancelLeavesIt()
        {
            KDJ kdj = new KDJ();
            using (frmKDJDialog dlg = new frmKDJDialog())
            {
                dlg.indicator = kdj;
                dlg.Show();
                // The first text box holds nDays and the last combo box holds the period; the
                // weekly-line item maps to KType.Week.
                dlg.Controls.OfType<TextBox>().First().Text = "9";
                dlg.Controls.OfType<ColorComboBox>().First().SelectedColor = Color.Orange;
                Pick(dlg.Controls.OfType<ComboBox>().Last(), "周线");
                dlg.Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            Assert.Equal(9, kdj.nDays);
            Assert.Equal(Color.Orange.ToArgb(), kdj.pen1.Color.ToArgb());
            Assert.Equal(KType.Week, kdj.ktype);
            Assert.True(kdj.IsParaChanged);

            // A second dialog on the same indicator checks that Cancel keeps nDays at 9 and clears
            // the changed flag set by the earlier OK.
            using (frmKDJDialog dlg = new frmKDJDialog())
            {
                dlg.indicator = kdj;
                dlg.Show();
                dlg.Controls.OfType<TextBox>().First().Text = "20";
                dlg.Controls.OfType<Button>().First(b => b.Text == "取消").PerformClick();
            }
            Assert.Equal(9, kdj.nDays);
            Assert.False(kdj.IsParaChanged);
        }

        [Fact]
        public void ChartSettingsStoreNothingWhenASpeedIsNotANumber()
        {
            // color1 is static, so its value before the dialog is kept for the final comparison.
            Color before = Basics.Stock.color1;
            using (frmStockDialog dlg = new frmStockDialog())
            {
                dlg.stock = new Basics.Stock();
                dlg.Show();
                // A colour unlike the current one is picked, so that any store would show.
                TestData.Find<ColorComboBox>(dlg, "cbo_ma5").SelectedColor = before.ToArgb() == Color.Orange.ToArgb() ? Color.Red : Color.Orange;
                TestData.Find<ComboBox>(dlg, "comboBox_mapPanAcceleration").Text = "fast";
                TestData.Find<Button>(dlg, "btnApply").PerformClick();
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                Assert.Single(Notices);
            }
            // The colour stays as it was even though the colour box changed, because nothing is
            // stored once a speed fails to parse.
            Assert.Equal(before, Basics.Stock.color1);
        }

        [Fact]
        public void TargetDataListPicksTheNamedSeries()
        {
            MovingMedian mm = new MovingMedian();
            using (frmMovingMedianDialog dlg = new frmMovingMedianDialog())
            {
                dlg.indicator = mm;
                dlg.Show();
                // The volume item selects TargetData.Volume.
                Pick(TestData.Find<ComboBox>(dlg, "cboTargetData"), "成交量");
                dlg.Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick();
            }
            Assert.Equal(TargetData.Volume, mm.targetData);
        }

        [Fact]
        public void ChartReadsAStockAndAddsAndDeletesASlave()
        {
            TestData.UseNewRoot();
            myStockLib.Stock stock = TestData.Stock(StockMarket.SH, "600000", "PF");
            new KFileSaver().Save(stock, KType.Day, TestData.Bars(new DateTime(2010, 3, 1), 60));
            // The container is not shown: drawing the master's price chart with data stops at the
            // hidden number lists in Stock.DrawData, so only the data step of its ReadData is used.
            ChartContainer container = new ChartContainer();
            Assert.True(container.master.fnd.ReadDatFile(stock, KType.Day));
            Assert.Equal(60, container.master.fnd.dataClose.Count);
            Assert.Equal("20100301", container.master.fnd.datalables[0]);
            // The view range covers all 60 bars, indices 0 to 59.
            container.Start = 0;
            container.End = 59;

            SlaveChart slave = new SlaveChart(container, container.master.fnd);
            slave.mapcontainer = container;
            slave.Height = 80;
            RSI rsi = new RSI();
            rsi.stock = container.master.fnd;
            rsi.CalculateALL();
            slave.Indicatorobject = rsi;
            container.AddSlave(slave);
            Assert.Same(slave, container.slaves.Single());
            Assert.True(container.Controls.Contains(slave));
            // The slave's Tag holds the splitter that is added with it.
            Assert.True(container.Controls.Contains((Splitter)slave.Tag));
            slave.Draw();

            container.DeleteSlave(slave);
            Assert.Empty(container.slaves);
            Assert.False(container.Controls.Contains(slave));
            Assert.False(container.Controls.Contains((Splitter)slave.Tag));
            // DeleteSlave removes both the slave and its splitter and disposes the slave.
            Assert.True(slave.IsDisposed);
        }
    }
}
