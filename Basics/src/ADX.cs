/*
 * Computes a directional-movement indicator from the stock's high, low and close prices, keeping
 * +DI, -DI, their difference, an ADX line and ADXR as lists indexed by bar, then marks the bars
 * where +DI and -DI cross. CalculateALL fills every list and then calls FindPOI, so Draw and the
 * point list need it to have run after stock and nDays are set. SavePara, ReadPara and ReadPara2
 * share one line order, and ClonePara copies settings only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using myStockLib;

namespace Basics
{
	
	
	

    public class ADX : IndicatorObject
    {
		public override string GetTypeName()
		{
			string strName = "动向指标(ADX)";
			return  strName;
		}
		
       public List<double> listAdx = new List<double>();
       public List<double> listPDI = new List<double>();
       public List<double> listNDI = new List<double>();
       public List<double> listPNDI = new List<double>();
       public List<double> listAdxR = new List<double>();

        public Pen pen1 = new Pen(Color.White);
        public Pen pen2 = new Pen(Color.Orange);
        public Pen pen3 = new Pen(Color.Aqua);

        /// <summary>
        /// Colours are assigned into m's own pens, so the two indicators keep separate Pen objects.
        /// The computed lists are not copied, so m needs its own CalculateALL.
        /// </summary>
        public void ClonePara(ADX m)
        {
            m.nDays = this.nDays;
            m.pen1.Color = this.pen1.Color;
            m.pen2.Color = this.pen2.Color;
            m.pen3.Color = this.pen3.Color;
			m.Shortterm = this .Shortterm ;
			m.Longterm = this.Longterm ;
			m.Midterm = this.Midterm ;
			m.ktype = this.ktype;
        }

		public override string GetName()
		{
			string strName = "动向指标ADX(" + nDays.ToString() + ")";
		    return  strName;
			
		}
		
		/// <summary>
		/// Writes ten lines, and ReadPara expects exactly this order, with Longterm before Midterm
		/// before Shortterm.
		/// </summary>
		public override void SavePara(StreamWriter fs)
		{
    		fs.WriteLine(GetTypeName());
    		fs.WriteLine(GetName());
		    fs.WriteLine(nDays.ToString()); 
		    fs.WriteLine(Color2String(pen1.Color)); 
		    fs.WriteLine(Color2String(pen2.Color));
		    fs.WriteLine(Color2String(pen3.Color)); 
		    fs.WriteLine(this.Longterm.ToString());
		    fs.WriteLine(this.Midterm.ToString());
		    fs.WriteLine(this.Shortterm.ToString());
		    fs.WriteLine(this.ktype.ToString());
		}
		
		public override void ReadPara(StreamReader fs)
		{
			// Skips the type-name and display-name lines. A missing or malformed line makes
			// int.Parse or Enum.Parse throw.
			fs.ReadLine();
			fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            pen3.Color = String2Color(fs.ReadLine());
		    this.Longterm = int.Parse(fs.ReadLine());
		    this.Midterm = int.Parse(fs.ReadLine());
		    this.Shortterm = int.Parse(fs.ReadLine());
		    ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
		}
		
		public  override void ReadPara2(StreamReader fs)
		{
			// Skips only one line, for a reader that has already consumed the type-name line.
			fs.ReadLine();
 			nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());		
            pen3.Color = String2Color(fs.ReadLine());
			 this.Longterm = int.Parse(fs.ReadLine());
		    this.Midterm = int.Parse(fs.ReadLine());
		    this.Shortterm = int.Parse(fs.ReadLine());
		    ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
		}

        public override void CalculateALL()
        {     
            if (stock == null || stock.dataClose.Count == 0) return;

            List<double> high = stock.dataHigh;
            List<double> low = stock.dataLow;
            List<double> close = stock.dataClose;

            listNDI.Clear();
            listPDI.Clear();
            listPNDI.Clear();
            listAdx.Clear();
            listAdxR.Clear();

            List<double> listHD = new List<double>();
            List<double> listLD = new List<double>();

            // Bar 0 has no previous bar, so its up-move is the bar's own range and its down-move
            // is zero. This keeps both lists the same length as close.
            listHD.Add(high[0] - low[0]);
            listLD.Add(0);
            for (int i = 1; i < close.Count; ++i)
            {
                double hd = high[i] - high[i - 1];
                double ld = low [i -1]- low [i];
                // Only the larger move survives, and ties or two negative moves give zero to both.
                // Every added value is non-negative. Example: high 10→12 and low 8→9 give hd 2 and
                // ld -1, so HD is 2 and LD is 0.
                if (hd < 0 && ld < 0 || (hd ==ld))
                {
                    listHD.Add(0);
                    listLD.Add(0);
                }               
                else
                    if (hd >ld)
                    {
                        listHD.Add(hd);
                        listLD.Add(0);
                    }
              
                    else
                    {
                        if(hd<ld)
                        {
                            listHD.Add(0);
                            listLD.Add(ld);
                        }
                    }            
            }

            List<double> listHHD = new List<double>();
            List<double> listLLD = new List<double>();

            listHHD = Tool.EMA(nDays, listHD);
            listLLD = Tool.EMA(nDays, listLD);

            // A separate ATR on the same stock and period supplies the divisor. The loop below
            // runs over its length and indexes the smoothed movement lists at the same positions.
            ATR atr  = new ATR();
            atr.stock = stock;
            atr.nDays = nDays;
            atr.CalculateALL();

            List<double> listATR = new List<double>();
            listATR = atr.listData;
            List<double> listMATR = new List<double>();
            List<double> listLMATR = new List<double>();

            //计算 +DI -DI指标
            for (int i = 0; i < listATR.Count; ++i)
            {
                // A zero ATR gives Infinity or NaN here rather than an exception. Example: HHD 1.5
                // and ATR 3 give 50.
                listMATR.Add(listHHD[i] / listATR[i] * 100);
                listLMATR.Add(listLLD[i] / listATR[i] * 100);

                listPNDI.Add(listMATR[i] - listLMATR[i]);
            }

            // 计算 adx 指标

            List<double> listAbs = new List<double>();
            for (int i = 0; i < listMATR.Count; ++i)
            {
                // Example: +DI 30 and -DI 10 give 20/40*100 = 50. If both lines are zero the
                // result is NaN.
                double dAbs = Math.Abs(listMATR[i] - listLMATR[i]) / (listMATR[i] + listLMATR[i]) * 100;
                listAbs.Add(dAbs);
            }
            this.listAdx = Tool.EMA(nDays, listAbs);
          
            // These assignments swap in new lists rather than filling the ones cleared above, so
            // an earlier reference to listPDI or listNDI stays empty.
            this.listPDI = listMATR;
            this.listNDI = listLMATR;

            for (int i = 0; i < listAdx.Count; ++i)
            {
                // Example: with nDays 14 and i 20 the value is (adx[20] + adx[6]) / 2. Earlier
                // bars get 0.
                if (i >= nDays )
                {
                    listAdxR.Add((listAdx[i] + listAdx[i - nDays]) / 2);
                }
                else
                {
                    listAdxR.Add(0);
                }
            }
            
            FindPOI(); 
        }

        public override void Draw(Graphics g0, int start,int end, Rectangle map,Font font)
        {
			double minval = 0;
			double maxval = 0;

            // Only the +DI minus -DI difference is plotted. minval and maxval come back by
            // reference but are not used.
            this.DrawIndex(g0, start, end, map, listPNDI, DrawType.bar , pen3, pen2, font, GetName(),true,ref minval ,ref maxval);        
        }
                
        public override DialogResult ShowParaMeterDialog()
        {
            frmADXDialog dlg = new frmADXDialog();
            dlg.indicator = this;
            DialogResult result = dlg.ShowDialog();
            return result;
        }

        public override void FindPOI()
        {     
                             
            this.dataPOI.Clear();            
            
            // Starting at nDays keeps i - 1 valid for any positive nDays. A bar for which
            // applyTimeBasedExit(i, 7) returns true is skipped before any test.
            for (int i = nDays ; i < this.listPNDI.Count; i++)
            {
                if (applyTimeBasedExit(i, 7)) continue;
                
                // The sign carries direction: +i when +DI crosses above -DI, and -i when it
                // crosses below. The comparisons are strict, so equal lines on the previous bar do
                // not count as a crossing.
                if (this.listPDI[i] > this.listNDI[i] && this.listPDI[i -1] < this.listNDI[i -1])
                {
                    this.dataPOI.Add(i);
                    continue;
                }

                if (this.listPDI[i] < this.listNDI[i] && this.listPDI[i - 1] > this.listNDI[i - 1])
                {
                    this.dataPOI.Add(-i );
                    continue;
                }

            }
        }
        
    }
}
