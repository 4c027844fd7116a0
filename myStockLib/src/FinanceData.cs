using System;

namespace myStockLib
{
    /// <summary>
    /// 股市
    /// </summary>
    public enum StockMarket { Unknown, SZ, SH, enAMERICA, enHK, enAmerUniqueCode };

    /// <summary>
    /// 股票财务指标数据包装类
    /// </summary>
    public class FinanceData
    {
        #region 公开属性
        /// <summary>
        /// 股市，枚举类型
        /// </summary>
        public StockMarket Market
        {
            // Until set, this holds Unknown, because that member is the enum's zero value, so an
            // unset record keys as an UNKNOWN stock.
            get;
            set;
        }

        /// <summary>
        /// 股票代码
        /// </summary>
        public string Code
        {
            // Until set, this is null. CodeKey depends on it, so set it before the record is
            // stored under its key.
            get;
            set;
        }

        /// <summary>
        /// 报表日期
        /// </summary>
        public int ReportDate
        {
            // Stored as a plain int with no validation. An unset record reports 0 here.
            get;
            set;
        }

        /// <summary>
        /// 报表类型
        /// </summary>
        public int ReportType
        {
            get;
            set;
        }

        /// <summary>
        /// 美元汇率
        /// </summary>
        public float ErateDollar
        {
            // Exchange rates are single-precision floats, so they keep only about seven
            // significant digits.
            get;
            set;
        }

        /// <summary>
        /// 港元汇率
        /// </summary>
        public float ErateHkDollar
        {
            get;
            set;
        }

        /// <summary>
        /// 流动比例
        /// </summary>
        public float RatioLiquidity
        {
            get;
            set;
        }

        /// <summary>
        /// 速动比率
        /// </summary>
        public float RatioQuick
        {
            get;
            set;
        }

        /// <summary>
        /// 应收账款周转率
        /// </summary>
        public float VelocityReceivables
        {
            get;
            set;
        }

        /// <summary>
        /// 存货周转率
        /// </summary>
        public float VelocityMerchandise
        {
            get;
            set;
        }

        /// <summary>
        /// 主营收入
        /// </summary>
        public float MainIncome
        {
            // Large amounts such as income and assets are stored as float, which holds about seven
            // significant digits. Values in the billions lose their lower digits, so sums and
            // comparisons can differ slightly from the source figures.
            get;
            set;
        }

        /// <summary>
        /// 每股经营活动产生的现金流量净额
        /// </summary>
        public float CashPs
        {
            get;
            set;
        }

        /// <summary>
        /// 营业利润率
        /// </summary>
        public float ProfitMargin
        {
            get;
            set;
        }

        /// <summary>
        /// 净资产收益率
        /// </summary>
        public float NetAssetYield
        {
            get;
            set;
        }

        /// <summary>
        /// 上市开始日期
        /// </summary>
        public int DateBegin
        {
            // Stored as a plain int, like ReportDate, and it defaults to 0 when not set.
            get;
            set;
        }

        /// <summary>
        /// 总股本
        /// </summary>
        public float ShareCountTotal
        {
            // Share counts are floats, so a count above about 16,777,216 may not be exact. Nothing
            // here checks that the A, B, H, national and corporate parts add up to the total.
            get;
            set;
        }

        /// <summary>
        /// A股
        /// </summary>
        public float ShareCountA
        {
            get;
            set;
        }

        /// <summary>
        /// B股
        /// </summary>
        public float ShareCountB
        {
            get;
            set;
        }

        /// <summary>
        /// H股
        /// </summary>
        public float ShareCountH
        {
            get;
            set;
        }

        /// <summary>
        /// 国家股
        /// </summary>
        public float ShareCountNational
        {
            get;
            set;
        }

        /// <summary>
        /// 法人股
        /// </summary>
        public float ShareCountCorp
        {
            get;
            set;
        }

        /// <summary>
        /// 每股未分配利润
        /// </summary>
        public float ProfitPsud
        {
            get;
            set;
        }

        /// <summary>
        /// 总资产
        /// </summary>
        public float Asset
        {
            get;
            set;
        }

        /// <summary>
        /// 股东权益百分比
        /// </summary>
        public float RatioHolderRight
        {
            get;
            set;
        }

        /// <summary>
        /// 长期负债比率
        /// </summary>
        public float RatioLongDebt
        {
            get;
            set;
        }

        /// <summary>
        /// 总资产偿债率
        /// </summary>
        public float RatioDebt
        {
            get;
            set;
        }

        /// <summary>
        /// 每股净资产（摊薄）
        /// </summary>
        public float NetAssetPs
        {
            get;
            set;
        }

        /// <summary>
        /// 每股净资产（调整后）
        /// </summary>
        public float NetAssetPsRegulate
        {
            get;
            set;
        }

        /// <summary>
        /// 每股净收益（摊薄）
        /// </summary>
        public float Eps
        {
            get;
            set;
        }

        /// <summary>
        /// 每股净收益（扣除后）
        /// </summary>
        public float EpsDeduct
        {
            get;
            set;
        }

        /// <summary>
        /// 净利润
        /// </summary>
        public float NetProfit
        {
            get;
            set;
        }

        /// <summary>
        /// 主营利润
        /// </summary>
        public float MainProfit
        {
            get;
            set;
        }

        /// <summary>
        /// 利润总额
        /// </summary>
        public float TotalProfit
        {
            get;
            set;
        }

        /// <summary>
        /// 净利润增长率
        /// </summary>
        public float ProfitInc
        {
            get;
            set;
        }

        /// <summary>
        /// 收入增长率
        /// </summary>
        public float IncomeInc
        {
            get;
            set;
        }

        /// <summary>
        /// 资产增长率
        /// </summary>
        public float AssetInc
        {
            get;
            set;
        }

        /// <summary>
        /// 平均收益率
        /// </summary>
        public float YieldAverage
        {
            get;
            set;
        }

        /// <summary>
        /// 收益标准差
        /// </summary>
        public float YieldStddev
        {
            get;
            set;
        }

        /// <summary>
        /// 贝塔值
        /// </summary>
        public float Beite
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 用于键索引
        /// </summary>
        public string CodeKey
        {
            // The key is the upper-cased enum member name followed by Code exactly as stored, so
            // Market SH with Code "600000" gives "SH600000". Code itself is not upper-cased,
            // so "aapl" and "AAPL" produce different keys. Renaming a StockMarket member changes
            // every key built from it.
            get { return Market.ToString().ToUpper() + Code; }
        }
    }

}
