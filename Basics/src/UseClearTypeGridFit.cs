/*
 * Switches a Graphics to ClearType grid-fitted text while the object lives and puts the earlier
 * text rendering hint back on Dispose, so it fits a using block.
 */
using System;

using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
namespace Basics
{
    public class UseClearTypeGridFit : IDisposable
    {
        Graphics g;
        TextRenderingHint old;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UseClearTypeGridFit(Graphics g)
        {
            this.g = g;
            old = g.TextRenderingHint;
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            g.TextRenderingHint = old;
        }
    }
}
