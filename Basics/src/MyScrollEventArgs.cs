/*
 * Event data for a scroll: start and end positions and a flag telling handlers whether everything
 * must be redone.
 */
using System;

namespace Basics
{
    public  class MyScrollEventArgs : EventArgs
    {
        public int start;
        public int end;
        public bool isRedoEverything = true;
        public MyScrollEventArgs(int istart, int iend, bool iisRedoEverything)
        {
            this.start = istart;
            this.end = iend;
            this.isRedoEverything = iisRedoEverything;
        }
    }
}
