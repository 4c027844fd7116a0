/*
 * Builds a crossover signal from three moving averages. FindPOI sets up 10-, 25- and 50-day
 * averages on the shared stock, computes them, then scans for crossings of the fast average over
 * the slow one. It stores those bar indexes in dataPOI. ShowIndicators passes the averages and
 * those points to the chart and redraws it.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Basics
{
	public class MA3 : ExpertObject
	{
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override string GetTypeName()
		{
			return "Gia";
		}
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override string GetName()
		{
			return "MA <" + MA1.nDays + ",  " + MA2.nDays + ",  " + MA3Avg.nDays +  ">";
		}

		MovingAverage MA1= new MovingAverage();
		MovingAverage MA2 = new MovingAverage();
		MovingAverage MA3Avg= new MovingAverage();

		
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public MA3():base()
		{
		}
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override void CalculateALL()
		{
			
			FindPOI();
		}
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override void FindPOI()
		{
			int n1 = 10;
			int n2 = 25;
			int n3 = 50;
			dataPOI.Clear();
			
			// With 50 or fewer closes the scan could not run, so dataPOI is left empty.
			if (stock.dataClose.Count <= n3)
				return;

			MA1.nDays = n1;
			MA1.pen1.Color = Color.Yellow;
			MA1.stock = stock;
			MA1.CalculateALL();

			MA2.nDays = n2;
			MA2.pen1.Color = Color.Orange;
			MA2.stock = stock;
			MA2.CalculateALL();

			MA3Avg.nDays = n3;
			MA3Avg.pen1.Color = Color.Red;
			MA3Avg.stock = stock;
			MA3Avg.CalculateALL();


 			// Latest bar where the 10-day average met or crossed up through the 25-day one.
 			int LastUp = 0;
			for (int i = n3; i < stock.dataClose.Count; i++)
			{
				if (MA1.listData[i] >= MA2.listData[i] && MA1.listData[i-1] <= MA2.listData[i-1])
				{
					LastUp = i;
				}


				if (MA1.listData[i] >= MA3Avg.listData[i] && MA1.listData[i - 1] <= MA3Avg.listData[i - 1])
				{
					// An upward cross of the 50-day counts only within three bars of that 10/25
					// cross; for example, LastUp 100 accepts bars 100 to 103.
					if (i- LastUp < 4)
						dataPOI.Add(i);

				}
				else
				{
					if (MA1.listData[i] <= MA3Avg.listData[i] && MA1.listData[i - 1] >= MA3Avg.listData[i - 1])
					{
						// Downward crosses need no confirmation and are stored negated, so bar 120
						// becomes -120.
						dataPOI.Add(-i);
					}
				}
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override void ShowIndicators(ChartContainer container)
		{
			container.master.listIndicatorobject.Add(MA1);
			container.master.listIndicatorobject.Add(MA2);
			container.master.listIndicatorobject.Add(MA3Avg);

			container.master.fnd.dataPOI = dataPOI;

	

			container.master.ForceRedrawOnce = true;
			container.master.Draw();


		}

	

	}
}
