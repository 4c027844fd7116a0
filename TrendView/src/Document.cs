/*
 * Holds the program's shared state as static fields: scanner check boxes, tester radio buttons,
 * six chart colours, a few Stock objects and one shared instance of each indicator or trader
 * class. The indicators and traders properties hand out new lists that refer to those same shared
 * instances. SaveIndicatorPara and ReadIndicatorPara write and read all parameters and settings as
 * one plain line-per-value text stream, so the two must keep exactly the same order. GetLastPara
 * and PutLastPara copy parameters between a caller's indicator and the shared instance of the same
 * type, picked by the GetTypeName string. A short list of recently used indicator names is kept
 * and stored with a count-prefixed format.
 */
using System;
using System.Collections.Generic;
using Basics;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace TrendView
{
    /// <summary>
    /// All members are static and are created once when the type is first used, so every form that
    /// reads or changes them sees the same values for the whole process.
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Check boxes 1 to 16 start as true and are the only ones stored by SaveIndicatorPara and
        /// restored by ReadIndicatorPara.
        /// </summary>
        public static bool frmScanner_Checkbox1 = true;
        public static bool frmScanner_Checkbox2 = true;
        public static bool frmScanner_Checkbox3 = true;
        public static bool frmScanner_Checkbox4 = true;
        public static bool frmScanner_Checkbox5 = true;
        public static bool frmScanner_Checkbox6 = true;
        public static bool frmScanner_Checkbox7 = true;
        public static bool frmScanner_Checkbox8 = true;
        public static bool frmScanner_Checkbox9 = true;
        public static bool frmScanner_Checkbox10 = true;
        public static bool frmScanner_Checkbox11 = true;
        public static bool frmScanner_Checkbox12 = true;
        public static bool frmScanner_Checkbox13 = true;
        public static bool frmScanner_Checkbox14 = true;
        public static bool frmScanner_Checkbox15 = true;
        public static bool frmScanner_Checkbox16 = true;
        /// <summary>
        /// Check boxes 17 and 18 start as false and are never written to or read from the parameter
        /// stream, so each run starts them at false no matter what was set before.
        /// </summary>
        public static bool frmScanner_Checkbox17 = false;
        public static bool frmScanner_Checkbox18 = false;
        /// <summary>
        /// The colours are stored as "R,G,B" text, so alpha is not kept; after a load each colour
        /// is opaque and built by FromArgb, so ChartColor3 keeps the DarkGreen RGB values but no
        /// longer counts as that named colour.
        /// </summary>
        public static System.Drawing.Color ChartColor1 = System.Drawing.Color.FromArgb(224, 224, 224);
        public static System.Drawing.Color ChartColor2 = System.Drawing.Color.FromArgb(192, 255, 192);
        public static System.Drawing.Color ChartColor3 = System.Drawing.Color.DarkGreen;
        public static System.Drawing.Color ChartColor4 = System.Drawing.Color.FromArgb(255, 0, 0);
        public static System.Drawing.Color ChartColor5 = System.Drawing.Color.FromArgb(255, 192, 192);
        public static System.Drawing.Color ChartColor6 = System.Drawing.Color.FromArgb(224, 224, 224);

        /// <summary>
        /// Only radioButton1 starts as true. Buttons 1 to 20 are stored and restored in order.
        /// </summary>
        public static bool frmTester_radioButton1 = true;
        public static bool frmTester_radioButton2 = false;
        public static bool frmTester_radioButton3 = false;
        public static bool frmTester_radioButton4 = false;
        public static bool frmTester_radioButton5 = false;
        public static bool frmTester_radioButton6 = false;
        public static bool frmTester_radioButton7 = false;
        public static bool frmTester_radioButton8 = false;
        public static bool frmTester_radioButton9 = false;
        public static bool frmTester_radioButton10 = false;
        public static bool frmTester_radioButton11 = false;
        public static bool frmTester_radioButton12 = false;
        public static bool frmTester_radioButton13 = false;
        public static bool frmTester_radioButton14 = false;
        public static bool frmTester_radioButton15 = false;
        public static bool frmTester_radioButton16 = false;
        public static bool frmTester_radioButton17 = false;
        public static bool frmTester_radioButton18 = false;
        public static bool frmTester_radioButton19 = false;
        public static bool frmTester_radioButton20 = false;
        /// <summary>
        /// radioButton21 is not part of the parameter stream, so it starts each run at false.
        /// </summary>
        public static bool frmTester_radioButton21 = false;
        public static string UserID = "";
        public static int VerDate = 20110303;

        /// <summary>
        /// These Stock objects are created once here and shared. Any code that replaces one of
        /// these fields swaps the object for every reader.
        /// </summary>
        public static Stock stock = new Stock();        
        public static Stock tempStock = new Stock();       
        
        /// <summary>
        /// Four separate Stock instances, each made once when the class is first used.
        /// </summary>
        public static Stock MinStock = new Stock();         
        public static Stock DayStock = new Stock();        
        public static Stock WeekStock = new Stock();        
        public static Stock MonthStock = new Stock();      
        /// <summary>
        /// One shared instance for each indicator or trader type. These are the objects the
        /// parameter stream saves and loads and the targets of GetLastPara and PutLastPara, so
        /// their parameter values carry over between uses while the program runs.
        /// </summary>
        public static FilterFFT fft = new FilterFFT();
        public static ParabolicSAR parabolicSAR = new ParabolicSAR();
        public static MovingMedian movingMedian = new MovingMedian();        
        public static MovingVariance movingVariance = new MovingVariance();        
        public static Volume volume = new Volume() ;
        public static OBV oBV = new OBV();     
        public static AccumulationDistribution accumulationDistribution = new AccumulationDistribution();
        public static Hurst hurst = new Hurst();       
        public static ZigZag zigZag = new ZigZag();          
        public static BullsBears bullsBears = new BullsBears();          
        public static SharpRatio sharpRatio = new SharpRatio();
        
        public static ZDZB2 zDZB2 = new ZDZB2();        
        
        public static MassIndex massIndex = new MassIndex();        
        public static GUBI gUBI = new GUBI();        
        public static TRIX tRIX = new TRIX();        
        public static ARoon aRoon = new ARoon();        
        public static ADX aDX = new ADX();       
        public static BollingerBands bollingerBands = new BollingerBands();        
        public static KDJ kDJ = new KDJ();        
        public static MACD mACD = new MACD();        
        public static MFI mFI = new MFI();        
        public static RSI rSI = new RSI();        
        public static WilliamsR williamsR = new WilliamsR();        
        public static StohasticOsillator stohasticOsillator = new StohasticOsillator();        
        public static MovingAverage movingAverage = new MovingAverage();        
        public static ReverseArrangementTest reverseArrangementTest = new ReverseArrangementTest();        
        public static ATR aTR = new ATR();        
        public static FRAMA fRAMA = new FRAMA();        
        public static DonchianChannel donchianChannel = new DonchianChannel();        
        public static HeikenAshi heikenAshi = new HeikenAshi();        
        public static PivotPoint pivotPoint = new PivotPoint();        
        public static Fisher fisher = new Fisher();        
        public static CR cR = new CR();        
        public static DrawDown drawDown = new DrawDown();        
        public static CCI cCI = new CCI();
        public static RatWithFrama ratWithFrama = new RatWithFrama();
        public static BB2 bB2 = new BB2();
        public static MA3 mA3 = new MA3();
        public static DipBuyerfast dipBuyerfast = new DipBuyerfast();
        public static LineBreakOut lineBreakOut = new LineBreakOut();
        public static FlatLineBreakOut flatLineBreakOut = new FlatLineBreakOut();
        public static KPatern kPatern = new KPatern();
        public static Gap gap = new Gap();
        /// <summary>
        /// The field is named quickDropOpen but holds a BigRiseorDrop. It appears only in the
        /// indicators list, not in the parameter stream or in either copy method.
        /// </summary>
        public static BigRiseorDrop quickDropOpen = new BigRiseorDrop();

        /// <summary>
        /// Each get builds a new list of 24 shared instances in a fixed order. Adding to or
        /// removing from the returned list does not change Document, but changing a parameter on
        /// any element changes the shared object. Code that picks an entry by its index depends on
        /// this order.
        /// </summary>
        public static List<IndicatorObject> indicators {[MethodImpl(MethodImplOptions.NoInlining)]get { List<IndicatorObject> newlist = new List<IndicatorObject>(); newlist.Add(aRoon); newlist.Add(aDX); newlist.Add(bollingerBands); newlist.Add(kDJ); newlist.Add(mACD); newlist.Add(fisher); newlist.Add(rSI); newlist.Add(williamsR); newlist.Add(stohasticOsillator); newlist.Add(movingAverage); newlist.Add(reverseArrangementTest); newlist.Add(cCI); newlist.Add(fRAMA); newlist.Add(donchianChannel); newlist.Add(drawDown); newlist.Add(cR); newlist.Add(zDZB2); newlist.Add(lineBreakOut); newlist.Add(flatLineBreakOut); newlist.Add(kPatern); newlist.Add(gap); newlist.Add(quickDropOpen); newlist.Add(volume);  newlist.Add(zigZag); return newlist; } }
         /// <summary>
         /// Each get builds a new list of 22 shared instances. Many of them are also in indicators,
         /// so changing one through either list changes the same object. A field added here must be
         /// usable as a TraderObject.
         /// </summary>
         public static List<TraderObject> traders {[MethodImpl(MethodImplOptions.NoInlining)]get { List<TraderObject> newlist = new List<TraderObject>(); newlist.Add(aRoon); newlist.Add(aDX); newlist.Add(bollingerBands); newlist.Add(kDJ); newlist.Add(mACD); newlist.Add(fisher); newlist.Add(rSI); newlist.Add(williamsR); newlist.Add(stohasticOsillator); newlist.Add(movingAverage); newlist.Add(reverseArrangementTest); newlist.Add(aTR); newlist.Add(cCI); newlist.Add(fRAMA); newlist.Add(donchianChannel); newlist.Add(ratWithFrama); newlist.Add(bB2); newlist.Add(mA3); newlist.Add(drawDown); newlist.Add(cR); newlist.Add(gUBI); newlist.Add(dipBuyerfast); return newlist; } }

        /// <summary>
        /// 最近使用过的指标名称（最多保存5个）
        /// </summary>
        public static List<string> LastIndicatorsNames = new List<string>();

        /// <summary>
        /// 保存最近使用过的指标名称名称（最多保存5个）
        /// </summary>
        /// <param name="indi"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void KeepLastIndicators(string indi)
        {
            // The name is appended only when it differs from the last entry. Repeats in a row are
            // skipped, but an older name can come back: with [A, B], calling with A gives [A, B,
            // A].
            if (LastIndicatorsNames.Count == 0)
                LastIndicatorsNames.Add(indi);
            else
                if (LastIndicatorsNames[LastIndicatorsNames.Count - 1] != indi)
                    LastIndicatorsNames.Add(indi);
            // At most one name is added per call, so removing the oldest one at index 0 brings a
            // list of 6 back to 5. A list made longer by ReadLastIndicatorsNames loses only one
            // name per call.
            if (LastIndicatorsNames.Count > 5)
                LastIndicatorsNames.RemoveAt(0);
        }

        /// <summary>
        /// 保存指标参数
        /// </summary>
        /// <param name="fs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveIndicatorPara(StreamWriter fs)
        {
            // There are no headers or counts, so the reader knows where each value is only by its
            // position. These 32 SavePara calls, then 16 check boxes, 6 colours and 20 radio
            // buttons, must match ReadIndicatorPara one for one. Adding, removing or moving an
            // entry in only one of the two methods shifts every later value.
            parabolicSAR.SavePara(fs);
            cCI.SavePara(fs);
            donchianChannel.SavePara(fs);
            movingMedian.SavePara(fs);
            movingVariance.SavePara(fs);
            volume.SavePara(fs);
            oBV.SavePara(fs);
            hurst.SavePara(fs);
            zigZag.SavePara(fs);
            heikenAshi.SavePara(fs);
            aTR.SavePara(fs);
            bullsBears.SavePara(fs);
            aRoon.SavePara(fs);
            aDX.SavePara(fs);
            bollingerBands.SavePara(fs);
            kDJ.SavePara(fs);
            mACD.SavePara(fs);
            mFI.SavePara(fs);
            rSI.SavePara(fs);
            williamsR.SavePara(fs);
            stohasticOsillator.SavePara(fs);
            movingAverage.SavePara(fs);
            reverseArrangementTest.SavePara(fs);
            sharpRatio.SavePara(fs);
            pivotPoint.SavePara(fs);
            fRAMA.SavePara(fs);
            fisher.SavePara(fs);
            drawDown.SavePara(fs);
            zDZB2.SavePara(fs);
            gUBI.SavePara(fs);
            tRIX.SavePara(fs);
            cR.SavePara(fs);
            // bool.ToString writes "True" or "False", which bool.Parse in ReadIndicatorPara reads
            // back. Check boxes 17 and 18 are not written.
            fs.WriteLine(frmScanner_Checkbox1.ToString());
            fs.WriteLine(frmScanner_Checkbox2.ToString());
            fs.WriteLine(frmScanner_Checkbox3.ToString());
            fs.WriteLine(frmScanner_Checkbox4.ToString());
            fs.WriteLine(frmScanner_Checkbox5.ToString());
            fs.WriteLine(frmScanner_Checkbox6.ToString());
            fs.WriteLine(frmScanner_Checkbox7.ToString());
            fs.WriteLine(frmScanner_Checkbox8.ToString());
            fs.WriteLine(frmScanner_Checkbox9.ToString());
            fs.WriteLine(frmScanner_Checkbox10.ToString());
            fs.WriteLine(frmScanner_Checkbox11.ToString());
            fs.WriteLine(frmScanner_Checkbox12.ToString());
            fs.WriteLine(frmScanner_Checkbox13.ToString());
            fs.WriteLine(frmScanner_Checkbox14.ToString());
            fs.WriteLine(frmScanner_Checkbox15.ToString());
            fs.WriteLine(frmScanner_Checkbox16.ToString());
            // Each colour goes on its own line as "R,G,B"; for example, ChartColor2 becomes
            // "192,255,192".
            fs.WriteLine(Color2String(ChartColor1));
            fs.WriteLine(Color2String(ChartColor2));
            fs.WriteLine(Color2String(ChartColor3));
            fs.WriteLine(Color2String(ChartColor4));
            fs.WriteLine(Color2String(ChartColor5));
            fs.WriteLine(Color2String(ChartColor6));
            // Only buttons 1 to 20 are written. This is the last group in the stream.
            fs.WriteLine(frmTester_radioButton1.ToString());
            fs.WriteLine(frmTester_radioButton2.ToString());
            fs.WriteLine(frmTester_radioButton3.ToString());
            fs.WriteLine(frmTester_radioButton4.ToString());
            fs.WriteLine(frmTester_radioButton5.ToString());
            fs.WriteLine(frmTester_radioButton6.ToString());
            fs.WriteLine(frmTester_radioButton7.ToString());
            fs.WriteLine(frmTester_radioButton8.ToString());
            fs.WriteLine(frmTester_radioButton9.ToString());
            fs.WriteLine(frmTester_radioButton10.ToString());
            fs.WriteLine(frmTester_radioButton11.ToString());
            fs.WriteLine(frmTester_radioButton12.ToString());
            fs.WriteLine(frmTester_radioButton13.ToString());
            fs.WriteLine(frmTester_radioButton14.ToString());
            fs.WriteLine(frmTester_radioButton15.ToString());
            fs.WriteLine(frmTester_radioButton16.ToString());
            fs.WriteLine(frmTester_radioButton17.ToString());
            fs.WriteLine(frmTester_radioButton18.ToString());
            fs.WriteLine(frmTester_radioButton19.ToString());
            fs.WriteLine(frmTester_radioButton20.ToString());
        }
        /// <summary>
        /// 恢复指标参数
        /// </summary>
        /// <param name="fs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadIndicatorPara(StreamReader fs)
        {
            // This reads back in the same order SaveIndicatorPara wrote, with each ReadPara taking
            // its own lines. Nothing here catches errors: a short file makes ReadLine return null,
            // which bool.Parse rejects, and bad text throws FormatException. If that happens, the
            // fields set before the failure keep their new values and the rest keep their old
            // ones.
            parabolicSAR.ReadPara(fs);
            cCI.ReadPara(fs);
            donchianChannel.ReadPara(fs);
            movingMedian.ReadPara(fs);
            movingVariance.ReadPara(fs);
            volume.ReadPara(fs);
            oBV.ReadPara(fs);
            hurst.ReadPara(fs);
            zigZag.ReadPara(fs);
            heikenAshi.ReadPara(fs);
            aTR.ReadPara(fs);
            bullsBears.ReadPara(fs);
            aRoon.ReadPara(fs);
            aDX.ReadPara(fs);
            bollingerBands.ReadPara(fs);
            kDJ.ReadPara(fs);
            mACD.ReadPara(fs);
            mFI.ReadPara(fs);
            rSI.ReadPara(fs);
            williamsR.ReadPara(fs);
            stohasticOsillator.ReadPara(fs);
            movingAverage.ReadPara(fs);
            reverseArrangementTest.ReadPara(fs);
            sharpRatio.ReadPara(fs);
            pivotPoint.ReadPara(fs);
            fRAMA.ReadPara(fs);
            fisher.ReadPara(fs);
            drawDown.ReadPara(fs);
            zDZB2.ReadPara(fs);
            gUBI.ReadPara(fs);
            tRIX.ReadPara(fs);
            cR.ReadPara(fs);
            // bool.Parse ignores letter case and outer spaces, so "True", "true" and " false " all
            // parse. Any other text throws.
            frmScanner_Checkbox1 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox2 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox3 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox4 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox5 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox6 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox7 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox8 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox9 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox10 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox11 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox12 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox13 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox14 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox15 = bool.Parse(fs.ReadLine());
            frmScanner_Checkbox16 = bool.Parse(fs.ReadLine());
            // String2Color needs at least three numbers split by commas. Otherwise it throws,
            // which stops the rest of the load.
            ChartColor1 = String2Color(fs.ReadLine());
            ChartColor2 = String2Color(fs.ReadLine());
            ChartColor3 = String2Color(fs.ReadLine());
            ChartColor4 = String2Color(fs.ReadLine());
            ChartColor5 = String2Color(fs.ReadLine());
            ChartColor6 = String2Color(fs.ReadLine());
            // This last group reads 20 values, so an older stream with fewer trailing lines fails
            // here.
            frmTester_radioButton1 = bool.Parse(fs.ReadLine());
            frmTester_radioButton2 = bool.Parse(fs.ReadLine());
            frmTester_radioButton3 = bool.Parse(fs.ReadLine());
            frmTester_radioButton4 = bool.Parse(fs.ReadLine());
            frmTester_radioButton5 = bool.Parse(fs.ReadLine());
            frmTester_radioButton6 = bool.Parse(fs.ReadLine());
            frmTester_radioButton7 = bool.Parse(fs.ReadLine());
            frmTester_radioButton8 = bool.Parse(fs.ReadLine());
            frmTester_radioButton9 = bool.Parse(fs.ReadLine());
            frmTester_radioButton10 = bool.Parse(fs.ReadLine());
            frmTester_radioButton11 = bool.Parse(fs.ReadLine());
            frmTester_radioButton12 = bool.Parse(fs.ReadLine());
            frmTester_radioButton13 = bool.Parse(fs.ReadLine());
            frmTester_radioButton14 = bool.Parse(fs.ReadLine());
            frmTester_radioButton15 = bool.Parse(fs.ReadLine());
            frmTester_radioButton16 = bool.Parse(fs.ReadLine());
            frmTester_radioButton17 = bool.Parse(fs.ReadLine());
            frmTester_radioButton18 = bool.Parse(fs.ReadLine());
            frmTester_radioButton19 = bool.Parse(fs.ReadLine());
            frmTester_radioButton20 = bool.Parse(fs.ReadLine());
        }

        /// <summary>
        /// The parameters of m are copied into the shared instance of the same type. The shared
        /// instance calls ClonePara and m is the argument, so that instance keeps the last settings
        /// used. PutLastPara does the same with the roles swapped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetLastPara(IndicatorObject m)
        {
            // m is cast to TraderObject to get GetTypeName, so an IndicatorObject that is not also
            // a TraderObject throws InvalidCastException before the switch.
            string ss = ((TraderObject)m).GetTypeName();
            // The match is exact and case-sensitive. A name with no case does nothing and does not
            // throw. Inside a case, the cast works only if GetTypeName returns the name of m's
            // actual type; otherwise it throws InvalidCastException.
            switch (ss)
            {
                // AccumulationDistribution and MassIndex have cases here but are not in the
                // parameter stream, so their copied settings last only for the current run.
                case "AccumulationDistribution":
                    accumulationDistribution.ClonePara((AccumulationDistribution)m); 
                    break;
                case "ADX":
                    aDX.ClonePara((ADX)m); 
                    break;
                case "ARoon":
                    aRoon.ClonePara((ARoon)m); 
                    break;
                case "ATR":
                    aTR.ClonePara((ATR)m);	
                    break;
                case "BollingerBands":
                    bollingerBands.ClonePara((BollingerBands)m); 
                    break;
                case "BullsBears":
                    bullsBears.ClonePara((BullsBears)m);	
                    break;
                case "CCI":
                    cCI.ClonePara((CCI)m); 
                    break;
                case "DonchianChannel":
                    donchianChannel.ClonePara((DonchianChannel)m); 
                    break;
                case "HeikenAshi":
                    heikenAshi.ClonePara((HeikenAshi)m);	
                    break;
                case "Hurst":
                    hurst.ClonePara((Hurst)m); 
                    break;
                case "KDJ":
                    kDJ.ClonePara((KDJ)m); 
                    break;
                case "MACD":
                    mACD.ClonePara((MACD)m);	
                    break;
                case "MFI":
                    mFI.ClonePara((MFI)m); 
                    break;
                case "MovingAverage":
                    movingAverage.ClonePara((MovingAverage)m); 
                    break;
                case "MovingMedian":
                    movingMedian.ClonePara((MovingMedian)m);
                    break;
                case "MovingVariance":
                    movingVariance.ClonePara((MovingVariance)m); 
                    break;
                case "OBV":
                    oBV.ClonePara((OBV)m); 
                    break;
                case "ParabolicSAR":
                    parabolicSAR.ClonePara((ParabolicSAR)m);	
                    break;
                case "RSI":
                    rSI.ClonePara((RSI)m); 
                    break;
                case "StohasticOsillator":
                    stohasticOsillator.ClonePara((StohasticOsillator)m); 
                    break;
                case "Volume":
                    volume.ClonePara((Volume)m); 
                    break;
                case "WilliamsR":
                    williamsR.ClonePara((WilliamsR)m); 
                    break;
                case "ZigZag":
                    zigZag.ClonePara((ZigZag)m); 
                    break;
                case "ReverseArrangementTest":
                    reverseArrangementTest.ClonePara((ReverseArrangementTest)m); 
                    break;
                case "SharpRatio":
                    sharpRatio.ClonePara((SharpRatio)m);	
                    break;
                case "PivotPoint":
                    pivotPoint.ClonePara((PivotPoint)m);	
                    break;
                case "FRAMA":
                    fRAMA.ClonePara((FRAMA)m);	
                    break;
                case "Fisher":
                    fisher.ClonePara((Fisher)m); 
                    break;
                case "CR":
                    cR.ClonePara((CR)m); 
                    break;
                case "DrawDown":
                    drawDown.ClonePara((DrawDown)m);
                    break;
                case "ZDZB2":
                    zDZB2.ClonePara((ZDZB2)m); 
                    break;
                // massIndex is copied here and in PutLastPara but is in neither list nor the
                // parameter stream.
                case "MassIndex":
                    massIndex.ClonePara((MassIndex)m);
                    break;
                case "GUBI":
                    gUBI.ClonePara((GUBI)m); 
                    break;
                case "TRIX":
                    tRIX.ClonePara((TRIX)m); 
                    break;
            }
        }
        /// <summary>
        /// This is the reverse of GetLastPara: m calls ClonePara with the shared instance of its
        /// type as the argument, so m takes the stored settings. The same TraderObject cast and
        /// exact-name rules apply, and an unmatched name leaves m unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PutLastPara(IndicatorObject m)
        {
            // As in GetLastPara, this cast throws if m does not also derive from TraderObject.
            string ss = ((TraderObject)m).GetTypeName();
            switch (ss)
            {
                // Each case casts m to the type named by the string, so the cases here must use
                // the same names as GetLastPara for a value to go in and come back out.
                case "AccumulationDistribution":
                    ((AccumulationDistribution)m).ClonePara(accumulationDistribution);
                    break;
                case "ADX":
                    ((ADX)m).ClonePara(aDX);
                    break;
                case "ARoon":
                   ((ARoon)m).ClonePara(aRoon);
                    break;
                case "ATR":
                   ((ATR)m).ClonePara(aTR);
                    break;
                case "BollingerBands":
                   ((BollingerBands)m).ClonePara(bollingerBands); 
                    break;
                case "BullsBears":
                   ((BullsBears)m).ClonePara(bullsBears);
                    break;
                case "CCI":
                   ((CCI)m).ClonePara(cCI); 
                    break;
                case "DonchianChannel":
                   ((DonchianChannel)m).ClonePara(donchianChannel);
                    break;
                case "HeikenAshi":
                   ((HeikenAshi)m).ClonePara(heikenAshi);
                    break;
                case "Hurst":
                   ((Hurst)m).ClonePara(hurst); 
                    break;
                case "KDJ":
                   ((KDJ)m).ClonePara(kDJ);
                    break;
                case "MACD":
                   ((MACD)m).ClonePara(mACD);
                    break;
                case "MFI":
                   ((MFI)m).ClonePara(mFI); 
                    break;
                case "MovingAverage":
                   ((MovingAverage)m).ClonePara(movingAverage);
                    break;
                case "MovingMedian":
                   ((MovingMedian)m).ClonePara(movingMedian);
                    break;
                case "MovingVariance":
                   ((MovingVariance)m).ClonePara(movingVariance);
                    break;
                case "OBV":
                   ((OBV)m).ClonePara(oBV);
                    break;
                case "ParabolicSAR":
                   ((ParabolicSAR)m).ClonePara(parabolicSAR);
                    break;
                case "RSI":
                   ((RSI)m).ClonePara(rSI); 
                    break;
                case "StohasticOsillator":
                   ((StohasticOsillator)m).ClonePara(stohasticOsillator); 
                    break;
                case "Volume":
                   ((Volume)m).ClonePara(volume); 
                    break;
                case "WilliamsR":
                   ((WilliamsR)m).ClonePara(williamsR); 
                    break;
                case "ZigZag":
                   ((ZigZag)m).ClonePara(zigZag); 
                    break;
                case "ReverseArrangementTest":
                   ((ReverseArrangementTest)m).ClonePara(reverseArrangementTest); 
                    break;
                case "SharpRatio":
                   ((SharpRatio)m).ClonePara(sharpRatio);
                    break;
                case "PivotPoint":
                   ((PivotPoint)m).ClonePara(pivotPoint);
                    break;
                case "FRAMA":
                   ((FRAMA)m).ClonePara(fRAMA);
                    break;
                case "Fisher":
                   ((Fisher)m).ClonePara(fisher);  
                    break;
                case "CR":
                   ((CR)m).ClonePara(cR); 
                    break;
                // For DrawDown, the value read back here is what GetLastPara or ReadIndicatorPara
                // last put into drawDown.
                case "DrawDown":
                    ((DrawDown)m).ClonePara(drawDown);
                    break;
                case "ZDZB2":
                   ((ZDZB2)m).ClonePara(zDZB2);
                    break;
                case "MassIndex":
                    ((MassIndex)m).ClonePara(massIndex); 
                    break;
                case "GUBI":
                    ((GUBI)m).ClonePara(gUBI); 
                    break;
                case "TRIX":
                    ((TRIX)m).ClonePara(tRIX); 
                    break;
            }
        }

        /// <summary>
        /// 保存最近使用过的指标名称
        /// </summary>
        /// <param name="fs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveLastIndicatorsNames(StreamWriter fs)
        {
            // The format is a count line followed by that many name lines; for example, ["RSI",
            // "MACD"] is written as "2", "RSI", "MACD". ReadLastIndicatorsNames reads the count
            // first to know how many lines to take.
            fs.WriteLine(LastIndicatorsNames.Count);
            for (int i = 0; i < LastIndicatorsNames.Count;i ++ )
            fs.WriteLine(LastIndicatorsNames[i]);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadLastIndicatorsNames(StreamReader fs)
        {
            // A missing or non-numeric count makes int.Parse throw. A count of 0 reads nothing
            // more.
            int t = int.Parse(fs.ReadLine());
            // Names are added to the end of the current list and are not cleared, checked for
            // repeats or capped at five. Calling this when the list already has names keeps the
            // old ones in front.
            for (int i = 0; i < t; i++)
               LastIndicatorsNames.Add(fs.ReadLine());
        }

        /// <summary>
        /// 将颜色转为字符串
        /// </summary>
        /// <param name="c"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Color2String(System.Drawing.Color c)
        {
            // Only the red, green and blue bytes are written and alpha is dropped; for example,
            // (255, 192, 192) becomes "255,192,192".
            return(c.R.ToString() + "," + c.G.ToString() + "," + c.B.ToString());
        }

        /// <summary>
        /// 将字符串转为颜色
        /// </summary>
        /// <param name="s"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.Color String2Color(string s)
        {
            // The text is split on commas and the first three parts are parsed as red, green and
            // blue; extra parts are ignored. int.Parse allows spaces around each number, so "192,
            // 255, 192" also works. Fewer than three parts throws IndexOutOfRangeException, and a
            // value outside 0 to 255 makes FromArgb throw ArgumentException. The colour returned
            // always has alpha 255.
            string[] ss = s.Split(',');
            return(System.Drawing.Color.FromArgb(int.Parse(ss[0]),
                    int.Parse(ss[1]),int.Parse(ss[2])));
        }
    }
}
