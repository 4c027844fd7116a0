/*
 * Builds a running volume total from closing prices and volumes, plots it as one line, and saves,
 * loads and edits its settings. CalculateALL fills listData, which Draw then plots. SavePara
 * writes fields in the order ReadPara reads them back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using myStockLib;

namespace Basics {
	public class OBV : IndicatorObject {
		public override string GetTypeName() {
			return OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37386);
		}

		public List<double> listData = new List<double> { };
		public Pen pen1 = new Pen(Color.Bisque);

		public OBV() {
		}

		/// <summary>
		/// Copies only settings into m. listData is not copied, so m must call CalculateALL itself.
		/// </summary>
		public void ClonePara(OBV m) {
			m.nDays = nDays;
			m.pen1.Color = pen1.Color;
			m.ktype = ktype;
		}

		public override string GetName() {
			return OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37396) + nDays.ToString() + OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37408);
		}

		public override void SavePara(System.IO.StreamWriter fs) {
			fs.WriteLine(GetTypeName());
			fs.WriteLine(GetName());
			fs.WriteLine(nDays.ToString());
			fs.WriteLine(Color2String(pen1.Color));
			fs.WriteLine(ktype.ToString());
		}

		/// <summary>
		/// The first two reads skip the type-name and name lines that SavePara writes. ReadPara2
		/// skips one line only.
		/// </summary>
		public override void ReadPara(System.IO.StreamReader fs) {
			fs.ReadLine();
			fs.ReadLine();
			nDays = int.Parse(fs.ReadLine());
			pen1.Color = String2Color(fs.ReadLine());
			ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
		}

		public override void ReadPara2(System.IO.StreamReader fs) {
			fs.ReadLine();
			nDays = int.Parse(fs.ReadLine());
			pen1.Color = String2Color(fs.ReadLine());
			ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
		}

		public override void CalculateALL() {
			// With no stock or no closes, this returns early and leaves the old listData
			// untouched.
			if (stock == null || stock.dataClose.Count == 0) {
				return;
			}
			
			listData.Clear();
			
			List<double> listClose = GetTargetDataList();
			List<double> listVolume = GetTargetDataList(TargetData.Volume);
			
			// The volume list must be at least as long as the close list. For closes 10, 11, 11, 9
			// with volumes 5, 3, 4, 2, the result is 5, 8, 8, 6.
			for (int i = 0; i < listClose.Count; i++) {
				if (i >= 1) {
					if (listClose[i] == listClose[i - 1]) {
						listData.Add(listData[i - 1]);
					} else if (listClose[i] < listClose[i - 1]) {
						listData.Add(listData[i - 1] - listVolume[i]);
					} else {
						listData.Add(listData[i - 1] + listVolume[i]);
					}
				}
				else {
					listData.Add(listVolume[i]);
				}
			}
		}
		
		public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font) {
			DrawIndex(g0, start, end, map, listData, DrawType.line, pen1, font, GetName(), true, 0d, 0d, true);
		}
		
		public override DialogResult ShowParaMeterDialog() {
			frmOBVDialog f = new frmOBVDialog();
			f.indicator = this;
			DialogResult t = f.ShowDialog();
			return t;
		}
	}
}
