/*
 * Builds text reports of simulated trades from Document.stock.dataPOI. The sign of each entry
 * picks the trade side, and its absolute value indexes dataClose and datalables. Each report
 * starts with 10000 in cash, turns all of it into shares at an opening entry and back into cash at
 * a closing entry. After each closing it prints the value as a percentage of the first recorded
 * amount. WriteSellReport treats positive entries as openings, and WriteBuyReport treats negative
 * ones as openings with the labels swapped. The two empty handlers do nothing.
 */
using System;
using System.Windows.Forms;
using Basics;
using myStockLib.Data;
using myStockLib.Data.YJ;

namespace TrendView
{
	public partial class frmMain2 : Form
	{
		void WriteSellReport(object sender, EventArgs e)
		{
			// userHoldSize also starts at 10000, so if a closing entry comes first, 10000 shares
			// are valued at that close and that value sets the baseline.
			double userMoney = 10000;
			double userHoldSize = 10000;
			double userFirstMoney = 0;
			double userLastMoney = 0;

			string s = "";

			outputTextBox.Text = "번지".PadRight(4,' ') + "일자".PadRight(7,' ') + "매입일".PadRight(16,' ') + "매입액".PadRight(13, ' ') + "매도액".PadRight(15, ' ') + "누적잔고" + Environment.NewLine;

			// With an empty dataPOI only the header row is written.
			if (Document.stock.dataPOI.Count > 0)
			{
				for(int i=0; i< Document.stock.dataPOI.Count; i++)
				{
					// buy		
					if (Document.stock.dataPOI[i] > 0)
					{						
						if (userFirstMoney== 0)
								userFirstMoney = userMoney;

						// Example: 10000 in cash at a close of 50 buys 200 shares; a later close
						// of 60 sells them for 12000 and prints 120.00%.
						userHoldSize = userMoney / Document.stock.dataClose[Math.Abs(Document.stock.dataPOI[i])];						

						userMoney = 0;

						if (userMoney == 0)
							userLastMoney = userHoldSize * Document.stock.dataClose[Math.Abs(Document.stock.dataPOI[i])];
						else
							userLastMoney = userMoney;						

						s += i.ToString().PadRight(10,' ') + "매수".PadRight(6, ' ') + Document.stock.datalables[Math.Abs(Document.stock.dataPOI[i])].PadRight(16,' ') + "" .PadRight(15, ' ') + userHoldSize.ToString("N0").PadRight(15, ' ') + Environment.NewLine;
					}
					else // sell
					{						

						// Zero entries land here, since only positive values take the buying
						// branch.
						userMoney = userHoldSize * Document.stock.dataClose[Math.Abs(Document.stock.dataPOI[i])];
						userHoldSize = 0;						

						if (userFirstMoney == 0)
							userFirstMoney = userMoney;

						if (userMoney == 0)
							userLastMoney = userHoldSize * Document.stock.dataClose[Math.Abs(Document.stock.dataPOI[i])];
						else
							userLastMoney = userMoney;
						// The percentage is userLastMoney over userFirstMoney, the first cash
						// amount recorded in this report.
						s += i.ToString().PadRight(10, ' ') + "매도".PadRight(6, ' ') + Document.stock.datalables[Math.Abs(Document.stock.dataPOI[i])].PadRight(16, ' ') +
						     userMoney.ToString("N0").PadRight(15, ' ') + "".PadRight(15, ' ') + ((userLastMoney/userFirstMoney*100).ToString("N2") +"%").PadRight(15, ' ') + Environment.NewLine;
					}

				}
				outputTextBox.Text += s;
			}
		}

		// ■ sell buy 발생시점의 잔고 , 손익
		void WriteBuyReport(object sender, EventArgs e)
		{
			double userMoney = 10000;
			double userHoldSize = 10000;
			double userFirstMoney = 0;
			double userLastMoney = 0;

			string s = "";

			outputTextBox.Text = "번지".PadRight(4, ' ') + "일자".PadRight(7, ' ') + "매입일".PadRight(16, ' ') + "매입액".PadRight(13, ' ') + "매도액".PadRight(15, ' ') + "누적잔고" + Environment.NewLine;

			if (Document.stock.dataPOI.Count > 0)
			{
				for (int i = 0; i < Document.stock.dataPOI.Count; i++)
				{
					// sell		
					if (Document.stock.dataPOI[i] < 0)
					{
						// Mirrors WriteSellReport with the sides swapped: negative entries turn
						// cash into shares, and zero or positive entries turn shares back into
						// cash.
						if (userFirstMoney == 0)
							userFirstMoney = userMoney;

						userHoldSize = userMoney / Document.stock.dataClose[Math.Abs(Document.stock.dataPOI[i])];

						userMoney = 0;

						if (userMoney == 0)
							userLastMoney = userHoldSize * Document.stock.dataClose[Math.Abs(Document.stock.dataPOI[i])];
						else
							userLastMoney = userMoney;

						
						s += i.ToString().PadRight(10,' ') + "매도".PadRight(6, ' ') + Document.stock.datalables[Math.Abs(Document.stock.dataPOI[i])].PadRight(16, ' ') + "".PadRight(15, ' ') + userHoldSize.ToString("N0").PadRight(15, ' ') + Environment.NewLine;
					}
					else // buy
					{

						userMoney = userHoldSize * Document.stock.dataClose[Math.Abs(Document.stock.dataPOI[i])];
						userHoldSize = 0;

						if (userFirstMoney == 0)
							userFirstMoney = userMoney;

						if (userMoney == 0)
						{
							userLastMoney = userHoldSize * Document.stock.dataClose[Math.Abs(Document.stock.dataPOI[i])];
						}
						else
						{
							userLastMoney = userMoney;
						}
						// Labels the closing row as a buy and prints the resulting cash and its
						// percentage of the baseline.
						s += i.ToString().PadRight(10, ' ') + "매수".PadRight(6,' ') + Document.stock.datalables[Math.Abs(Document.stock.dataPOI[i])].PadRight(16,' ') +userMoney.ToString("N0").PadRight(15,' ')  + "".PadRight(15,' ') + ((userLastMoney / userFirstMoney * 100).ToString("N2")+"%").PadRight(15, ' ') + Environment.NewLine;
					}

				}
				outputTextBox.Text += s;
			}
		}

		void NoOpHandler(object sender, EventArgs e)
		{
		}

		void OnIdleEvent(object sender, EventArgs e)
		{
		}
	}
}
