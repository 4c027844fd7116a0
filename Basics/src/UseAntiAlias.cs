/*
 * Switches a Graphics to anti-aliased smoothing while the object lives and puts the earlier
 * smoothing mode back on Dispose, so it fits a using block.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
namespace Basics
{
    public class UseAntiAlias:IDisposable
    {
        Graphics g;
        SmoothingMode old;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UseAntiAlias(Graphics g)
        {
            this.g = g;
            old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            g.SmoothingMode = old;
        }
    }
}
