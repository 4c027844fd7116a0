/*
 * Event arguments that report one flag, IsWorking, to ReceiverStatusEventHandler subscribers; the
 * constructor fixes it and it is exposed read-only.
 */
using System;
using System.Runtime.CompilerServices;

namespace myStockLib
{
    public delegate void ReceiverStatusEventHandler(object sender, ReceiverStatusEventArgs e);

    public class ReceiverStatusEventArgs : EventArgs
    {
        private bool isWorking;

        public bool IsWorking
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return isWorking; }
        }

        public ReceiverStatusEventArgs(bool isWorking)
        {
            this.isWorking = isWorking;
        }
    }
}
