/*
 * Holds the settings every indicator shares, plus static lookups that build indicators from a
 * name. Instance fields hold the periods, bar type, source series and pens. SetLong, SetMid,
 * SetShort and SetUserDefine swap nDays in and out through the dx field. Draw, SavePara, ReadPara,
 * ReadPara2 and Clone do nothing at this level and are virtual, so a derived type supplies them.
 * ParseIndicator reads a key line from a stream, builds the matching indicator and passes the same
 * reader to its ReadPara2, while GetIndicatorByName builds one with default settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Basics.Properties;
using myStockLib;

namespace Basics
{
    public partial class IndicatorObject : TraderObject
    {
        public KType ktype = KType.Day;
        /// <summary>
        /// Chooses which stock series the parameterless GetTargetDataList returns.
        /// </summary>
        public TargetData targetData;

        public Pen penFast = new Pen(Color.Red);
        public Pen penSlow = new Pen(Color.Blue);
        /// <summary>
        /// nDays is the period the preset methods below overwrite and restore. nDays1 and nDays2
        /// are never touched by them.
        /// </summary>
        public int nDays = 50;
        public int nDays1 = 100;
        public int nDays2 = 5;
        public bool IsParaChanged = false;
        public bool IsDrawMore = false; //是否画更多指标
        public bool IsDrawPOI = true; //是否画入场点

        /// <summary>
        /// Preset periods that SetLong, SetMid and SetShort copy into nDays.
        /// </summary>
        public int Longterm = 50;
        public int Midterm = 30;
        public int Shortterm = 14;


        /// <summary>
        /// Saves the current nDays in dx before overwriting it, so SetUserDefine can bring it back.
        /// Only one value is kept: starting from nDays 20, SetLong then SetMid leaves dx at 50, so
        /// SetUserDefine restores 50, not 20.
        /// </summary>
        public virtual void SetLong()
        {
            dx = nDays;
            nDays = Longterm;
        }

        public virtual void SetMid()
        {
            dx = nDays;
            nDays = Midterm;
        }

        public virtual void SetShort()
        {
            dx = nDays;
            nDays = Shortterm;
        }

        /// <summary>
        /// Restores nDays from dx. If no preset call has run, dx is still -999 and nDays is left
        /// unchanged. dx is not reset here, so repeated calls restore the same value each time.
        /// </summary>
        public virtual void SetUserDefine()
        {
            if (dx == -999)
                return;
            nDays = dx;
        }

        /// <summary>
        /// Empty at this level; a derived type must override one of these Draw methods to render
        /// anything.
        /// </summary>
        public virtual void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
        }

        public virtual void Draw(Convertor convertor, Graphics g, int start, int end, Rectangle map, float nowx,
            bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel, Font font)
        {
        }

        /// <summary>
        /// Writes R, G and B joined by ',', as String2Color reads them. Alpha is dropped.
        /// </summary>
        public string Color2String(Color c)
        {
            return c.R + "," + c.G + "," + c.B;
        }

        /// <summary>
        /// Reads the first three comma-separated parts as red, green and blue, with alpha at 255;
        /// any further parts are ignored. Fewer than three parts throws IndexOutOfRangeException, a
        /// part that is not an integer throws from int.Parse, and a value outside 0 to 255 throws
        /// ArgumentException from Color.FromArgb.
        /// </summary>
        public Color String2Color(string s)
        {
            var aa = s.Split(',');
            var c = Color.FromArgb(int.Parse(aa[0]), int.Parse(aa[1]), int.Parse(aa[2]));
            return c;
        }

        /// <summary>
        /// Parameter persistence hooks, empty at this level. ParseIndicator calls ReadPara2 on each
        /// indicator it builds, straight after consuming that indicator's key line.
        /// </summary>
        public virtual void SavePara(StreamWriter fs)
        {
        }

        public virtual void ReadPara(StreamReader fs)
        {
        }

        public virtual void ReadPara2(StreamReader fs)
        {
        }

        /// <summary>
        /// Returns null at this level, so a caller must handle null from any type that does not
        /// override it.
        /// </summary>
        public virtual IndicatorObject Clone()
        {
            IndicatorObject o = null;

            return o;
        }

        #region 静态方法

        /// <summary>
        /// Returns the list held in the stock's member for the requested series. The median and
        /// typical series are computed on request whenever their list is still empty. A value the
        /// switch does not handle returns a new empty list.
        /// </summary>
        public List<double> GetTargetDataList(TargetData targetData)
        {
            var target = new List<double>();
            switch (targetData)
            {
                case TargetData.Close:
                    target = this.stock.dataClose;
                    break;
                case TargetData.High:
                    target = this.stock.dataHigh;
                    break;
                case TargetData.Low:
                    target = this.stock.dataLow;
                    break;
                case TargetData.MedianPriceHL:
                    // An empty list triggers Cal_MedianHL before the list is handed back. The
                    // typical-price branch works the same way with Cal_TypicalHLC.
                    if (this.stock.dataMedianPriceHL.Count == 0)
                    {
                        this.stock.Cal_MedianHL();
                    }
                    target = this.stock.dataMedianPriceHL;
                    break;
                case TargetData.Open:
                    target = this.stock.dataOpen;
                    break;
                case TargetData.TypicalPriceHLC:
                    if (this.stock.dataTypicalPriceHLC.Count == 0)
                    {
                        this.stock.Cal_TypicalHLC();
                    }
                    target = this.stock.dataTypicalPriceHLC;
                    break;
                case TargetData.Volume:
                    target = this.stock.dataVolume;
                    break;
            }
            return target;
        }

        /// <summary>
        /// Same selection as the overload above, but driven by the targetData field instead of a
        /// parameter.
        /// </summary>
        public List<double> GetTargetDataList()
        {
            var target = new List<double>();
            switch (this.targetData)
            {
                case TargetData.Close:
                    target = this.stock.dataClose;
                    break;
                case TargetData.High:
                    target = this.stock.dataHigh;
                    break;
                case TargetData.Low:
                    target = this.stock.dataLow;
                    break;
                case TargetData.MedianPriceHL:
                    if (this.stock.dataMedianPriceHL.Count == 0)
                    {
                        this.stock.Cal_MedianHL();
                    }
                    target = this.stock.dataMedianPriceHL;
                    break;
                case TargetData.Open:
                    target = this.stock.dataOpen;
                    break;
                case TargetData.TypicalPriceHLC:
                    if (this.stock.dataTypicalPriceHLC.Count == 0)
                    {
                        this.stock.Cal_TypicalHLC();
                    }
                    target = this.stock.dataTypicalPriceHLC;
                    break;
                case TargetData.Volume:
                    target = this.stock.dataVolume;
                    break;
            }
            return target;
        }

        /// <summary>
        /// Reads one line as an indicator key and returns null at end of stream. The first
        /// StringTable entry equal to that line decides the type. The new indicator then reads its
        /// own parameters from the same reader through ReadPara2, so each key must be followed by
        /// its parameters in the stream. An unrecognised key also returns null, with the line
        /// already consumed.
        /// </summary>
        public static IndicatorObject ParseIndicator(StreamReader fs)
        {
            var line = fs.ReadLine();
            if (line == null)
            {
                return null;
            }

            if (line == StringTable.Get(8874))
            {
                var fl1 = new AccumulationDistribution();
                fl1.ReadPara2(fs);
                return fl1;
            }
            if (line == StringTable.Get(8926))
            {
                var fl2 = new ADX();
                fl2.ReadPara2(fs);
                return fl2;
            }
            if (line == StringTable.Get(8936))
            {
                var fl3 = new ARoon();
                fl3.ReadPara2(fs);
                return fl3;
            }
            if (line == StringTable.Get(8950))
            {
                var fl4 = new ATR();
                fl4.ReadPara2(fs);
                return fl4;
            }
            if (line == StringTable.Get(8960))
            {
                var fl5 = new BollingerBands();
                fl5.ReadPara2(fs);
                return fl5;
            }
            if (line == StringTable.Get(8992))
            {
                var fl6 = new BullsBears();
                fl6.ReadPara2(fs);
                return fl6;
            }
            if (line == StringTable.Get(9016))
            {
                var fl7 = new CCI();
                fl7.ReadPara2(fs);
                return fl7;
            }
            if (line == StringTable.Get(9026))
            {
                var fl8 = new DonchianChannel();
                fl8.ReadPara2(fs);
                return fl8;
            }
            if (line == StringTable.Get(9060))
            {
                var fl9 = new HeikenAshi();
                fl9.ReadPara2(fs);
                return fl9;
            }
            if (line == StringTable.Get(9084))
            {
                var fl10 = new Hurst();
                fl10.ReadPara2(fs);
                return fl10;
            }
            if (line == StringTable.Get(9098))
            {
                var fl12 = new KDJ();
                fl12.ReadPara2(fs);
                return fl12;
            }
            if (line == StringTable.Get(9108))
            {
                var fl13 = new MACD();
                fl13.ReadPara2(fs);
                return fl13;
            }
            if (line == StringTable.Get(9120))
            {
                var fl14 = new MFI();
                fl14.ReadPara2(fs);
                return fl14;
            }
            if (line == StringTable.Get(9130))
            {
                var fl15 = new MovingAverage();
                fl15.ReadPara2(fs);
                return fl15;
            }
            if (line == StringTable.Get(9160))
            {
                var fl16 = new MovingMedian();
                fl16.ReadPara2(fs);
                return fl16;
            }
            if (line == StringTable.Get(9188))
            {
                var fl17 = new MovingVariance();
                fl17.ReadPara2(fs);
                return fl17;
            }
            if (line == StringTable.Get(9220))
            {
                var fl18 = new OBV();
                fl18.ReadPara2(fs);
                return fl18;
            }
            if (line == StringTable.Get(9230))
            {
                var fl19 = new ParabolicSAR();
                fl19.ReadPara2(fs);
                return fl19;
            }
            if (line == StringTable.Get(9258))
            {
                var fl21 = new RSI();
                fl21.ReadPara2(fs);
                return fl21;
            }
            if (line == StringTable.Get(9268))
            {
                var fl22 = new StohasticOsillator();
                fl22.ReadPara2(fs);
                return fl22;
            }
            if (line == StringTable.Get(9308))
            {
                var fl23 = new Volume();
                fl23.ReadPara2(fs);
                return fl23;
            }
            if (line == StringTable.Get(9324))
            {
                var fl24 = new WilliamsR();
                fl24.ReadPara2(fs);
                return fl24;
            }
            if (line == StringTable.Get(9346))
            {
                var fl25 = new ZigZag();
                fl25.ReadPara2(fs);
                return fl25;
            }
            if (line == StringTable.Get(9362))
            {
                var fl26 = new ReverseArrangementTest();
                fl26.ReadPara2(fs);
                return fl26;
            }
            if (line == StringTable.Get(9410))
            {
                var fl27 = new SharpRatio();
                fl27.ReadPara2(fs);
                return fl27;
            }
            if (line == StringTable.Get(9434))
            {
                var fl28 = new PivotPoint();
                fl28.ReadPara2(fs);
                return fl28;
            }
            if (line == StringTable.Get(9458))
            {
                var fl29 = new FRAMA();
                fl29.ReadPara2(fs);
                return fl29;
            }
            if (line == StringTable.Get(9472))
            {
                var fl30 = new Fisher();
                fl30.ReadPara2(fs);
                return fl30;
            }
            if (line == StringTable.Get(9488))
            {
                var fl31 = new CR();
                fl31.ReadPara2(fs);
                return fl31;
            }
            if (line == StringTable.Get(9496))
            {
                var fl32 = new DrawDown();
                fl32.ReadPara2(fs);
                return fl32;
            }
            if (line == StringTable.Get(9516))
            {
                var fl33 = new ZDZB2();
                fl33.ReadPara2(fs);
                return fl33;
            }
            if (line == StringTable.Get(9530))
            {
                var fl34 = new MassIndex();
                fl34.ReadPara2(fs);
                return fl34;
            }
            if (line == StringTable.Get(9552))
            {
                var fl35 = new GUBI();
                fl35.ReadPara2(fs);
                return fl35;
            }
            if (line == StringTable.Get(9564))
            {
                var fl36 = new TRIX();
                fl36.ReadPara2(fs);
                return fl36;
            }
            return null;
        }

        /// <summary>
        /// Builds a fresh indicator with default settings for a name, and returns null for a null
        /// or unknown name. The names are looked up under different StringTable ids from the keys
        /// ParseIndicator compares against. The first matching entry wins.
        /// </summary>
        public static IndicatorObject GetIndicatorByName(string name)
        {
            if (name == null)
            {
                return null;
            }

            if (name == StringTable.Get(9576))
                return new AccumulationDistribution();
            if (name == StringTable.Get(9628))
                return new ADX();
            if (name == StringTable.Get(9638))
                return new ARoon();
            if (name == StringTable.Get(9652))
                return new ATR();
            if (name == StringTable.Get(9662))
                return new BollingerBands();
            if (name == StringTable.Get(9694))
                return new BullsBears();
            if (name == StringTable.Get(9718))
                return new CCI();
            if (name == StringTable.Get(9728))
                return new DonchianChannel();
            if (name == StringTable.Get(9762))
                return new HeikenAshi();
            if (name == StringTable.Get(9786))
                return new Hurst();
            if (name == StringTable.Get(9800))
                return new KDJ();
            if (name == StringTable.Get(9810))
                return new MACD();
            if (name == StringTable.Get(9822))
                return new MFI();
            if (name == StringTable.Get(9832))
                return new MovingAverage();
            if (name == StringTable.Get(9862))
                return new MovingMedian();
            if (name == StringTable.Get(9890))
                return new MovingVariance();
            if (name == StringTable.Get(9922))
                return new OBV();
            if (name == StringTable.Get(9932))
                return new ParabolicSAR();
            if (name == StringTable.Get(9960))
                return new RSI();
            if (name == StringTable.Get(9970))
                return new StohasticOsillator();
            if (name == StringTable.Get(10010))
                return new Volume();
            if (name == StringTable.Get(10026))
                return new WilliamsR();
            if (name == StringTable.Get(10048))
                return new ZigZag();
            if (name == StringTable.Get(10064))
                return new ReverseArrangementTest();
            if (name == StringTable.Get(10112))
                return new SharpRatio();
            if (name == StringTable.Get(10136))
                return new PivotPoint();
            if (name == StringTable.Get(10160))
                return new FRAMA();
            if (name == StringTable.Get(10174))
                return new Fisher();
            if (name == StringTable.Get(10190))
                return new CR();
            if (name == StringTable.Get(10198))
                return new DrawDown();
            if (name == StringTable.Get(10218))
                return new ZDZB2();
            if (name == StringTable.Get(10232))
                return new MassIndex();
            if (name == StringTable.Get(10254))
                return new GUBI();
            if (name == StringTable.Get(10266))
                return new TRIX();
            // Four of the indicator grid's rows are found by their own type names. Gap's type name
            // is also that of MovingMedian, ATR and MFI, so it is not looked up here.
            foreach (IndicatorObject o in new IndicatorObject[] { new LineBreakOut(), new FlatLineBreakOut(), new KPatern(), new BigRiseorDrop() })
                if (name == o.GetTypeName())
                    return o;

            return null;
        }

        /// <summary>
        /// Returns true when name equals one of the 24 StringTable entries listed below, compared
        /// ordinally through Array.IndexOf; a null name returns false. The array is rebuilt on
        /// every call.
        /// </summary>
        public static bool IsSlaveIndicator(string name)
        {
            if (name == null)
            {
                return false;
            }

            var slaveNames = new[]
            {
                StringTable.Get(10278), StringTable.Get(10330), StringTable.Get(10340), StringTable.Get(10354),
                StringTable.Get(10364), StringTable.Get(10388), StringTable.Get(10398), StringTable.Get(10412),
                StringTable.Get(10422), StringTable.Get(10434), StringTable.Get(10444), StringTable.Get(10476),
                StringTable.Get(10486), StringTable.Get(10496), StringTable.Get(10536), StringTable.Get(10552),
                StringTable.Get(10574), StringTable.Get(10622), StringTable.Get(10646), StringTable.Get(10662),
                StringTable.Get(10670), StringTable.Get(10690), StringTable.Get(10704), StringTable.Get(10726)
            };

            return Array.IndexOf(slaveNames, name) >= 0;
        }
        #endregion
    }
}
