/*
 * Computes a zigzag line over a stock's bars, draws it on a chart and checks its latest turning
 * points against several price patterns. CalculateALL reads the stock's low, high and close lists
 * and marks candidate lows and highs in two buffers. A second pass keeps only alternating pivots
 * in listZigzag. It then calls FindPOI, which rebuilds dataPOI from the most recent pivots. Draw
 * reads listZigzag, so CalculateALL must run before it; ReadPara and ReadPara2 expect the line
 * order that SavePara writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using myStockLib;
using System.Windows.Forms;
using System.IO;
using System.Drawing;


namespace Basics
{
    public class ZigZag:IndicatorObject
    {

        /// <summary>
        /// One entry per bar: the pivot price at a zigzag turning point and 0 elsewhere. After
        /// CalculateALL the last entry holds the latest close, so the line always reaches the
        /// newest bar.
        /// </summary>
        public List<double> listZigzag = new List<double>();

       
        public Pen pen1 = new Pen(System.Drawing.Color.GreenYellow);

        /// <summary>
        /// Number of bars in the look-back window that CalculateALL passes to Tool.FindMin and
        /// Tool.FindMax.
        /// </summary>
        public int ExtDepth = 12;
        /// <summary>
        /// Percent of the current bar's low that an extreme may differ from the bar's own low or
        /// high and still be marked.
        /// </summary>
        public int ExtDeviation = 5;
        /// <summary>
        /// Number of later bars that are rechecked, and cleared if worse, when a new extreme is
        /// marked. shift+ExtBackstep stays inside the buffers only while ExtBackstep is less than
        /// ExtDepth.
        /// </summary>
        public int ExtBackstep = 3;

        public override string GetTypeName()
        {
            return "ZIGZAG";

        }
        public override string GetName()
        {
            // The parameters are part of the name, so the defaults give "ZIGZAG 12 5 3".
            return "ZIGZAG " + ExtDepth + " " + ExtDeviation + " " + ExtBackstep;
        }
       public ZigZag()
		{

		}
		public override void SavePara(StreamWriter fs)
		{
            // The line order here is a format: two header lines, three ints, the colour, then
            // ktype. ReadPara and ReadPara2 read it back in the same order.
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            
            fs.WriteLine(ExtDepth.ToString());
            fs.WriteLine(ExtDeviation.ToString());
            fs.WriteLine(ExtBackstep.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(ktype);
            
		}
		public override void ReadPara(StreamReader fs)
		{
			// Skips the type-name and name lines; int.Parse and Enum.Parse throw if a line is not
			// in the expected form.
			fs.ReadLine();
			fs.ReadLine();
			ExtDepth =int.Parse( fs.ReadLine());
			ExtDeviation = int.Parse(fs.ReadLine());
			ExtBackstep = int.Parse(fs.ReadLine());
			pen1.Color = String2Color(fs.ReadLine());
			ktype = (KType)Enum.Parse(typeof(KType),fs.ReadLine());

		}
        public override void ReadPara2(StreamReader fs)
        {
            // Skips only one header line, so the stream must already be one line further on than
            // it is for ReadPara.
            fs.ReadLine();

            ExtDepth = int.Parse(fs.ReadLine());
            ExtDeviation = int.Parse(fs.ReadLine());
            ExtBackstep = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        
        }
        public void ClonePara(ZigZag m)
		{
            m.ExtDepth = this.ExtDepth;
            m.ExtDeviation = this.ExtDeviation;
            m.ExtBackstep = this.ExtBackstep;
            // The colour is set on m's own pen, so the two indicators do not share one Pen.
            m.pen1.Color=pen1.Color;
           
            m.ktype=ktype;
            
		}
        public override void CalculateALL()
		{
            // The three buffers are sized by Close.Count and indexed by bar, so Low and High must
            // be at least that long.
            List<double> Low = stock.dataLow;
            List<double> High = stock.dataHigh;
            List<double> Close = stock.dataClose;

            double[] ExtMapBuffer = new double[Close.Count];
            double[] ExtMapBufferHigh = new double[Close.Count];
            double[] ExtMapBufferLow = new double[Close.Count];
		    int BarToCount,forCount;
		    int Where=0;
		    int extremum=0;
		    int lasttop=0,lastbut=0;
		    double val=0,res=0;
		    double curlow=0, curhigh=0, lasthigh=0, lastlow=0;
		

		    // With fewer bars than ExtDepth this is negative, neither pass runs, and every buffer
		    // entry stays 0.
		    BarToCount=Close.Count-ExtDepth;

		    for (int shift=BarToCount; shift>=0 ; shift--) 
		    {
		        //--- low
		        double unit=Low[shift]/100;
		        val=Tool.FindMin(Low,shift,(shift+ExtDepth));
		        // The same window minimum found again for a neighbouring bar is dropped, so one
		        // extreme is not marked on several bars.
		        if(val==lastlow)
			        val=0.0; 
		         else 
		        { 
			        lastlow=val;
			        if((Low[shift]-val) > (ExtDeviation*unit)) 
			            val=0.0;
			     else
			    {
			        // A new low clears any larger low already marked within ExtBackstep later
			        // bars, so only the deeper of nearby lows survives.
			        for(forCount=1; forCount<=ExtBackstep; forCount++)
			        {
			            res=ExtMapBufferLow[shift+forCount];
			            if((res!=0) && (res>val)) 
				          ExtMapBufferLow[shift+forCount]=0.0; 
			        }
			     }
			    
			     
			    } 
		    
		           // A bar is marked only when its own low equals the window minimum; a value
		           // zeroed above never matches a real low.
		           if(Low[shift]==val) ExtMapBufferLow[shift]=val; else ExtMapBufferLow[shift]=0.0; 
		        //--- high
		        val=Tool.FindMax(High,shift,(shift+ExtDepth));
		        if(val==lasthigh)
		            val=0.0; 
		        else 
		        {
			        lasthigh=val; 
			        if((val-High[shift]) > (ExtDeviation*unit)) 
			               val=0.0; 
			        else
			        {
			            // Mirrors the low case: a new high clears any smaller high marked within
			            // ExtBackstep later bars.
			            for( forCount=1; forCount<=ExtBackstep; forCount++)
			            {
				          res=ExtMapBufferHigh[shift+forCount]; 
				           if((res!=0) && (res<val)) 
				                ExtMapBufferHigh[shift+forCount]=0.0; 
		    		 }
		            }
		        } 
		        if(High[shift]==val) 
		            ExtMapBufferHigh[shift]=val; else ExtMapBufferHigh[shift]=0.0; 
		    }
		
		// final cutting 
		    if(lasttop==0) 
		    {
			    // lasttop is still 0 here, so the second pass starts with no pivot and case 0
			    // looks for the first one.
			    lastlow  =0; 
			    lasthigh=0; 
		    } 
		    else 
		    {
			     lastlow=curlow; 
			     lasthigh=curhigh;
		    }
		        
		    for(int  shift=BarToCount; shift>=0; shift--) 
		    {
		        res=0.0;
		        // lasttop is the state: 0 means no pivot yet, 1 means the last pivot is a low and
		        // the next is searched as a high, and -1 the reverse.
		        int previous=lasttop;
		        switch(previous) 
		        {
		             case 0: //set lows and highs
			            if((lasthigh==0) && (lastlow==0))
			            {
			                if(ExtMapBufferHigh[shift]!=0) 
			                {
				                lasthigh=High[shift]; 
				                Where=shift;
				                  lasttop=-1; 
				                  ExtMapBuffer[shift]=lasthigh; 
				                  res=1;
			                }
			                // When one bar carries both marks, this branch runs second, so the low
			                // wins and the state becomes 1.
			                if(ExtMapBufferLow[shift]!=0) 
				            {
				              lastlow=Low[shift]; 
				              lastbut=shift; 
				              lasttop=1; 
				              ExtMapBuffer[shift]=lastlow; 
				              res=1;
			                }
			            }
			            break;
	              case 1: // search for peak 
			         // A deeper low while still waiting for a high moves the low pivot: the old
			         // one at lastbut is erased from ExtMapBuffer.
			         if(ExtMapBufferLow[shift]!=0.0 && ExtMapBufferLow[shift]<lastlow && ExtMapBufferHigh[shift]==0.0)  
			         { 
			              ExtMapBuffer[lastbut]=0.0; 
			              lastbut=shift; 
			              lastlow=ExtMapBufferLow[shift]; 
			              ExtMapBuffer[shift]=lastlow; 
			              res=1; 
			         } 
			          // A high on a bar that has no low mark ends the low leg and switches the
			          // search to lows.
			          if(ExtMapBufferHigh[shift]!=0.0 && ExtMapBufferLow[shift]==0.0)  
			          { 
			              lasthigh=ExtMapBufferHigh[shift]; 
			              Where=shift; 
			              ExtMapBuffer[shift]=lasthigh; 
			              lasttop=-1; 
			              res=1; 
			         }  
			         break; 
		        case -1: // search for hunt 
		            // A higher high replaces the current high pivot at Where, keeping one peak per
		            // leg.
		            if(ExtMapBufferHigh[shift] != 0.0 && ExtMapBufferHigh[shift]>lasthigh && ExtMapBufferLow[shift]==0.0) 
			         { 
			            ExtMapBuffer[Where]=0.0;
			            Where= shift; 
			             lasthigh=ExtMapBufferHigh[shift]; 
			             ExtMapBuffer[shift]=lasthigh; 
			         } 
		            if(ExtMapBufferLow[shift]!=0.0 && ExtMapBufferHigh[shift]==0.0) 
			         { 
			              lastlow=ExtMapBufferLow[shift]; 
			               lastbut=shift; 
			               ExtMapBuffer[shift]=lastlow; 
			               lasttop= 1; 
			         }  
			         break;  
		        }
		    }

            listZigzag.Clear();
            for (int n = 0; n < ExtMapBuffer.Length; n++)
            {
                listZigzag.Add(ExtMapBuffer[n]);
            }
            // Overwrites the last bar with its close, so the drawn line and FindParten end at the
            // current price even when no pivot is there.
            listZigzag[listZigzag.Count - 1]=stock.dataClose[stock.dataClose.Count-1];
            FindPOI();

		}
        public override void Draw(Convertor convertor, Graphics g, int start,int end, Rectangle map, float nowx, bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel, Font font)
        {
            // Clamps the visible range to data that exists; fewer than two visible bars draws
            // nothing, which also avoids dividing by zero in count - 1.
            end =(int)( Math.Min(end, listZigzag.Count-1));
            int count = end - start + 1;

            if (count < 2) return;

            int width = map.Width;
            int height = map.Height;

            int lastseg = 0;
            float x0 = 0, x1 = 0, y0 = 0, y1 = 0;
            float range = (float)Math.Max(0.1, max - min);
            float bottom = (float)map.Height - xLabelHeight;

            int true_end_x=0;
            int true_end_y=0;

            // Joins consecutive nonzero points in view. Bars are spaced width/(count-1) apart:
            // with width 600 and count 61, bar i sits 10*i pixels right of map.Left.
            for (int i = 0; i<count; i++)
            {
                if (listZigzag[start + i] != 0)
                {
                    if (lastseg ==0)
                    {
                        lastseg = 1;
                        x0 = (float)map.Left + i * ((float)width / (float)(count - 1));
                        y0 = convertor.Value2Pix(listZigzag[start + i]);
                        // Remembers the first visible pivot; true_end_y ends as the last visible
                        // pivot reached by a segment.
                        true_end_x = start + i;
                    }
                    else if (lastseg == 1)
                    {
                        x1 = (float)map.Left + i * ((float)width / (float)(count - 1));
                        y1 = convertor.Value2Pix(listZigzag[start + i]);
                        g.DrawLine(pen1, x0, y0, x1, y1);
                        x0 = x1;
                        y0 = y1;
                        true_end_y = start + i;
                    }
                }
            }


            // Index 0 serves as "not found" for all three searches, so a pivot on bar 0 does not
            // start these extra segments.
            if (true_end_x != 0)
            {
               

                int back_x = 0;
                // Finds the pivot just before the view and draws a segment to the first visible
                // pivot; its x falls left of map.Left, so the line enters from the edge.
                for (int i = true_end_x-1; i >= 0; i--)
                {
                    if (listZigzag[i] != 0)
                    {
                        back_x = i;
                        break;
                    }
                }

                if (back_x!=0)
                {
                 
                    x0 = (float)map.Left + (back_x-start) * ((float)width / (float)(count - 1));
                    y0 = convertor.Value2Pix(listZigzag[back_x]);
                    x1 = (float)map.Left + (true_end_x-start) * ((float)width / (float)(count - 1));
                    y1 = convertor.Value2Pix(listZigzag[true_end_x]);
                    g.DrawLine(pen1, x0, y0, x1, y1);

                }
     
            }


            int true_end_x1 = 0;
            // Likewise finds the next pivot after the last drawn one, even beyond end, so the line
            // runs on past the right side of the view.
            for (int i = true_end_y + 1; i < listZigzag.Count; i++)
            {
                if (listZigzag[i] != 0)
                {
                    true_end_x1 = i;
                    break;
                }
            }

            if (true_end_x1 != 0 && true_end_y!=0)
            {

                x0 = (float)map.Left + (true_end_x1-start) * ((float)width / (float)(count - 1));
                y0 = convertor.Value2Pix(listZigzag[true_end_x1]);
                x1 = (float)map.Left + (true_end_y - start) * ((float)width / (float)(count - 1));
                y1 = convertor.Value2Pix(listZigzag[true_end_y]);
                g.DrawLine(pen1, x0, y0, x1, y1);

            }

        }



        public override DialogResult ShowParaMeterDialog()
        {
            // The dialog receives this indicator and the result is passed back to the caller.
            frmZigZagDialog frm = new frmZigZagDialog();
            frm.indicator = this;
            DialogResult x = frm.ShowDialog();
            return x;
        }

        public override void FindPOI()
        {
            // dataPOI is cleared first, so it only holds results from the current zigzag.
            dataPOI.Clear();

            FindParten();
        }
        public struct Node
        {
            /// <summary>
            /// Bar index of a pivot in listZigzag and its price.
            /// </summary>
            public int Pos;
            public double value;
        }

        public void FindParten()
        {

            List<Node> listnd = new List<Node>();

            // Walks back from the newest bar and keeps at most seven positive entries; the reverse
            // below orders them oldest first, so index 6 is the newest (usually the latest close).
            for (int n = listZigzag.Count - 1; n >= 0; n--)
            {
                if (listZigzag[n] > 0)
                {
                    Node nd = new Node();
                    nd.Pos = n;
                    nd.value = listZigzag[n];
                    listnd.Add(nd);

                    if (listnd.Count >= 7) break;
                }
            }

            listnd.Reverse();
            bool b;

            b=IsHeadAndShoulder(listnd);
            if (b)
            {
                // Each pattern found adds its own value derived from the last bar index: this one
                // negated, the others offset by 0 to 6 bars.
                dataPOI.Add(-(stock.dataClose.Count-1));//仿向形态
            }

            b = IsHeadAndShoulderReverse(listnd);
            if (b)
            {
                dataPOI.Add((stock.dataClose.Count-1));
            }

            b = IsDoubleBottom(listnd);
            if (b)
            {
                dataPOI.Add((stock.dataClose.Count-2));
            }

            b = IsUPTriangle(listnd);
            if (b)
            {
                dataPOI.Add((stock.dataClose.Count-3));
            }

            b = IsTripleBottom(listnd);
            if (b)
            {
                dataPOI.Add((stock.dataClose.Count-4));
            }
            //形成中形态

            b = IsFormingHeadAndShoulderReverse(listnd);
            if (b)
            {
                dataPOI.Add((stock.dataClose.Count-5));
            }

            b = IsFormingTripleBottom(listnd);
            if (b)
            {
                dataPOI.Add((stock.dataClose.Count-6));
            }

        }

        public bool IsUPTriangle(List<Node> Pt)
        {
            // Every pattern test below needs all seven nodes and reads only their prices.
            if (Pt.Count < 7) return false;

            List<double> value = new List<double>(Pt.Count);
            for (int n = 0; n < Pt.Count; n++) value.Add(Pt[n].value);



            bool exist = false;

            // Lows 2, 4 and 6 rise and peaks 1, 3 and 5 stay within 5% of node 1, as in 10, 15,
            // 11, 14.9, 12, 14.7, 13.
            if (value[1] > value[0] && value[2] > value[0] && value[4] > value[2] && value[6] > value[4])
            {
                double diff2 = 0.05 * value[1];
                if (Math.Max(Math.Abs(value[3] - value[1]), Math.Abs(value[5] - value[3])) < diff2)
                {
                    List<double> listDiff = new List<double>();

                    // Each swing may not exceed the one before: in that example the ratios are
                    // 0.8, 0.975, 0.74, 0.93 and 0.63, so the test passes.
                    for (int n = 1; n <= 5; n++)
                    {
                        double diff = Math.Abs(value[n + 1] - value[n]) / Math.Abs(value[n] - value[n - 1]);
                        if (diff > 1.0)
                        {
                            return false;
                        }
                    }
                    return true;
                }

            }
            return exist;
        }
        public bool IsHeadAndShoulder(List<Node> Pt)
        {
            if (Pt.Count < 7) return false;

            List<double> value = new List<double>(Pt.Count);
            for (int n = 0; n < Pt.Count; n++) value.Add(Pt[n].value);



            bool exist = false;

            // Node 3 stands above nodes 1 and 5, node 5 is below node 1, node 0 is below 1, 2 and
            // 4, and node 4 must be within 5% of node 2.
            if (value[0] < value[1] && value[0] < value[2] && value[0] < value[4] && value[3] > value[1] && value[3] > value[5] && (value[5] < value[1]))
            {
                double diff = 0.05 * value[2];
                if (Math.Abs(value[2] - value[4]) < diff)
                {
                    return true;
                }

            }
            return exist;
        }

 

        public bool IsHeadAndShoulderReverse(List<Node> Pt)
        {
            if (Pt.Count < 7) return false;

            List<double> value = new List<double>(Pt.Count);
            for (int n = 0; n < Pt.Count; n++) value.Add(Pt[n].value);



            bool exist = false;

            // Mirror of IsHeadAndShoulder: node 3 is below nodes 1 and 5, node 0 is above 1, 2 and
            // 4, and node 4 is above node 2 but within 5% of it.
            if (value[0] > value[1] && value[0] > value[2] && value[0] > value[4] && value[3] < value[1] && value[3] < value[5] && (value[4] > value[2]))
            {
                double diff = 0.05 * value[2];
                if (Math.Abs(value[2] - value[4]) < diff)
                {
                    return true;
                }

            }
            return exist;
        }

        public bool IsDoubleBottom(List<Node> Pt)
        {
            if (Pt.Count < 7) return false;

            List<double> value = new List<double>(Pt.Count);
            for (int n = 0; n < Pt.Count; n++) value.Add(Pt[n].value);

            bool exist = false;
            // Nodes 3 and 5 must lie within 3% of node 3, and nodes 2 and 4 within 3% of node 2:
            // with node 3 at 10, node 5 may range from 9.7 to 10.3.
            if (value[0] > value[1] && value[0] > value[2] && value[0] > value[4])
            {
                double diff = 0.03 * value[3];
                if (Math.Abs(value[3] - value[5]) <= diff)
                {
                    diff = 0.03 * value[2];
                    if (Math.Abs(value[4] - value[2]) <= diff)
                    {
                        return true;
                    }
                }
            }

            return exist;
        }

        public bool IsTripleBottom(List<Node> Pt)
        {
           
            if (Pt.Count < 7) return false;

            List<double> value = new List<double>(Pt.Count);
            for (int n = 0; n < Pt.Count; n++) value.Add(Pt[n].value);

            bool exist = false;
            if (value[0] > value[1] && value[0] > value[2] && value[0] > value[4])
            {
                double diff = 0.03 * value[3];
                // Nodes 1, 3 and 5 all within 3% of node 3, and nodes 2 and 4 within 3% of node 2.
                if (Math.Abs(value[1] - value[3]) <= diff && Math.Abs(value[5] - value[3]) <= diff)
                {
                    diff = 0.03 * value[2];
                    if (Math.Abs(value[2] - value[4]) <= diff)
                    {
                        return true;
                    }
                }
            }


            return exist;
        }

        public bool IsFormingHeadAndShoulderReverse(List<Node> Pt)
        {
            if (Pt.Count < 7) return false;

            List<double> value = new List<double>(Pt.Count);
            for (int n = 0; n < Pt.Count; n++) value.Add(Pt[n].value);


            bool exist = false;

            // Shifted one node later than IsHeadAndShoulderReverse: node 4 is below nodes 2 and 6,
            // which lie within 5% of node 2, while node 1 is above nodes 3 and 5.
            if (value[0] < value[1] && value[1] > value[3] && value[1] > value[5] && value[4] < value[2] && value[4] < value[6])
            {
                double diff = 0.05 * value[2];
                if (Math.Abs(value[2] - value[6]) < diff)
                {
                    return true;
                }

            }


            return exist;
        }

        public bool IsFormingTripleBottom(List<Node> Pt)
        {
            if (Pt.Count < 7) return false;

            List<double> value = new List<double>(Pt.Count);
            for (int n = 0; n < Pt.Count; n++) value.Add(Pt[n].value);

            bool exist = false;
            if (value[0] < value[1] && value[1] > value[3] && value[1] > value[5])
            {
                // Nodes 2, 4 and 6 must lie within 3% of node 4, and nodes 3 and 5 within 3% of
                // node 3.
                double diff = 0.03 * value[4];
                if (Math.Abs(value[2] - value[4]) <= diff && Math.Abs(value[4] - value[6]) <= diff)
                {
                    diff = 0.03 * value[3];
                    if (Math.Abs(value[3] - value[5]) <= diff)
                    {
                        return true;
                    }
                }
            }


            return exist;
        }

    }
}
