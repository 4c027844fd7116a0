using System;

using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
namespace Basics {
    // This class temporarily clips the graphics surface to the given region. This means that any further drawing
    // operations will affect only the given region. The clipping ends when Dispose() is called or when
    // another drawing operation sets a new clipping region.
    //
    // You can use this in conjunction with the C# using keyword to idiotproof the cleanup of the original clipping.

    public class UseClipping : IDisposable {
        Graphics g;
        Region old;
        // for both of these, the new clipping region is the old one INTERSECT the given one
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UseClipping(Graphics g, GraphicsPath path) {
            this.g = g;
            // Graphics.Clip returns a copy, so later clip changes on the surface do not alter the
            // saved region.
            old = g.Clip;
            // Intersect changes the region it is called on, so the clone keeps old untouched for
            // Dispose.
            Region newRegion = old.Clone();
            newRegion.Intersect(path);
            g.Clip = newRegion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UseClipping(Graphics g, Region region) {
            this.g = g;
            old = g.Clip;
            Region newRegion = old.Clone();
            newRegion.Intersect(region);
            g.Clip = newRegion;
        }

        // restores the original clipping region on the graphics surface
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() {
            // Restores the region saved at construction, so nested instances must be disposed
            // innermost first.
            g.Clip = old;
        }
    }
}
