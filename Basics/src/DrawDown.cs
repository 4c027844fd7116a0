/*
 * Measures each value of the target series as a percent drop below the highest, and a percent rise
 * above the lowest, value in a window of up to nDays bars. It then marks bars where these two
 * lines cross by at least a set margin. CalculateALL fills listData and listDataUp in step and
 * then calls FindPOI, whose signed indices Draw shows when IsDrawPOI is on. The parameter file
 * holds eleven lines, read back in the order they are written.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using myStockLib;

namespace Basics
{
    public class DrawDown : IndicatorObject
    {
		public   override string  GetTypeName()
		{
			string strName = "DrawDown";
			return  strName;
		}

        /// <summary>
        /// buyvalue and sellvalue are the minimum gaps, in percentage points, that FindPOI requires
        /// between the two lines.
        /// </summary>
        public double buyvalue = 5.0;
        public double sellvalue = 5.0;
        /// <summary>
        /// listData holds the drop from the window maximum and listDataUp the rise from the window
        /// minimum. Both get one entry per source value.
        /// </summary>
        public List<double> listData = new List<double>();
        public List<double> listDataUp = new List<double>();

        public Pen pen1 = new Pen(Color.DarkCyan);
        public Pen pen2 = new Pen(Color.Red);

        /// <summary>
        /// Copies thresholds, colours and periods into m's existing pens and fields. The computed
        /// lists stay with this instance.
        /// </summary>
        public void ClonePara(DrawDown m)
        {
            m.nDays = this.nDays;
            m.sellvalue = this.sellvalue;
            m.buyvalue = this.buyvalue;
            m.pen1.Color = this.pen1.Color;
            m.pen2.Color = this.pen2.Color;
			m.Shortterm = this .Shortterm ;
			m.Longterm = this.Longterm ;
			m.Midterm = this.Midterm ;
			m.ktype = this.ktype;
        }

		public override string GetName()
		{
			string strName = "DrawDown(" + nDays.ToString() + ")";
		    return  strName;
			
		}
		
		public override void SavePara(StreamWriter fs)
		{
    		fs.WriteLine(GetTypeName());
    		fs.WriteLine(GetName());
		    fs.WriteLine(nDays.ToString()); 
		    fs.WriteLine(Color2String(pen1.Color)); 
		    fs.WriteLine(Color2String(pen2.Color)); 
		    fs.WriteLine(buyvalue.ToString()); 
		    fs.WriteLine(sellvalue.ToString()); 
		    fs.WriteLine(this.Longterm.ToString());
		    fs.WriteLine(this.Midterm.ToString());
		    fs.WriteLine(this.Shortterm.ToString());
		    fs.WriteLine(this.ktype.ToString());
		}
		
		public override void ReadPara(StreamReader fs)
		{
			// Skips the type-name and display-name lines. ReadPara2 below skips only the first.
			fs.ReadLine();
			fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            buyvalue = double.Parse(fs.ReadLine());
            sellvalue = double.Parse(fs.ReadLine());
		    this.Longterm = int.Parse(fs.ReadLine());
		    this.Midterm = int.Parse(fs.ReadLine());
		    this.Shortterm = int.Parse(fs.ReadLine());
		    ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
		}
		
		public  override void ReadPara2(StreamReader fs)
		{
			fs.ReadLine();
 			nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
			buyvalue = double.Parse (fs.ReadLine());
            sellvalue = double.Parse(fs.ReadLine());		

			 this.Longterm = int.Parse(fs.ReadLine());
		    this.Midterm = int.Parse(fs.ReadLine());
		    this.Shortterm = int.Parse(fs.ReadLine());
		    ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
		}

        public override void CalculateALL()
        {
            if (stock == null || stock.dataClose.Count == 0) return;

            listData.Clear();
            listDataUp.Clear();
            // list is the sliding window, and it always includes the current value.
            List<double> listClose = GetTargetDataList();
            List<double> list = new List<double>();

            for (int i = 0; i < listClose.Count; ++i)
            {
                list.Add(listClose[i]);
                // Once the window holds nDays values, the oldest is dropped after use, so it stays
                // at nDays. Before that it grows from the first bar. With nDays of zero or less
                // the count never matches, so the window keeps every value.
                if (list.Count == nDays)
                {
                  double max =  Tool.FindMax(list);
                  double min = Tool.FindMin(list);

                  // Example: window max 10, min 8 and value 9 give a drop of 10 and a rise of
                  // 12.5. A zero max or min gives Infinity or NaN.
                  listData.Add(((max - listClose[i]) / max) * 100);
                  listDataUp.Add(((listClose[i] - min) / min) * 100);
                  list.RemoveAt(0);
                }
                else
                {
                    double max = Tool.FindMax(list);
                    listData.Add(((max - listClose[i]) / max) * 100);
                 
                    double min = Tool.FindMin(list);
                    listDataUp.Add(((listClose[i] - min) / min) * 100);

                }                
            }
            FindPOI();
        }

        public override void Draw(Graphics g0, int start,int end, Rectangle map,Font font)
        {
            this.DrawIndex(g0,start,end, map,listDataUp ,pen2, Pens.White, font,GetName(),0,60,true,20,50,true);                
            this.DrawIndex(g0, start,end, map,listData,pen1, Pens.White, font, "",0,60,false,20,50,true);                

            if (this.IsDrawPOI) //买卖点
            {
                // Markers are placed against listData, the drop line.
                this.DrawPOI(g0, font, start, end, map, listData,0,60);                   
            }
        }
       
        public override DialogResult ShowParaMeterDialog()
        {
            frmDrawDownDialog dlg = new frmDrawDownDialog();
            dlg.indicator = this;
            DialogResult result = dlg.ShowDialog();
            return result;
        }

        public override void FindPOI()
        {     
                             
            this.dataPOI.Clear();            
            // Each bar yields at most one entry: +i for a buy or -i for a sell.
            for (int i = nDays; i < listData.Count; i++)
            {
                // Example: buyvalue 5, previous bar up 3 and down 6, current bar up 12 and down 4.
                // The lines cross with a gap of 8, so i is added.
                if (this.listDataUp[i] > this.listData[i] && this .listDataUp [i-1] <this.listData[i-1] && this.listDataUp[i] - this.listData[i] >= buyvalue)
                {
                    this.dataPOI.Add(i);
                    continue;
                }

                // Mirrors the buy test: the drop line crosses above and leads by at least
                // sellvalue.
                if (this.listDataUp[i] < this.listData[i] && this.listDataUp[i - 1] > this.listData[i - 1] && this.listData[i] - this.listDataUp[i] >= sellvalue)
                {
                    this.dataPOI.Add(-i);
                    continue;
                }

            }
        }        
    }
}
