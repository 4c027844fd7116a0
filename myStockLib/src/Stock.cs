/*
 * Models one listed security, combining descriptive fields, a realtime quote (ReportData),
 * financial figures (FinanceData) and daily, weekly, monthly and minute bars. Quote and finance
 * properties pass values through from Report or Finance and fall back to zero or zero-filled
 * arrays when those are null. History lists load lazily: the first read of any empty list calls
 * LoadHistoryData, which loads the bars, may append today's bar from the shared StockContainer
 * quote, applies ex-rights adjustment, and derives weekly and monthly bars. UpdateHistoryData
 * later refreshes only the minute bars and the last daily bar.
 */
using System;
using System.Collections.Generic;
using myStockLib;
using myStockLib.Data;

namespace myStockLib
{
	public class Stock
	{
		// info
		StockMarket mMarket;

		public StockMarket Market
		{
			get
			{
				return mMarket;
			}
			set
			{
				mMarket = value;
			}
		}

		StockType mType;

		public StockType Type
		{
			get
			{
				return mType;
			}
			set
			{
				mType = value;
			}
		}

		string mCode;

		public string Code
		{
			get
			{
				return mCode;
			}
			set
			{
				mCode = value;
			}
		}

		string mName;

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}

		string mNameEn;

		public string NameEn
		{
			get
			{
				return mNameEn;
			}
			set
			{
				mNameEn = value;
			}
		}

		string mShortName;

		public string ShortName
		{
			get
			{
				return mShortName;
			}
			set
			{
				mShortName = value;
			}
		}

		object mReserved1;

		public object Reserved1
		{
			get
			{
				return mReserved1;
			}
			set
			{
				mReserved1 = value;
			}
		}

		object mReserved2;

		public object Reserved2
		{
			get
			{
				return mReserved2;
			}
			set
			{
				mReserved2 = value;
			}
		}

		object mReserved3;

		public object Reserved3
		{
			get
			{
				return mReserved3;
			}
			set
			{
				mReserved3 = value;
			}
		}

		/// <summary>
		/// Upper-cased text of Market followed directly by Code, with no separator; LoadHistoryData
		/// uses it to find this stock in StockContainer.
		/// </summary>
		public string CodeKey
		{
			get
			{
				return this.Market.ToString().ToUpper() + this.Code;
			}
		}

		/// <summary>
		/// Code and Name joined by a hyphen.
		/// </summary>
		public string KeyDaemon
		{
			get
			{
				return string.Format("{0}-{1}", this.Code, this.Name);
			}
		}

		// realtime
		ReportData mReport;

		public ReportData Report
		{
			get
			{
				return this.mReport;
			}
			set
			{
				this.mReport = value;
			}
		}

		/// <summary>
		/// Zero when no report is set, which makes Date fall back to the epoch.
		/// </summary>
		public int Time
		{
			get
			{
				return (Report != null) ? Report.Time : 0;
			}
		}

		/// <summary>
		/// Treats Time as seconds since 1970-01-01. The epoch is converted to local time first, so
		/// the result is local; Time 86400 gives one day after the local epoch.
		/// </summary>
		public DateTime Date
		{
			get
			{
				System.DateTime offset = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
				return offset.AddSeconds(Time);
			}
		}

		public int Flag
		{
			get
			{
				return (Report != null) ? Report.Flag : 0;
			}
		}

		public float Close
		{
			get
			{
				return (Report != null) ? Report.Close : 0;
			}
		}

		public float Open
		{
			get
			{
				return (Report != null) ? Report.Open : 0;
			}
		}

		public float High
		{
			get
			{
				return (Report != null) ? Report.High : 0;
			}
		}

		public float Low
		{
			get
			{
				return (Report != null) ? Report.Low : 0;
			}
		}

		public float New
		{
			get
			{
				return (Report != null) ? Report.New : 0;
			}
		}

		public float Volume
		{
			get
			{
				return (Report != null) ? Report.Volume : 0;
			}
		}

		public float Amount
		{
			get
			{
				return (Report != null) ? Report.Amount : 0;
			}
		}

		/// <summary>
		/// Without a report each of these four getters returns a new zero-filled array of five, so
		/// writes to it are lost. BuySellDiff and BuySellRatio read indexes 0 to 4, so report
		/// arrays need at least five entries.
		/// </summary>
		public float[] BuyPrice
		{
			get
			{
				return (Report != null) ? Report.BuyPrice : new float[5];
			}
		}

		public float[] BuyVolume
		{
			get
			{
				return (Report != null) ? Report.BuyVolume : new float[5];
			}
		}

		public float[] SellPrice
		{
			get
			{
				return (Report != null) ? Report.SellPrice : new float[5];
			}
		}

		public float[] SellVolume
		{
			get
			{
				return (Report != null) ? Report.SellVolume : new float[5];
			}
		}

		/// <summary>
		/// Zero unless both the latest price and the previous close are positive, so a missing
		/// quote never yields a negative change equal to the close.
		/// </summary>
		public float Diff
		{
			get
			{
				return (New > 0 && Close > 0) ? (New - Close) : 0;
			}
		}

		public float Amplitude
		{
			get
			{
				// The change over the previous close. For example, New 11 and Close 10 give 0.1.
				return (New > 0 && Close > 0) ? ((New - Close) / Close) : 0;
			}
		}

		/// <summary>
		/// Floor of the five-level buy volume minus the five-level sell volume, and zero if either
		/// side totals zero. Buy 300 and sell 100 give 200.
		/// </summary>
		public float BuySellDiff
		{
			get
			{
				float fBuyVol = BuyVolume[0] + BuyVolume[1] + BuyVolume[2] + BuyVolume[3] + BuyVolume[4];
				float fSellVol = SellVolume[0] + SellVolume[1] + SellVolume[2] + SellVolume[3] + SellVolume[4];
				return (fBuyVol > 0 && fSellVol > 0) ? (float)System.Math.Floor(fBuyVol - fSellVol) : 0;
			}
		}

		/// <summary>
		/// Buy share of the total, mapped onto -100 to 100: 200 * buy / (buy + sell) - 100. Buy 300
		/// and sell 100 give 150 - 100 = 50; zero when either side is empty.
		/// </summary>
		public float BuySellRatio
		{
			get
			{
				float fBuyVol = BuyVolume[0] + BuyVolume[1] + BuyVolume[2] + BuyVolume[3] + BuyVolume[4];
				float fSellVol = SellVolume[0] + SellVolume[1] + SellVolume[2] + SellVolume[3] + SellVolume[4];
				return (fBuyVol > 0 && fSellVol > 0) ? ((200 * fBuyVol) / (fBuyVol + fSellVol) - 100) : 0;
			}
		}

		// history
		List<KData> mMinute;

		/// <summary>
		/// Every list getter reloads all history when its own list is null or empty. If the daily
		/// file is empty, LoadHistoryData returns early and leaves the lists unset, so each later
		/// read loads again.
		/// </summary>
		public List<KData> Minute
		{
			get
			{
				if(this.mMinute == null || this.mMinute.Count == 0)
				{
					this.LoadHistoryData();
				}
				return this.mMinute;
			}
		}

		List<KData> mDaily;

		public List<KData> Daily
		{
			get
			{
				if(this.mDaily == null || this.mDaily.Count == 0)
				{
					this.LoadHistoryData();
				}
				return this.mDaily;
			}
		}

		List<KData> mWeekly;

		public List<KData> Weekly
		{
			get
			{
				if(this.mWeekly == null || this.mWeekly.Count == 0)
				{
					this.LoadHistoryData();
				}
				return this.mWeekly;
			}
		}

		List<KData> mMonthly;

		public List<KData> Monthly
		{
			get
			{
				if(this.mMonthly == null || this.mMonthly.Count == 0)
				{
					this.LoadHistoryData();
				}
				return this.mMonthly;
			}
		}
		
		/// <summary>
		/// Loads minute bars first, so they are set even when the early return below is taken.
		/// </summary>
		public void LoadHistoryData()
		{
			myStockLib.Data.KFileLoader kfLoader = new myStockLib.Data.KFileLoader();
			this.mMinute = kfLoader.Load(this, KType.Min, -1);

			List<KData> kdaily = kfLoader.Load(this, KType.Day, -1);
			if(kdaily.Count == 0)
				return;

			// Looks up the stock held in StockContainer by CodeKey, which can be a different
			// instance from this one, and reads its quote rather than this.Report.
			int stockIdx = StockContainer.Instance.IndexOfKey(this.CodeKey);
			if(stockIdx >= 0 && StockContainer.Instance.Values[stockIdx].Open > 0 && StockContainer.Instance.Values[stockIdx].High > 0 && StockContainer.Instance.Values[stockIdx].Volume > 0)
			{
				// Appends a bar built from the quote only when its time is more than 72000 seconds
				// (20 hours) after the last daily bar, so a quote from the same session is not
				// added again. The quote's New price becomes the bar's close.
				if((StockContainer.Instance.Values[stockIdx].Time - kdaily[kdaily.Count - 1].Time) > 72000)
				{
					KData kdSina = new KData();
					kdSina.Time = StockContainer.Instance.Values[stockIdx].Time;
					kdSina.Open = StockContainer.Instance.Values[stockIdx].Open;
					kdSina.Close = StockContainer.Instance.Values[stockIdx].New;
					kdSina.High = StockContainer.Instance.Values[stockIdx].High;
					kdSina.Low = StockContainer.Instance.Values[stockIdx].Low;
					kdSina.Volume = StockContainer.Instance.Values[stockIdx].Volume;
					kdSina.Amount = StockContainer.Instance.Values[stockIdx].Amount;
					kdaily.Add(kdSina);
				}
			}

			// 复权处理
			XdrFileLoader xdrLoader = new myStockLib.Data.XdrFileLoader();
			// Records are removed while walking backwards so RemoveAt does not shift indexes still
			// to be visited. Kept records lie after the first bar's time and no later than the
			// last bar's, so each has a matching bar at index one or above.
			List<XdrData> lstXdr = xdrLoader.Load(this);
			for(int iXdrIdx = lstXdr.Count - 1; iXdrIdx >= 0; --iXdrIdx)
			{
				// 删除早于历史数据的复权记录, and those after the last bar, which no bar reaches
				if(kdaily[0].Time >= lstXdr[iXdrIdx].Time || kdaily[kdaily.Count - 1].Time < lstXdr[iXdrIdx].Time)
					lstXdr.RemoveAt(iXdrIdx);
			}

			// The steps below treat lstXdr as ordered by time, so that rightPoints rises and each
			// later factor applies to a later span of bars.
			if(lstXdr.Count > 0)
			{
				// Every remaining record has a daily bar at or after its time.
				int[] rightPoints = new int[lstXdr.Count];
				for(int rpCalc = 0; rpCalc < lstXdr.Count; ++rpCalc)
				{
					// 计算复权点KData在历史数据中的位置
					for(int idx = 0; idx < kdaily.Count; ++idx)
					{
						// rightPoints holds the first bar dated at or after the record, which is
						// the first bar trading under the new terms.
						if(kdaily[idx].Time >= lstXdr[rpCalc].Time)
						{
							rightPoints[rpCalc] = idx;
							break;
						}
					}
				}

				float[] xForward = new float[lstXdr.Count];
				// 计算复权因子
				for(int iCalcFid = 0; iCalcFid < lstXdr.Count; ++iCalcFid)
				{
					// Each factor comes from XdrData.CalForwardK, given the record and the opening
					// price of the bar where it takes effect.
					float calValue = (float)(XdrData.CalForwardK(lstXdr[iCalcFid], kdaily[rightPoints[iCalcFid]].Open));
					xForward[iCalcFid] = calValue;
				}
				// 按时间序列连乘复权因子
				for(int iCalcIdx = lstXdr.Count - 2; iCalcIdx >= 0; --iCalcIdx)
				{
					// Turns the factors into running products from the end. For example, factors 2
					// and 1.5 become 3 and 1.5, so the oldest bars carry every later event.
					xForward[iCalcIdx] = xForward[iCalcIdx] * xForward[iCalcIdx + 1];
				}
				// 复权
				for(int iDataIdx = lstXdr.Count - 1; iDataIdx > 0; --iDataIdx)
				{
					// Bars from the previous event point up to, but not including, this point are
					// divided by this point's cumulative factor. Bars at or after the last point
					// stay unchanged.
					int rightBegin = rightPoints[iDataIdx - 1];
					int rightEnd = rightPoints[iDataIdx];
					for(int cpIdx = rightBegin; cpIdx < rightEnd; ++cpIdx)
					{
						// 价格复权
						kdaily[cpIdx].Open /= xForward[iDataIdx];
						kdaily[cpIdx].Close /= xForward[iDataIdx];
						kdaily[cpIdx].High /= xForward[iDataIdx];
						kdaily[cpIdx].Low /= xForward[iDataIdx];
						// 成交量复权
						kdaily[cpIdx].Volume *= xForward[iDataIdx];
					}
				}
				{
					// Bars before the first event point take the full product in xForward[0]. With
					// factor 3, a close of 30 becomes 10 and a volume of 100 becomes 300.
					for(int cpIdx = 0; cpIdx < rightPoints[0]; ++cpIdx)
					{
						// 价格复权
						kdaily[cpIdx].Open /= xForward[0];
						kdaily[cpIdx].Close /= xForward[0];
						kdaily[cpIdx].High /= xForward[0];
						kdaily[cpIdx].Low /= xForward[0];
						// 成交量复权
						kdaily[cpIdx].Volume *= xForward[0];
					}
				}
			}
			// 频率转换
			this.mDaily = kdaily;
			// Weekly and monthly bars are built from the adjusted daily list, so they share its
			// adjusted prices.
			this.mWeekly = myStockLib.Data.KFileSaver.Day2Week(kdaily);
			this.mMonthly = myStockLib.Data.KFileSaver.Day2Month(kdaily);
		}

		/// <summary>
		/// Refreshes minute bars and overwrites the last daily bar in place with this instance's
		/// quote, without appending a bar. Weekly and monthly lists are not recomputed. Nothing
		/// happens to the daily list when it has not been loaded.
		/// </summary>
		public void UpdateHistoryData()
		{
			myStockLib.Data.KFileLoader kfLoader = new myStockLib.Data.KFileLoader();
			this.mMinute = kfLoader.Load(this, KType.Min, -1);

			if(this.mDaily == null || this.mDaily.Count == 0)
				return;

			// A quote without a positive open, high and volume leaves the last bar unchanged.
			if(Open > 0 && High > 0 && Volume > 0)
			{
				this.mDaily[this.mDaily.Count - 1].Time = this.Time;
				this.mDaily[this.mDaily.Count - 1].Open = this.Open;
				this.mDaily[this.mDaily.Count - 1].Close = this.New;
				this.mDaily[this.mDaily.Count - 1].High = this.High;
				this.mDaily[this.mDaily.Count - 1].Low = this.Low;
				this.mDaily[this.mDaily.Count - 1].Volume = this.Volume;
				this.mDaily[this.mDaily.Count - 1].Amount = this.Amount;
			}
		}

		/// <summary>
		/// Price divided by earnings per share, using the previous close when the latest price is
		/// not positive. New 20 and Eps 2 give 10; zero when Eps is zero or Finance is absent.
		/// </summary>
		public float Pe
		{
			get
			{
				if(Eps != 0)
				{
					if(New > 0)
					{
						return (New / Eps);
					}
					else
					{
						return (Close / Eps);
					}
				}
				else
				{
					return 0;
				}
			}
		}
		/// <summary>
		/// Same pattern as Pe with net assets per share: New 12 and NetAssetPs 4 give 3.
		/// </summary>
		public float Pb
		{
			get
			{
				if(NetAssetPs != 0)
				{
					if(New > 0)
					{
						return (New / NetAssetPs);
					}
					else
					{
						return (Close / NetAssetPs);
					}
				}
				else
				{
					return 0;
				}
			}
		}

		FinanceData mFinance;

		public FinanceData Finance
		{
			get
			{
				return this.mFinance;
			}
			set
			{
				this.mFinance = value;
			}
		}
		
		/// <summary>
		/// Every getter from here down returns the matching FinanceData value, or zero while
		/// Finance is null.
		/// </summary>
		public int ReportDate
		{
			get { return (Finance != null) ? Finance.ReportDate : 0; }
		}
		
		public int ReportType
		{
			get { return (Finance != null) ? Finance.ReportType : 0; }
		}

		public float ErateDollar
		{
			get { return (Finance != null) ? Finance.ErateDollar : 0f; }
		}

		public float ErateHkDollar
		{
			get { return (Finance != null) ? Finance.ErateHkDollar : 0f; }
		}

		public float RatioLiquidity
		{
			get { return (Finance != null) ? Finance.RatioLiquidity : 0f; }
		}

		public float RatioQuick
		{
			get { return (Finance != null) ? Finance.RatioQuick : 0f; }
		}

		public float VelocityReceivables
		{
			get { return (Finance != null) ? Finance.VelocityReceivables : 0f; }
		}

		public float VelocityMerchandise
		{
			get { return (Finance != null) ? Finance.VelocityMerchandise : 0f; }
		}

		public float MainIncome
		{
			get { return (Finance != null) ? Finance.MainIncome : 0f; }
		}

		public float CashPs
		{
			get { return (Finance != null) ? Finance.CashPs : 0f; }
		}

		public float ProfitMargin
		{
			get { return (Finance != null) ? Finance.ProfitMargin : 0f; }
		}

		public float NetAssetYield
		{
			get { return (Finance != null) ? Finance.NetAssetYield : 0f; }
		}
		
		public int DateBegin
		{
			get { return (Finance != null) ? Finance.DateBegin : 0; }
		}
		
		public float ShareCountTotal
		{
			get { return (Finance != null) ? Finance.ShareCountTotal : 0f; }
		}

		public float ShareCountA
		{
			get { return (Finance != null) ? Finance.ShareCountA : 0f; }
		}

		public float ShareCountB
		{
			get { return (Finance != null) ? Finance.ShareCountB : 0f; }
		}

		public float ShareCountH
		{
			get { return (Finance != null) ? Finance.ShareCountH : 0f; }
		}

		public float ShareCountNational
		{
			get { return (Finance != null) ? Finance.ShareCountNational : 0f; }
		}

		public float ShareCountCorp
		{
			get { return (Finance != null) ? Finance.ShareCountCorp : 0f; }
		}

		public float ProfitPsud
		{
			get { return (Finance != null) ? Finance.ProfitPsud : 0f; }
		}

		public float Asset
		{
			get { return (Finance != null) ? Finance.Asset : 0f; }
		}

		public float RatioHolderRight
		{
			get { return (Finance != null) ? Finance.RatioHolderRight : 0f; }
		}

		public float RatioLongDebt
		{
			get { return (Finance != null) ? Finance.RatioLongDebt : 0f; }
		}

		public float RatioDebt
		{
			get { return (Finance != null) ? Finance.RatioDebt : 0f; }
		}

		public float NetAssetPs
		{
			get { return (Finance != null) ? Finance.NetAssetPs : 0f; }
		}

		public float NetAssetPsRegulate
		{
			get { return (Finance != null) ? Finance.NetAssetPsRegulate : 0f; }
		}

		public float Eps
		{
			get { return (Finance != null) ? Finance.Eps : 0f; }
		}

		public float EpsDeduct
		{
			get { return (Finance != null) ? Finance.EpsDeduct : 0f; }
		}

		public float NetProfit
		{
			get { return (Finance != null) ? Finance.NetProfit : 0f; }
		}

		public float MainProfit
		{
			get { return (Finance != null) ? Finance.MainProfit : 0f; }
		}

		public float TotalProfit
		{
			get { return (Finance != null) ? Finance.TotalProfit : 0f; }
		}

		public float ProfitInc
		{
			get { return (Finance != null) ? Finance.ProfitInc : 0f; }
		}

		public float IncomeInc
		{
			get { return (Finance != null) ? Finance.IncomeInc : 0f; }
		}

		public float AssetInc
		{
			get { return (Finance != null) ? Finance.AssetInc : 0f; }
		}

		public float YieldAverage
		{
			get { return (Finance != null) ? Finance.YieldAverage : 0f; }
		}

		public float YieldStddev
		{
			get { return (Finance != null) ? Finance.YieldStddev : 0f; }
		}

		public float Beite
		{
			get { return (Finance != null) ? Finance.Beite : 0f; }
		}
	}
}
