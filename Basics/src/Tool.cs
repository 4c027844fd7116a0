/*
 * Static numeric helpers with no shared state. RobustFormula solves X = (BᵀPB)⁻¹·BᵀPL for a design
 * matrix B, weight matrix P and observation vector L, and CalP_L1, CalP_Huber and CalP_IGG each
 * turn one residual into a scalar weight. The statistics helpers (mean, variance, sum, min and
 * max, with position) back the rest: Average calls CalE, the Hist overloads call FindMin and
 * FindMax, and DetectGross calls the List overloads of CalE and CalD. GetKpoint reads the
 * percentage array that Hist returns, and Duplicate repeatedly applies InsertMidpoints.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CSharpAlgorithm.Algorithm;


namespace Basics
{
    public  class Tool
    {
        /// <summary>
        /// Both checks here only show a message box and then carry on, so X is always computed and
        /// returned, even after a warning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrix RobustFormula(Matrix B, Matrix L, Matrix P)
        {
            Matrix X, N;
            bool CanInvert;

            //解 N
            N = (B.Transpose() * B);
            // The threshold is absolute, so it depends on scale: multiplying B by c multiplies the
            // determinant of the k×k matrix N by c^(2k), so c = 0.1 and k = 3 shrink it by a
            // factor of 10⁶.
            double detN = N.ComputeDetGauss();
            if (Math.Abs(detN) < 1)
            {
                MessageBox.Show("法方程的系數矩陣 N 非正規化，須排除非線性項");
            }
            //做兩層的矩陣法運算-1
            Matrix InverS = B.Transpose() * P * B;
            // The returned flag is used only to pick whether to warn; nothing branches on it after
            // the message.
            CanInvert = InverS.InvertGaussJordan();
            //做兩層的矩陣法運算-2
            if (!CanInvert)
            {
                MessageBox.Show("有線性項需要被移除，導致觀測方程式矩陣非可逆");
            }

            // For B with n rows and k columns, P n×n and L n×1, the product is conformable left to
            // right and X comes out k×1, one value per column of B.
            X = (InverS * B.Transpose() * P * L);

            return X;

        }
        /// <summary>
        /// The L1 robust weight is 1/(|dL| + 0.001). The offset keeps it finite at dL = 0, where
        /// the weight peaks at 1000; dL = 0.999 gives exactly 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalP_L1(double dL)
        {
            double e = 0.001;
            double pi = (double)1 / (Math.Abs(dL) + e);
            return pi;
        }
        /// <summary>
        /// A Huber-style weight with sigma = √D. With D = 4 (sigma 2): dL = 1 gives 1, dL = 4 gives
        /// 0.5, dL = 7 gives 0. |dL| exactly equal to sigma or to 3·sigma matches no strict test
        /// and falls to the final branch, so dL = 6 gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalP_Huber(double D, double dL)
        {
            double sigma = Math.Sqrt(D);
            double pi;
            if (Math.Abs(dL) < sigma)
            {
                pi = 1;
            }
            else if (Math.Abs(dL) > sigma && Math.Abs(dL) < 3 * sigma)
            {
                pi = sigma / Math.Abs(dL);
            }
            else if (Math.Abs(dL) > 3 * sigma)
            {
                pi = 0;
            }
            else
            {
                pi = 1;
            }
            return pi;
        }
        /// <summary>
        /// An IGG-style weight with sigma = √D: full weight up to 1.5·sigma, 1/(|dL| + K) strictly
        /// between 1.5 and 2.5 sigma, and zero from 2.5·sigma on. With D = 1 and K = 0, dL = 2
        /// gives 0.5. The first and third tests use inclusive bounds, so the else branch is reached
        /// only when every comparison is false, as with NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalP_IGG(double D, double dL, double K)
        {

            double sigma = Math.Sqrt(D);
            double pi;
            if (Math.Abs(dL) <= 1.5 * sigma)
            {
                pi = 1;
            }
            else if (Math.Abs(dL) > 1.5 * sigma && Math.Abs(dL) < 2.5 * sigma)
            {
                pi = (double)1 / (Math.Abs(dL) + K);
            }
            else if (Math.Abs(dL) >= 2.5 * sigma)
            {
                pi = 0;
            }
            else
            {
                pi = 1;
            }
            return pi;
        }

        /// <summary>
        /// Arithmetic mean of an array. An empty array gives 0/0, which is NaN; the List overload
        /// returns 0 for that case instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalE(double[] values)
        {
            double dE = 0;
            double dValues = values.Length;
            for (int i = 0; i < dValues; i++)
            {
                dE += values[i];
            }
            return dE / dValues;
        }
        /// <summary>
        /// Sample variance, dividing by n − 1: {1, 2, 3} has mean 2, squared deviations summing to
        /// 2, and gives 1. The List overload divides by n and gives 2/3 for the same data. A single
        /// element gives 0/0, which is NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalD(double[] values)
        {
            double dE = Tool.CalE(values);
            double dD = 0;
            double dValues = values.Length;
            for (int i = 0; i < dValues; i++)
            {
                dD += Math.Pow(values[i] - dE, 2);
            }
            return  dD / (dValues-1);
        }
        /// <summary>
        /// An empty array sums to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalSum(double[] values)
        {
            double dSum = 0;
            for (int i = 0; i < values.Length; i++)
            {
                dSum += values[i];
            }
            return dSum;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalSum(List<double> values)
        {
            double dSum = 0;

            for (int i = 0; i < values.Count; i++)
            {
                dSum += values[i];
            }
            return dSum;
        }
        /// <summary>
        /// 計算期望值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalE(List<double> values)
        {
            double dSum = 0;
            double Num = values.Count;
            // An empty list returns 0 here instead of dividing by zero, so CalD and CalStd see a
            // mean of 0 for it.
            if (Num == 0)
            {
                return 0;
            }
            else
            {
                for (int i = 0; i < Num; i++)
                {
                    dSum += values[i];
                }
                return dSum / Num;
            }
        }
        /// <summary>
        /// 計算變異數
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalD(List<double> values)
        {
            // On an empty list the mean is 0 and the sum is 0, so the result is 0/0, which is NaN.
            double Avg = CalE(values);
            double dD = 0;
            double Num = values.Count;
            //此for計算為計算平方和
            for (int i = 0; i < Num; i++)
            {
                dD += Math.Pow(values[i] - Avg, 2);
            }
            //此處採取母體測度
            return dD / (Num);
        }
        /// <summary>
        /// 計算標準差
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalStd(List<double> values)
        {
            // Repeats the CalD computation and takes the square root, so it always equals
            // Math.Sqrt(CalD(values)).
            double Avg = CalE(values);
            double dD = 0;
            double Num = values.Count;
            //此for計算為計算平方和
            for (int i = 0; i < Num; i++)
            {
                dD += Math.Pow(values[i] - Avg, 2);
            }
            //此處採取母體測度

            return Math.Sqrt(dD / (Num));
        }
        /// <summary>
        /// 將字串轉換成Double
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double MyDoubleParser(string str)
        {
            double NewValue;
            try
            {
                // Empty input is answered before parsing. Null reaches Double.Parse, which throws,
                // and the catch turns that into 0 too.
                if (str == "")
                {
                    return 0;
                }
                // Parsing uses the current culture's number format. Any exception becomes 0, so a
                // bad string and a literal "0" give the same result.
                NewValue = Double.Parse(str);
            }
            catch
            {
                NewValue = 0;
            }
            return NewValue;
        }
        /// <summary>
        /// 檢視此值是否為數值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNumeric(string value)
        {
            // Accepts an optional sign, digits and at most one dot, in forms such as "-1.5", "3."
            // and ".5". Exponents like "1e3" and spaces are rejected, and Regex.IsMatch throws on
            // null.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }
        /// <summary>
        /// 檢查是否為正整數
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInt(string value)
        {
            // Only zeros may follow the dot, so "12" and "12.000" match while "1.5" fails; there
            // is no minus branch, so "-3" fails.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[+]?\d*[.]?0*$");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUnsign(string value)
        {
            // The same pattern as IsNumeric without the minus sign, so "-1" fails while "+1.5"
            // matches.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[+]?\d*[.]?\d*$");
        }
        /// <summary>
        /// 滑動Duplicate
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<double> InsertMidpoints(List<double> data)
        {
           
            // Output length is 2n for n inputs: data[0] is added here and again on the first pass.
            // {0, 4, 8} becomes {0, 0, 2, 4, 6, 8}. An empty list throws on data[0], and {5}
            // becomes {5, 5}.
            List<double> Duplicate = new List<double> ();
            Duplicate.Add(data[0]);
            for (int i = 0; i < data.Count-1; i++)
            {
                Duplicate.Add(data[i]);
                Duplicate.Add((data[i]+data[i+1])/2);       
            }
            Duplicate.Add(data[data.Count - 1]);
            return Duplicate;
        }
        /// <summary>
        /// 抽取數值的N倍數
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<double> Duplicate(List<double> data, int N)
        {
            // The input is copied element by element first, so the caller's list is never modified
            // by the passes below.
            List<double> MDuplicate = new List<double>();
            for (int i = 0; i < data.Count; i++)
            {
                MDuplicate.Add(data[i]);
            }
            // Each pass doubles the length, giving n·2^N elements: {0, 4} with N = 2 becomes {0,
            // 0, 2, 4} and then {0, 0, 0, 0, 1, 2, 3, 4}. N ≤ 0 returns the plain copy.
            for (int i = 0; i < N; i++)
            {
                MDuplicate = InsertMidpoints(MDuplicate);
            }
            return MDuplicate;
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FindMax(double [] values)
        {
            // Seeding with values[0] makes an empty input throw. The strict > keeps the first of
            // tied maxima.
            double Max=values[0];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i]>Max)
                {
                    Max=values[i];
                }
               
            }
            return Max;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FindMax(List<double> values)
        {
            double Max = values[0];
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] > Max)
                {
                    Max = values[i];
                }

            }
            return Max;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FindMax(List<float> values)
        {
            // Float elements are widened to double, so the result is the exact float value as a
            // double.
            double Max = values[0];
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] > Max)
                {
                    Max = values[i];
                }

            }
            return Max;
        }
        /// <summary>
        /// 找出特定範圍的最大值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FindMax(List<double> values, int start, int end)
        {
            // Bounds are clamped and end is inclusive: with 10 elements, start −3 and end 20 scan
            // indices 0..9. A start past the last index still throws at values[start], and start >
            // end skips the loop and returns values[start].
            start = Math.Max(0, start);
            end = Math.Min(values.Count - 1, end);
            double Max = values[start];
            for (int i = start; i <= end; i++)
            {
                if (values[i] > Max)
                {
                    Max = values[i];
                }

            }
            return Max;
        }
        /// <summary>
        /// 此方法為找出特定區間中的最大值與該最大值的位置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int FindMaxPos(List<double> values, int start, int end, ref double max)
        {
            // The maximum is returned through max and its index as the result. Ties keep the
            // earliest index, and start > end returns the clamped start.
            int MaxPos = 0;
            start = Math.Max(0, start);
            end = Math.Min(values.Count - 1, end);
             max = values[start];
            MaxPos = start;
            for (int i = start; i <= end; i++)
            {
                if (values[i] > max)
                {
                    max = values[i];
                    MaxPos = i;
                }

            }
            return MaxPos;
        }
        /// <summary>
        /// 找低點抓出最小值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FindMin(double[] values)
        {
            // Seeded from values[0], so empty input throws; the strict < keeps the first of tied
            // minima.
            double Min = values[0];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] < Min)
                {
                    Min = values[i];
                }

            }
            return Min;
        }
        /// <summary>
        /// 找低點抓出最小值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FindMin(List<double> values)
        {
            double Min = values[0];
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] < Min)
                {
                    Min = values[i];
                }

            }
            return Min;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FindMin(List<float> values)
        {
            double Min = values[0];
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] < Min)
                {
                    Min = values[i];
                }

            }
            return Min;
        }
        /// <summary>
        /// 找低點抓出最小值，有範圍性
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FindMin(List<double> values, int start, int end)
        {
            // Clamping and the inclusive end work as in the ranged FindMax.
            start = Math.Max(0, start);
            end = Math.Min(values.Count - 1, end);
            double Min = values[start];
            for (int i = start; i <= end; i++)
            {
                if (values[i] < Min)
                {
                    Min = values[i];
                }

            }
            return Min;
        }
        /// <summary>
        /// 此方法為找出特定區間中的最小值與該最小值的位置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int FindMinPos(List<double> values, int start, int end, ref double min)
        {
            // The minimum goes out through min and its index is returned. The earliest index wins
            // on ties, and the bounds are clamped as in FindMaxPos.
            int MinPos = start;
            start = Math.Max(0, start);
            end = Math.Min(values.Count - 1, end);
            min = values[start];
            MinPos = start;
            for (int i = start; i <= end; i++)
            {
                if (values[i] < min)
                {
                    min = values[i];
                    MinPos = i;
                }

            }
            return MinPos;
        }
        /// <summary>
        /// 找出指數平均線
        /// </summary>
        /// <param name="nDays">Days</param>
        /// <param name="data">Value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<double> EMA(int nDays, List<double> data)
        {
            // The output has the same length as data, seeded with data[0]; empty data throws. Rate
            // = 2/(nDays+1), so nDays = 3 gives 0.5 and {10, 20} becomes {10, 15}.
            List<double> EMA = new List<double>();
            EMA.Add(data[0]);
            double Rate = (double)2 / ((double)(nDays + 1));
            for (int i = 1; i < data.Count; i++)
            {
                double Value = (data[i] - EMA[i - 1]) * Rate + EMA[i - 1];
                EMA.Add(Value);

            }
            return EMA;
        }
        /// <summary>
        /// 此方法為SMA(等價EMWA)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<double> SMA(List<double> data, int N, int M)
        {
            List<double> A = new List<double>();
            A.Add(data[0]);
            //SMA
            for (int i = 1; i < data.Count; i++)
            {
                // This is EMA with rate M/N: N = 3 and M = 1 turn {3, 6} into {3, (6 + 3·2)/3 =
                // 4}. EMA(n) matches SMA with N = n + 1 and M = 2.
                double Value = (data[i] * M + A[i - 1] * (N - M)) / N;
                A.Add(Value);

            }
            return A;
        }
        /// <summary>
        /// 找出移動平均線
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<double> Average(int nDays, List<double> targetList)
        {
            // While fewer than nDays values are buffered, the raw value passes through. Once the
            // window is full, its mean is emitted and the oldest value dropped. For nDays = 3, {1,
            // 2, 3, 4} becomes {1, 2, 2, 3}. nDays ≤ 1 returns a copy of the input.
            List<double> outputList = new List<double>();
            List<double> avgList = new List<double>();
            for (int i = 0; i < targetList.Count; i++)
            {
                avgList.Add(targetList[i]);
                if (avgList.Count == nDays)
                {
                    outputList.Add(Tool.CalE(avgList.ToArray()));
                    avgList.RemoveAt(0);
                }
                else
                {
                   outputList.Add(targetList[i]);
                }
                
            }
            return outputList;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<double> Average(double nDays, List<double> targetList)
        {
            List<double> outputList = new List<double>();
            List<double> avgList = new List<double>();
            for (int i = 0; i < targetList.Count; i++)
            {
                avgList.Add(targetList[i]);
                // The count is compared with a double, so a non-integral nDays such as 2.5 never
                // matches and the input is returned unchanged.
                if (avgList.Count == nDays)
                {
                    outputList.Add(Tool.CalE(avgList.ToArray()));
                    avgList.RemoveAt(0);
                }
                else
                {
                    outputList.Add(targetList[i]);
                }

            }
            return outputList;
        }
        
        /// <summary>
        /// 為真正的移位方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<double> Shift(int nDays, List<double> data)
        {
            // Pads the front with nDays copies of data[0] and drops the last nDays values: nDays =
            // 2 turns {1, 2, 3, 4} into {1, 1, 1, 2}. If nDays exceeds the count, the result has
            // nDays entries, all data[0].
            List<double> ShiftList = new List<double>();
            for (int i = 0; i < nDays; i++)
            {
                ShiftList.Add(data[0]);
            }
            for (int i = 0; i < data.Count - nDays; i++)
            {
                ShiftList.Add(data[i]);
            }

            return ShiftList;
        }
        /// <summary>
        /// 找出直方圖
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] Hist(List<float> values, int Level, double min, double max)
        {
            double[] HistCount = new double[Level];
            // Bins are closed intervals and the first match wins, so a value on a shared edge goes
            // to the lower bin. With min 0, max 10 and Level 5, the value 4 lands in bin 1, [2,
            // 4].
            double Bar = (max - min) / Level;
            for (int i = 0; i < values.Count; i++)
            {
                for (int j = 0; j < Level; j++)
                {
                    if (values[i] >= min + Bar * j && values[i] <= min + Bar * (j + 1))
                    {
                        HistCount[j]++;
                        break;
                    }
                    else if (values[i] < min)
                    {
                        HistCount[0]++;
                        break;
                    }
                    else if (values[i] > max)
                    {
                        HistCount[Level-1]++;
                        break;
                    }
                }
            }
            double Count = values.Count;
            for (int i = 0; i < HistCount.Length; i++)
            {
                // Counts become percentages of all values, so the bins sum to 100 when every value
                // was placed. An empty list makes every bin 0/0, which is NaN.
                HistCount[i] = ((double)HistCount[i] / Count)*100;
            }
            return HistCount;
        }
        /// <summary>
        /// 找出直方圖,此法只以有效資訊
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] Hist(List<double> values, int Level, ref double min, ref double max)
        {
            double[] HistCount = new double[Level];
            // The ref arguments are overwritten with the data's own extremes, so their incoming
            // values are ignored and no value can fall outside the bins.
            min = Tool.FindMin(values);
            max = Tool.FindMax(values);
            // If all values are equal, Bar is 0 and every value matches bin 0, giving 100 there.
            double Bar = (max - min) / Level;
            for (int i = 0; i < values.Count; i++)
            {
                for (int j = 0; j < Level; j++)
                {
                    if (values[i] >= min + Bar * j && values[i] <= min + Bar * (j + 1))
                    {
                        HistCount[j]++;
                        break;
                    }
                }
            }
            double Count = values.Count;
            for (int i = 0; i < HistCount.Length; i++)
            {
                HistCount[i] = ((double)HistCount[i] / Count) *100;
            }
            return HistCount;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] Hist(List<float> values, int Level, ref double min, ref double max)
        {
            double[] HistCount = new double[Level];
            // The float overloads of FindMin and FindMax return doubles, so binning is done on
            // widened values.
            min = Tool.FindMin(values);
            max = Tool.FindMax(values);
            double Bar = (max - min) / Level;
            for (int i = 0; i < values.Count; i++)
            {
                for (int j = 0; j < Level; j++)
                {
                    if (values[i] >= min + Bar * j && values[i] <= min + Bar * (j + 1))
                    {
                        HistCount[j]++;
                        break;
                    }
                }
            }
            double Count = values.Count;
            for (int i = 0; i < HistCount.Length; i++)
            {
                HistCount[i] = ((double)HistCount[i] / Count) * 100;
            }
            return HistCount;
        }
        /// <summary>
        /// 求分量
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetKpoint(double[] Hist, double k)
        {
            // k is a fraction and Hist holds percentages, hence the k·100 target. {10, 30, 60}
            // with k = 0.5 accumulates 10, 40, 100 and returns 2. If the target is never reached,
            // the result is 0, the same as a first-bin hit.
            double AccHist = 0;
            for (int i = 0; i < Hist.Length; i++)
            {
                AccHist += Hist[i];
                if (AccHist >= (k * 100))
                {
                    return i;
                }
            }
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<int> DetectGross(List<double> data)
        {
            List<int> GrossPos = new List<int>();
            // The List overloads are used, so the standard deviation is the population one. With
            // it, no point of an n-point list can be more than √(n−1) deviations from the mean, so
            // for 10 or fewer points the z-test cannot fire and only the 100000 cap can flag
            // anything.
            double E = Tool.CalE(data);
            double Std = Math.Sqrt(Tool.CalD(data));
            for (int i = 0; i < data.Count; i++)
            {
                // If all values are equal, Std is 0 and the z-score is NaN, which fails the
                // comparison. Flagged indices come out in ascending order.
                if (Math.Abs((data[i] - E) / Std) > 3 || data[i]>100000)
                {
                    GrossPos.Add(i);
                }
            }
            return GrossPos;
        }
    }
}
