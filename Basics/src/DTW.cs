/*
 * Scores how far a sample series is from a stored reference using dynamic time warping, after
 * centring both series on their middle element. The constructor keeps a centred copy of the
 * reference. calcularDistancia fills a cumulative squared-difference matrix, walks back from its
 * last cell along the cheapest neighbours, and averages the visited cells over both lengths.
 */
using System;
using System.Linq;
using myStockLib;
using System.Runtime.CompilerServices;
namespace Basics
{ 
    public class DTW
    {
        /// <summary>
        /// Centred copy of the reference, set by normalizar.
        /// </summary>
        double[] temp;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DTW(double[] temp)
        {
            normalizar(temp);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double calcularDistancia(double[] amostra)
        {
            double[,] matrix = new double[temp.Length, amostra.Length];
            // Middle sample value, at index Length/2, which is subtracted from each sample value
            // in the costs below.
            double amostraFirst = amostra[amostra.Length / 2];
            // Row 0 and column 0 stay zero, forming a free boundary the path may reach.
            for (int i = 0; i < temp.Length; i++) matrix[i, 0] = 0;
            for (int i = 0; i < amostra.Length; i++) matrix[0, i] = 0;
            double amt2 = amostra[1];
            for (int i = 1; i < temp.Length; i++) matrix[i, 1] = matrix[i - 1, 1] + quadrado(temp[i], amt2);
            double twt2 = temp[1];
            for (int i = 1; i < amostra.Length; i++) matrix[1, i] = matrix[1, i - 1] + quadrado(twt2, amostra[i] - amostraFirst);
            // Each cell adds its squared difference to the cheapest of its upper, diagonal and
            // left neighbours, all of which were filled earlier.
            for (int i = 1; i < temp.Length; i++) for (int j = 1; j < amostra.Length; j++) matrix[i, j] = quadrado(temp[i], amostra[j] - amostraFirst) + Math.Min(matrix[i - 1, j],
                            Math.Min(matrix[i - 1, j - 1], matrix[i, j - 1]));
            int wi = temp.Length - 1, ai = amostra.Length - 1;
            double sum = matrix[wi, ai];
            // Adds each cell stepped onto until the two indices sum to 2 or less.
            while (wi + ai > 2)
            {
                if (wi == 0)
                {
                    ai--;
                }
                else
                {
                    if (ai == 0)
                    {
                        wi--;
                    }
                    else
                    {
                        double[] array = new double[] { matrix[wi - 1, ai - 1], matrix[wi - 1, ai], matrix[wi, ai - 1] };
                        double Max = Math.Min(array[0], Math.Min(array[1], array[2]));
                        // Ties favour the diagonal, then up, then left.
                        if (Max == array[0])
                        {
                            wi--;
                            ai--;
                        }
                        else if (Max == array[1])
                        {
                            wi--;
                        }
                        else if (Max == array[2])
                        {
                            ai--;
                        }
                    }
                }
                sum = sum + matrix[wi, ai];
            }
            // For example, 3 reference values and 4 sample values divide the sum by 7.
            sum = sum / (amostra.Length + temp.Length);
            return sum;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        double quadrado(double a, double b)
        {
            double result = (a - b) * (a - b);
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void normalizar(double[] temp)
        {
            // Centres the reference on its middle element, index Length/2 (for four values, index
            // 2). For example, [10,12,11] becomes [-2,0,-1]. A copy is centred and stored; the
            // caller's array is left unchanged.
            temp = (double[])temp.Clone();
            double mit = temp[temp.Length / 2];
            for (int i = 0; i < temp.Length; i++) temp[i] = temp[i] - mit;
            this.temp = temp;
        }
    }
}
