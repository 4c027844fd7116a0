// Stand-in for AForge.NET's neural-network classes (ActivationNetwork, BipolarSigmoidFunction,
// Network and AForge.Learning.BackPropagationLearning), which are not available from NuGet here.
// Only what Basics.BPChart and Basics.ctlChart use, in the namespaces they use: a fully connected
// feed-forward network with a bipolar sigmoid in every layer, trained by back-propagation with
// momentum.
namespace AForge
{
    public class BipolarSigmoidFunction
    {
        private double Alpha;

        public BipolarSigmoidFunction(double alpha)
        {
            Alpha = alpha;
        }

        /// <summary>
        /// Output in (-1, 1).
        /// </summary>
        internal double Function(double x)
        {
            return 2 / (1 + System.Math.Exp(-Alpha * x)) - 1;
        }

        /// <summary>
        /// Derivative expressed through the function's output y.
        /// </summary>
        internal double Derivative2(double y)
        {
            return Alpha * (1 - y * y) / 2;
        }
    }

    public class Network
    {
        /// <summary>
        /// Weights[layer][neuron][input]; the last input of each neuron is its threshold.
        /// </summary>
        internal double[][][] Weights;
        /// <summary>
        /// Outputs[layer][neuron] of the last Compute.
        /// </summary>
        internal double[][] Outputs;
        internal BipolarSigmoidFunction ActivationFunction;

        public virtual double[] Compute(double[] input)
        {
            double[] x = input;
            for (int l = 0; l < Weights.Length; l++)
            {
                for (int n = 0; n < Weights[l].Length; n++)
                {
                    double[] w = Weights[l][n];
                    double sum = w[x.Length];
                    for (int i = 0; i < x.Length; i++)
                        sum += w[i] * x[i];
                    Outputs[l][n] = ActivationFunction.Function(sum);
                }
                x = Outputs[l];
            }
            return (double[])x.Clone();
        }
    }

    public class ActivationNetwork : Network
    {
        private static System.Random rand = new System.Random();

        /// <summary>
        /// neuronsCount lists the neurons of each layer; the last layer is the output layer.
        /// Weights start random in [-1, 1).
        /// </summary>
        public ActivationNetwork(BipolarSigmoidFunction function, int inputsCount, params int[] neuronsCount)
        {
            ActivationFunction = function;
            Weights = new double[neuronsCount.Length][][];
            Outputs = new double[neuronsCount.Length][];
            int inputs = inputsCount;
            for (int l = 0; l < neuronsCount.Length; l++)
            {
                Weights[l] = new double[neuronsCount[l]][];
                Outputs[l] = new double[neuronsCount[l]];
                for (int n = 0; n < neuronsCount[l]; n++)
                {
                    Weights[l][n] = new double[inputs + 1];
                    for (int i = 0; i <= inputs; i++)
                        Weights[l][n][i] = rand.NextDouble() * 2 - 1;
                }
                inputs = neuronsCount[l];
            }
        }
    }
}

namespace AForge.Learning
{
    public class BackPropagationLearning
    {
        public double LearningRate = 0.1;
        public double Momentum = 0.0;
        /// <summary>
        /// When true each epoch visits the samples in a random order.
        /// </summary>
        public bool IsRandomTrain = false;

        private ActivationNetwork network;
        private double[][][] lastChange;
        private System.Random rand = new System.Random();

        public BackPropagationLearning(ActivationNetwork network)
        {
            this.network = network;
            lastChange = new double[network.Weights.Length][][];
            for (int l = 0; l < network.Weights.Length; l++)
            {
                lastChange[l] = new double[network.Weights[l].Length][];
                for (int n = 0; n < network.Weights[l].Length; n++)
                    lastChange[l][n] = new double[network.Weights[l][n].Length];
            }
        }

        /// <summary>
        /// One training step on one sample. Returns half the summed squared output error before
        /// the update.
        /// </summary>
        private double Run(double[] input, double[] output)
        {
            network.Compute(input);
            int layers = network.Weights.Length;
            double[][] delta = new double[layers][];
            double error = 0;

            double[] outs = network.Outputs[layers - 1];
            delta[layers - 1] = new double[outs.Length];
            for (int n = 0; n < outs.Length; n++)
            {
                double e = output[n] - outs[n];
                error += e * e;
                delta[layers - 1][n] = e * network.ActivationFunction.Derivative2(outs[n]);
            }
            for (int l = layers - 2; l >= 0; l--)
            {
                double[] o = network.Outputs[l];
                delta[l] = new double[o.Length];
                for (int n = 0; n < o.Length; n++)
                {
                    double sum = 0;
                    for (int k = 0; k < network.Weights[l + 1].Length; k++)
                        sum += delta[l + 1][k] * network.Weights[l + 1][k][n];
                    delta[l][n] = sum * network.ActivationFunction.Derivative2(o[n]);
                }
            }

            for (int l = 0; l < layers; l++)
            {
                double[] x = l == 0 ? input : network.Outputs[l - 1];
                for (int n = 0; n < network.Weights[l].Length; n++)
                {
                    double[] w = network.Weights[l][n];
                    for (int i = 0; i <= x.Length; i++)
                    {
                        double xi = i < x.Length ? x[i] : 1;
                        double change = LearningRate * delta[l][n] * xi + Momentum * lastChange[l][n][i];
                        w[i] += change;
                        lastChange[l][n][i] = change;
                    }
                }
            }
            return error / 2;
        }

        /// <summary>
        /// One pass over all samples; returns the summed error.
        /// </summary>
        public double RunEpoch(double[][] input, double[][] output)
        {
            int[] order = new int[input.Length];
            for (int i = 0; i < order.Length; i++) order[i] = i;
            if (IsRandomTrain)
            {
                for (int i = order.Length - 1; i > 0; i--)
                {
                    int j = rand.Next(i + 1);
                    int t = order[i]; order[i] = order[j]; order[j] = t;
                }
            }
            double error = 0;
            foreach (int i in order)
                error += Run(input[i], output[i]);
            return error;
        }
    }
}
