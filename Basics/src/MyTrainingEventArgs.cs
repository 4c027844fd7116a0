/*
 * Event data for one training step: the iteration number with its training error and prediction
 * error, filled in by the constructor.
 */
using System;

namespace Basics
{
    public  class MyTrainingEventArgs : EventArgs
    {
        public int Iteration;

        public double TrainError;

        public double PredictError;

        public MyTrainingEventArgs(int iIteration, double iTrainError, double iPredictError)
        {
            this.Iteration = iIteration;
            this.TrainError = iTrainError;
            this.PredictError = iPredictError;
        }
    }
}
