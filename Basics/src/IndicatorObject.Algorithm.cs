/*
 * Draws indicator series into a chart rectangle with GDI+ and marks points of interest on those
 * series. Each DrawIndex overload clamps the window [start, end] to the data and spaces the
 * samples evenly, so the first sits on map.Left and the last on map.Right. Values map to pixel
 * rows by y = map.Top + map.Height - (v - min) / span * map.Height. The overloads differ in where
 * min and max come from: found in the window (padded or not) or passed in. They also differ in
 * extras, such as reference lines at val1 and val2 or the skipping of missing samples. DrawPOI and
 * DrawPOI2 place markers from dataPOI with the same mapping, so markers line up with a series only
 * when both get the same window, map and range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Basics.Properties;

namespace Basics
{
    public partial class IndicatorObject
    {
        /// <summary>
        /// Holds the value nDays had just before the most recent SetLong, SetMid or SetShort call.
        /// The value -999 means none of them has run yet, and SetUserDefine then leaves nDays
        /// alone.
        /// </summary>
        private int dx = -999;


        /// <summary>
        /// Auto-scaled plot. It takes the window's max and min and widens each by a tenth of their
        /// difference, so the curve keeps clear of the frame, then draws it as line, bar or
        /// singlebar. Example: values from 10 to 20 are plotted on a range of 9 to 21.
        /// </summary>
        public void DrawIndex(Graphics g0, int start, int end, Rectangle map, List<double> data, DrawType type,
            Pen pen1, Pen pen2, Font font, string title, bool IsdrawLabel)
        {
            // Clamps end so that data[start + i] stays inside the list. start is not adjusted, so
            // the caller must pass a start of at least 0.
            end = Math.Min(end, data.Count - 1);

            var lx = end - start + 1;

            // The horizontal step width / (lx - 1) needs at least two samples. With fewer, the
            // method returns before drawing anything, frame included.
            if (lx < 2)
            {
                return;
            }

            var max = Tool.FindMax(data, start, end);
            var min = Tool.FindMin(data, start, end);
            var dy = (max - min)/10;

            // A flat window (max == min) gets no padding, because dy is then 0.
            max += dy;
            min -= dy;

            var width = map.Width;
            var height = map.Height;

            // The value span used as the divisor everywhere below, floored at 0.1 so a flat window
            // does not divide by zero. With max == min every sample then lands on the bottom edge,
            // because v - min is 0.
            var yazepx = (float) Math.Max(0.1, max - min);
            // The plot height in pixels to which every value is scaled.
            var second = map.Height;

            var pen3 = new Pen(Stock.color3);
            var brush2 = new SolidBrush(Stock.color2);

            // The solid left axis is drawn first. The pen turns dashed only afterwards, so only
            // the frame is dashed; that frame is 5 px wider than map.
            g0.DrawLine(pen3, map.Left, map.Top, map.Left, map.Bottom);
            pen3.DashStyle = DashStyle.Dash;
            var r = new Rectangle(map.X, map.Y, map.Width + 5, map.Height);
            g0.DrawRectangle(pen3, r);
            if (IsdrawLabel)
            {
                // Both labels sit 5 px right of the map. The min label is raised by the height of
                // one line of text so that its bottom meets map.Bottom.
                g0.DrawString(max.ToString(StringTable.Get(10980)), font, brush2, map.Right + 5, map.Top);
                g0.DrawString(min.ToString(StringTable.Get(10988)), font, brush2, map.Right + 5,
                    map.Bottom - g0.MeasureString("X", font).Height);
            }


            // brush3 takes pen1's colour and brush0 takes pen2's. Negative bars and all singlebars
            // are therefore filled in pen1's colour, and positive bars in pen2's.
            Brush brush3 = new SolidBrush(pen1.Color);
            Brush brush0 = new SolidBrush(pen2.Color);

            // x01 is half a bar width: a third of the sample step, but at least 1 px. Each bar is
            // x02 wide and so covers two thirds of the step. Example: width 300 and lx 31 give a
            // step of 10, x01 of 3.33 and bars 6.67 wide, centred on each sample.
            var x01 = (float) Math.Max(1, (float) width/(lx - 1)/3);
            var x02 = x01*2;

            switch (type)
            {
                case DrawType.line:
                {
                    float x1 = map.Left;
                    // Example of the y mapping: map.Top 100, height 200, min 10, max 20 and a
                    // value of 15 give y = 100 + 200 - 0.5 * 200 = 200, the vertical middle of the
                    // map.
                    float y1 = map.Top + second - (float) (data[start] - min)/yazepx*second;

                    for (var i = 1; i < lx; i++)
                    {
                        // x is computed from i on each pass rather than summed step by step. The
                        // last sample therefore lands exactly on map.Left + width.
                        var x2 = map.Left + i*((float) width/(lx - 1));
                        var y2 = map.Top + second - (float) (data[start + i] - min)/yazepx*second;

                        // Each segment joins the previous sample to the current one, so lx samples
                        // give lx - 1 segments.
                        g0.DrawLine(pen1, x1, y1, x2, y2);

                        x1 = x2;
                        y1 = y2;
                    }
                }
                    break;

                case DrawType.bar:
                {
                    // y01 is the pixel row of the value 0 under the same mapping. Putting v = 0
                    // into the y formula gives map.Top + second + min / span * second. Every bar
                    // grows from this row, upward for positive values and downward for negative
                    // ones.
                    var y01 = map.Top + second + (float) min/yazepx*second;

                    for (var i = 0; i < lx; i++)
                    {
                        var x1 = map.Left + i*((float) width/(lx - 1));

                        // Negative values are filled downward from the zero row. The scaled value
                        // is negated so that FillRectangle receives a positive height.
                        if (data[start + i] < 0)
                        {
                            g0.FillRectangle(brush3, x1 - x01, y01, x02, -(float) (data[start + i]/yazepx*second));
                        }
                        else
                        {
                            // Zero and positive values are filled upward. The top edge is the zero
                            // row minus the scaled value, and the height is that scaled value.
                            g0.FillRectangle(brush0, x1 - x01, y01 - (float) (data[start + i]/yazepx*second), x02,
                                (float) (data[start + i]/yazepx*second));
                        }
                    }
                }
                    break;
                    
                case DrawType.singlebar:
                {
                    // Singlebar mode: each bar rises from the bottom edge of the map to the
                    // sample's mapped row. Heights are therefore measured from min, not from zero.
                    for (var i = 0; i < lx; i++)
                    {
                        var x1 = map.Left + i*((float) width/(lx - 1));
                        var y1 = map.Top + second - (float) ((data[start + i] - min)/yazepx*second);

                        var height1 = (float) ((data[start + i] - min)/yazepx*second);
                        g0.FillRectangle(brush3, x1 - x01, map.Top + second - height1, x02, height1);
                    }
                }
                    break;

                case DrawType.dot:
                {
                }
                    break;
            }

            // The title is drawn last, at the top-left corner, so it stays on top of the plotted
            // data.
            g0.DrawString(title, font, brush2, map.Left, map.Top);

        }

        /// <summary>
        /// Fixed-scale plot. min and max come from the caller and are used as given, with no
        /// padding, so several panels can share one scale. When IsdrawValline is set, line and bar
        /// modes add dashed reference lines at val1 and val2.
        /// </summary>
        public void DrawIndex(Graphics g0, int start, int end, Rectangle map, List<double> data, DrawType type,
            Pen pen1, Pen pen2, Font font, string title, double min, double max, bool IsdrawLabel, double val1,
            double val2, bool IsdrawValline)
        {
            end = Math.Min(end, data.Count - 1);

            var lx = end - start + 1;

            if (lx < 2)
            {
                return;
            }

            var dy = (max - min)/10;

            var width = map.Width;
            var height = map.Height;

            // A caller-supplied max that is not above min still yields a span of 0.1, because
            // Math.Max takes the larger of the two.
            var yazepx = (float) Math.Max(0.1, max - min);
            var second = map.Height;

            var pen3 = new Pen(Stock.color3);
            var brush2 = new SolidBrush(Stock.color2);

            g0.DrawLine(pen3, map.Left, map.Top, map.Left, map.Bottom);
            pen3.DashStyle = DashStyle.Dash;
            var r = new Rectangle(map.X, map.Y, map.Width + 5, map.Height);
            g0.DrawRectangle(pen3, r);
            if (IsdrawLabel)
            {
                g0.DrawString(max.ToString(StringTable.Get(11002)), font, brush2, map.Right + 5, map.Top);
                g0.DrawString(min.ToString(StringTable.Get(11010)), font, brush2, map.Right + 5,
                    map.Bottom - g0.MeasureString("X", font).Height);
            }


            Brush brush3 = new SolidBrush(pen1.Color);
            Brush brush0 = new SolidBrush(pen2.Color);

            var x01 = (float) Math.Max(1, (float) width/(lx - 1)/3);
            var x02 = x01*2;

            switch (type)
            {
                case DrawType.line:
                {
                    float x1 = map.Left;
                    float y1 = map.Top + second - (float) (data[start] - min)/yazepx*second;

                    for (var i = 1; i < lx; i++)
                    {
                        var x2 = map.Left + i*((float) width/(lx - 1));
                        var y2 = map.Top + second - (float) (data[start + i] - min)/yazepx*second;

                        g0.DrawLine(pen1, x1, y1, x2, y2);

                        x1 = x2;
                        y1 = y2;
                    }

                    // The reference lines reuse pen3, which is already dashed from drawing the
                    // frame. Each line is drawn only when its value lies strictly between min and
                    // max, so a value equal to either bound gets no line.
                    if (IsdrawValline)
                    {
                        pen3.DashStyle = DashStyle.Dash;

                        if (val1 > min && val1 < max)
                        {
                            y1 = map.Top + second - (float) (val1 - min)/yazepx*second;

                            g0.DrawLine(pen3, map.Left, y1, map.Left + map.Width, y1);

                            // In line mode the label's top edge sits on its reference line, so the
                            // text hangs just below the line.
                            g0.DrawString(val1.ToString(StringTable.Get(11024)), font, brush2, map.Right + 5, y1);
                        }

                        if (val2 > min && val2 < max)
                        {
                            y1 = map.Top + second - (float) (val2 - min)/yazepx*second;

                            g0.DrawLine(pen3, map.Left, y1, map.Left + map.Width, y1);

                            g0.DrawString(val2.ToString(StringTable.Get(11032)), font, brush2, map.Right + 5, y1);
                        }
                    }
                }
                    break;

                case DrawType.bar:
                {
                    var y01 = map.Top + second + (float) min/yazepx*second;

                    for (var i = 0; i < lx; i++)
                    {
                        var x1 = map.Left + i*((float) width/(lx - 1));

                        if (data[start + i] < 0)
                        {
                            g0.FillRectangle(brush3, x1 - x01, y01, x02, -(float) (data[start + i]/yazepx*second));
                        }
                        else
                        {
                            g0.FillRectangle(brush0, x1 - x01, y01 - (float) (data[start + i]/yazepx*second), x02,
                                (float) (data[start + i]/yazepx*second));
                        }
                    }

                    // In bar mode the reference option also draws a dashed line along the zero row
                    // y01. That row is recomputed with the same formula used for the bars.
                    if (IsdrawValline)
                    {
                        y01 = map.Top + second + (float) min/yazepx*second;

                        g0.DrawLine(pen3, map.Left, y01, map.Left + map.Width, y01);

                        pen3.DashStyle = DashStyle.Dash;

                        if (val1 > min && val1 < max)
                        {
                            float y1 = map.Top + second - (float) (val1 - min)/yazepx*second;

                            g0.DrawLine(pen3, map.Left, y1, map.Left + map.Width, y1);

                            // Here the label is lifted by one text height, so it sits above its
                            // line rather than below it.
                            g0.DrawString(val1.ToString(StringTable.Get(11040)), font, brush2, map.Right + 5,
                                y1 - g0.MeasureString("X", font).Height
                                );
                        }

                        if (val2 > min && val2 < max)
                        {
                            float y1 = map.Top + second - (float) (val2 - min)/yazepx*second;

                            g0.DrawLine(pen3, map.Left, y1, map.Left + map.Width, y1);

                            g0.DrawString(val2.ToString(StringTable.Get(11054)), font, brush2, map.Right + 5,
                                y1 - g0.MeasureString("X", font).Height);
                        }
                    }
                }
                    break;
                    
                case DrawType.singlebar:
                {
                    for (var i = 0; i < lx; i++)
                    {
                        var x1 = map.Left + i*((float) width/(lx - 1));
                        var y1 = map.Top + second - (float) ((data[start + i] - min)/yazepx*second);

                        var height1 = (float) ((data[start + i] - min)/yazepx*second);
                        g0.FillRectangle(brush3, x1 - x01, map.Top + second - height1, x02, height1);
                    }
                }
                    break;

                case DrawType.dot:
                {
                }
                    break;
            }

            g0.DrawString(title, font, brush2, map.Left, map.Top);
        }

        /// <summary>
        /// Single-colour auto-scaled plot. The range is the window's own max and min with no
        /// padding: dy is computed but never added, so the highest and lowest samples touch the
        /// frame. Bars of both signs use pen0's colour.
        /// </summary>
        public void DrawIndex(Graphics g0, int start, int end, Rectangle map, List<double> data, DrawType type,
            Pen pen0, Font font, string title, bool IsdrawLabel, double val1, double val2, bool IsdrawValline)
        {
            end = Math.Min(end, data.Count - 1);

            var lx = end - start + 1;

            if (lx < 2)
            {
                return;
            }


            var max = Tool.FindMax(data, start, end);
            var min = Tool.FindMin(data, start, end);
            var dy = (max - min)/10;

            var width = map.Width;
            var height = map.Height;

            var yazepx = (float) Math.Max(0.1, max - min);
            var second = map.Height;

            var pen3 = new Pen(Stock.color3);
            var brush2 = new SolidBrush(Stock.color2);

            g0.DrawLine(pen3, map.Left, map.Top, map.Left, map.Bottom);
            pen3.DashStyle = DashStyle.Dash;
            var r = new Rectangle(map.X, map.Y, map.Width + 5, map.Height);
            g0.DrawRectangle(pen3, r);
            if (IsdrawLabel)
            {
                g0.DrawString(max.ToString(StringTable.Get(11068)), font, brush2, map.Right + 5, map.Top);
                g0.DrawString(min.ToString(StringTable.Get(11076)), font, brush2, map.Right + 5,
                    map.Bottom - g0.MeasureString("X", font).Height);
            }

            // The pen goes back to solid after the dashed frame. Bar mode's middle line is
            // therefore solid, while line mode sets the pen to dashed again before drawing its
            // val1 and val2 lines.
            pen3.DashStyle = DashStyle.Solid;
            Brush brush0 = new SolidBrush(pen0.Color);

            var x0 = (float) Math.Max(1, (float) width/(lx - 1)/3);
            var x02 = x0*2;

            switch (type)
            {
                case DrawType.line:
                {
                    float x1 = map.Left;
                    float y1 = map.Top + second - (float) (data[start] - min)/yazepx*second;

                    for (var i = 1; i < lx; i++)
                    {
                        var x2 = map.Left + i*((float) width/(lx - 1));
                        var y2 = map.Top + second - (float) (data[start + i] - min)/yazepx*second;

                        g0.DrawLine(pen0, x1, y1, x2, y2);

                        x1 = x2;
                        y1 = y2;
                    }

                    if (IsdrawValline)
                    {
                        pen3.DashStyle = DashStyle.Dash;

                        if (val1 > min && val1 < max)
                        {
                            y1 = map.Top + second - (float) (val1 - min)/yazepx*second;

                            g0.DrawLine(pen3, map.Left, y1, map.Left + map.Width, y1);

                            g0.DrawString(val1.ToString(StringTable.Get(11090)), font, brush2, map.Right + 5, y1);
                        }

                        if (val2 > min && val2 < max)
                        {
                            y1 = map.Top + second - (float) (val2 - min)/yazepx*second;

                            g0.DrawLine(pen3, map.Left, y1, map.Left + map.Width, y1);

                            g0.DrawString(val2.ToString(StringTable.Get(11098)), font, brush2, map.Right + 5, y1);
                        }
                    }
                }
                    break;

                case DrawType.bar:
                {
                    for (var i = 0; i < lx; i++)
                    {
                        var x1 = map.Left + i*((float) width/(lx - 1));
                        var y01 = map.Top + second + (float) min/yazepx*second;

                        if (data[start + i] < 0)
                        {
                            g0.FillRectangle(brush0, x1 - x0, y01, x02, -(float) (data[start + i]/yazepx*second));
                        }
                        else
                        {
                            g0.FillRectangle(brush0, x1 - x0, y01 - (float) (data[start + i]/yazepx*second), x02,
                                (float) (data[start + i]/yazepx*second));
                        }
                    }

                    if (IsdrawValline)
                    {
                        // In bar mode the reference option draws only a solid line across the
                        // vertical middle of the map, at map.Bottom - map.Height / 2 in whole
                        // pixels. val1 and val2 are not used in this mode.
                        g0.DrawLine(pen3, map.Left, map.Bottom - map.Height/2, map.Left + map.Width,
                            map.Bottom - map.Height/2);
                    }
                }
                    break;
                    
                case DrawType.singlebar:
                {
                    for (var i = 0; i < lx; i++)
                    {
                        var x1 = map.Left + i*((float) width/(lx - 1));
                        var y1 = map.Top + second - (float) ((data[start + i] - min)/yazepx*second);

                        var height1 = (float) ((data[start + i] - min)/yazepx*second);
                        g0.FillRectangle(brush0, x1 - x0, map.Top + second - height1, x02, height1);
                    }
                }
                    break;

                case DrawType.dot:
                {
                }
                    break;
            }

            g0.DrawString(title, font, brush2, map.Left, map.Top);
        }

        /// <summary>
        /// Line plot with gaps, using the caller's min and max. Samples equal to -9999.9 are
        /// skipped, and the line runs straight from one kept sample to the next. Afterwards the
        /// first and last kept samples in the window are joined to the nearest kept samples outside
        /// it, so the curve runs off both edges of the map.
        /// </summary>
        public void DrawIndex(Graphics g0, int start, int end, Rectangle map, List<double> data, Pen pen1, Pen pen2,
            Font font, string title, double min, double max, bool IsdrawLabel, double val1, double val2,
            bool IsdrawValline)
        {
            end = Math.Min(end, data.Count - 1);

            var lx = end - start + 1;

            if (lx < 2)
            {
                return;
            }

            var dy = (max - min)/10;

            var width = map.Width;
            var height = map.Height;

            var yazepx = (float) Math.Max(0.1, max - min);
            var second = map.Height;

            var pen3 = new Pen(Stock.color3);
            var brush2 = new SolidBrush(Stock.color2);

            g0.DrawLine(pen3, map.Left, map.Top, map.Left, map.Bottom);
            pen3.DashStyle = DashStyle.Dash;
            var r = new Rectangle(map.X, map.Y, map.Width + 5, map.Height);
            g0.DrawRectangle(pen3, r);
            if (IsdrawLabel)
            {
                g0.DrawString(max.ToString(StringTable.Get(11106)), font, brush2, map.Right + 5, map.Top);
                g0.DrawString(min.ToString(StringTable.Get(11114)), font, brush2, map.Right + 5,
                    map.Bottom - g0.MeasureString("X", font).Height);
            }


            Brush brush3 = new SolidBrush(pen1.Color);
            Brush brush0 = new SolidBrush(pen2.Color);

            var x01 = (float) Math.Max(1, (float) width/(lx - 1)/3);
            var x02 = x01*2;

            // flag stays 0 until the first kept sample. startindex is that first kept sample.
            // endindex is the last kept sample, and it stays 0 when no sample is kept.
            var flag = 0;

            float x11 = 0;
            float y11 = 0;

            float x21 = 0;
            float y21 = 0;

            var startindex = 0;

            var endindex = 0;

            for (var i = 0; i < lx; i++)
            {
                // The test is exact equality with the double -9999.9, so only values stored as
                // that same double count as skipped.
                if (data[start + i] != -9999.9)
                {
                    if (flag == 0)
                    {
                        flag = 1;

                        x11 = map.Left + i*((float) width/(lx - 1));
                        y11 = map.Top + second - (float) (data[start + i] - min)/yazepx*second;

                        startindex = start + i;
                        endindex = start + i;
                    }
                    else if (flag == 1)
                    {
                        // Each later kept sample is joined to the previous kept one, so a run of
                        // skipped samples becomes a single straight segment.
                        x21 = map.Left + i*((float) width/(lx - 1));
                        y21 = map.Top + second - (float) (data[start + i] - min)/yazepx*second;

                        g0.DrawLine(pen1, x11, y11, x21, y21);

                        x11 = x21;
                        y11 = y21;

                        endindex = start + i;
                    }
                }
            }

            var firstindex = 0;

            // startindex is 0 in two cases: no sample was kept, or the first kept sample is
            // data[0]. In neither case is there an earlier sample to link to.
            if (startindex != 0)
            {
                // Searches backward from just before the first kept sample. If nothing is found,
                // firstindex stays 0, and the check below stops a skipped data[0] from being
                // joined.
                for (var i = startindex - 1; i >= 0; i--)
                {
                    if (data[i] != -9999.9)
                    {
                        firstindex = i;
                        break;
                    }
                }

                // Every window sample before startindex was skipped, so a kept sample found here
                // lies before start and its x falls left of map.Left. Example: start 10,
                // firstindex 7 and a step of 5 give x = map.Left - 15.
                x11 = map.Left + (firstindex - start)*((float) width/(lx - 1));
                y11 = map.Top + second - (float) (data[firstindex] - min)/yazepx*second;
                x21 = map.Left + (startindex - start)*((float) width/(lx - 1));
                y21 = map.Top + second - (float) (data[startindex] - min)/yazepx*second;
                if (data[firstindex] != -9999.9)
                {
                    g0.DrawLine(pen1, x11, y11, x21, y21);
                }
            }


            var lastindex = 0;

            // Searches forward from just after the last kept sample, past end, to the end of data.
            // lastindex stays 0 if no later kept sample exists.
            for (var i = endindex + 1; i < data.Count; i++)
            {
                if (data[i] != -9999.9)
                {
                    lastindex = i;
                    break;
                }
            }

            // flag == 1 is needed because, when no sample was kept, endindex is 0 and the search
            // above can still find a later sample.
            if (lastindex != 0 && flag == 1)
            {
                // This segment runs from the next kept sample, which lies right of map.Right, back
                // to the last kept sample inside the window.
                x11 = map.Left + (lastindex - start)*((float) width/(lx - 1));
                y11 = map.Top + second - (float) (data[lastindex] - min)/yazepx*second;
                x21 = map.Left + (endindex - start)*((float) width/(lx - 1));
                y21 = map.Top + second - (float) (data[endindex] - min)/yazepx*second;
                g0.DrawLine(pen1, x11, y11, x21, y21);
            }

            // The reference lines follow the same rules as in line mode of the fixed-scale
            // overload: dashed, and drawn only when the value lies strictly inside (min, max).
            if (IsdrawValline)
            {
                pen3.DashStyle = DashStyle.Dash;

                if (val1 > min && val1 < max)
                {
                    var y1 = map.Top + second - (float) (val1 - min)/yazepx*second;

                    g0.DrawLine(pen3, map.Left, y1, map.Left + map.Width, y1);

                    g0.DrawString(val1.ToString(StringTable.Get(11128)), font, brush2, map.Right + 5, y1);
                }

                if (val2 > min && val2 < max)
                {
                    var y1 = map.Top + second - (float) (val2 - min)/yazepx*second;

                    g0.DrawLine(pen3, map.Left, y1, map.Left + map.Width, y1);

                    g0.DrawString(val2.ToString(StringTable.Get(11136)), font, brush2, map.Right + 5, y1);
                }
            }


            g0.DrawString(title, font, brush2, map.Left, map.Top);
        }

        /// <summary>
        /// Same padded auto-scaled plot as the first overload, but the padded min and max are
        /// written to imin and imax. A caller can then draw markers with exactly the same scale,
        /// for example through DrawPOI. On the early return for fewer than two samples, imin and
        /// imax keep their incoming values.
        /// </summary>
        public void DrawIndex(Graphics g0, int start, int end, Rectangle map, List<double> data, DrawType type,
            Pen pen1, Pen pen2, Font font, string title, bool IsdrawLabel, ref double imin, ref double imax)
        {
            end = Math.Min(end, data.Count - 1);

            var lx = end - start + 1;

            if (lx < 2)
            {
                return;
            }

            var max = Tool.FindMax(data, start, end);
            var min = Tool.FindMin(data, start, end);

            var dy = (max - min)/10;

            max += dy;
            min -= dy;

            // These values are written before any drawing, so the caller receives the exact range
            // used for the y mapping below.
            imax = max;
            imin = min;

            var width = map.Width;
            var height = map.Height;

            var yazepx = (float) Math.Max(0.1, max - min);
            var second = map.Height;

            var pen3 = new Pen(Stock.color3);
            var brush2 = new SolidBrush(Stock.color2);

            g0.DrawLine(pen3, map.Left, map.Top, map.Left, map.Bottom);
            pen3.DashStyle = DashStyle.Dash;
            var r = new Rectangle(map.X, map.Y, map.Width + 5, map.Height);
            g0.DrawRectangle(pen3, r);
            if (IsdrawLabel)
            {
                g0.DrawString(max.ToString(StringTable.Get(11144)), font, brush2, map.Right + 5, map.Top);
                g0.DrawString(min.ToString(StringTable.Get(11152)), font, brush2, map.Right + 5,
                    map.Bottom - g0.MeasureString("X", font).Height);
            }


            Brush brush3 = new SolidBrush(pen1.Color);
            Brush brush0 = new SolidBrush(pen2.Color);

            var x01 = (float) Math.Max(1, (float) width/(lx - 1)/3);
            var x02 = x01*2;

            switch (type)
            {
                case DrawType.line:
                {
                    float x1 = map.Left;
                    float y1 = map.Top + second - (float) (data[start] - min)/yazepx*second;

                    for (var i = 1; i < lx; i++)
                    {
                        var x2 = map.Left + i*((float) width/(lx - 1));
                        var y2 = map.Top + second - (float) (data[start + i] - min)/yazepx*second;

                        g0.DrawLine(pen1, x1, y1, x2, y2);

                        x1 = x2;
                        y1 = y2;
                    }
                }
                    break;

                case DrawType.bar:
                {
                    for (var i = 0; i < lx; i++)
                    {
                        var x1 = map.Left + i*((float) width/(lx - 1));
                        var y01 = map.Top + second + (float) min/yazepx*second;

                        if (data[start + i] < 0)
                        {
                            g0.FillRectangle(brush3, x1 - x01, y01, x02,
                                -(float) (data[start + i]/yazepx*second));
                        }
                        else
                        {
                            g0.FillRectangle(brush0, x1 - x01, y01 - (float) (data[start + i]/yazepx*second), x02,
                                (float) (data[start + i]/yazepx*second));
                        }
                    }
                }
                    break;
                    
                case DrawType.singlebar:
                {
                    for (var i = 0; i < lx; i++)
                    {
                        var x1 = map.Left + i*((float) width/(lx - 1));
                        var y1 = map.Top + second - (float) ((data[start + i] - min)/yazepx*second);

                        var height1 = (float) ((data[start + i] - min)/yazepx*second);
                        g0.FillRectangle(brush3, x1 - x01, map.Top + second - height1, x02, height1);
                    }
                }
                    break;

                case DrawType.dot:
                {
                }
                    break;
            }

            g0.DrawString(title, font, brush2, map.Left, map.Top);
        }

        /// <summary>
        /// Marks the dataPOI entries that fall in the window, scaled by the window's own unpadded
        /// max and min. This is the same scale the single-pen DrawIndex overload uses. A positive
        /// entry puts the b image above its sample with a text label above that. Any other entry
        /// puts the s image below the sample with a label underneath.
        /// </summary>
        public void DrawPOI2(Graphics g0, Font font, int start, int end, Rectangle map, List<double> data)
        {
            end = Math.Min(end, data.Count - 1);

            var lx = end - start + 1;

            if (lx < 2)
            {
                return;
            }

            var max = Tool.FindMax(data, start, end);
            var min = Tool.FindMin(data, start, end);
            var dy = (max - min)/10;

            var width = map.Width;
            var height = map.Height;

            var yazepx = (float) Math.Max(0.1, max - min);
            var second = map.Height;

            var brush2 = new SolidBrush(Stock.color2);

            if (dataPOI.Count > 0)
            {
                for (var k = 0; k < dataPOI.Count; k++)
                {
                    // Math.Abs turns the signed entry back into a data index; the sign only
                    // chooses which marker is drawn. An entry of 0 takes the else branch.
                    var index = Math.Abs(dataPOI[k]);

                    // Entries outside [start, end] are ignored, so no marker is drawn beyond the
                    // left or right edge.
                    if (index >= start && index <= end)
                    {
                        // x uses the same step as the plots, so the marker sits exactly on its
                        // sample's horizontal position.
                        var x1 = map.Left + (index - start)*((float) width/(lx - 1));

                        if (dataPOI[k] > 0)
                        {
                            var y1 = map.Top + second - (float) (data[index] - min)/yazepx*second;

                            // The -5 and -13 offsets put the image just above the point, and the
                            // label goes a further 15 px higher. The image is drawn at its own
                            // pixel size.
                            g0.DrawImageUnscaled(Resources.b, (int) x1 - 5, (int) y1 - 13);
                            g0.DrawString(StringTable.Get(11166), font, brush2, (int) x1 - 10, (int) y1 - 28);
                        }
                        else
                        {
                            var y1 = map.Top + second - (float) (data[index] - min)/yazepx*second;
                            // Mirrors the branch above: the image starts 5 px below the point, and
                            // its label starts 18 px below it.
                            g0.DrawImageUnscaled(Resources.s, (int) x1 - 5, (int) y1 + 5);
                            g0.DrawString(StringTable.Get(11176), font, brush2, (int) x1 - 10, (int) y1 + 18);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks dataPOI entries like DrawPOI2, but without text labels and with the caller's min
        /// and max. The markers therefore match a plot drawn with that same range, such as the imin
        /// and imax returned by the ref overload.
        /// </summary>
        public void DrawPOI(Graphics g0, Font font, int start, int end, Rectangle map, List<double> data, double min,
            double max)
        {
            end = Math.Min(end, data.Count - 1);

            var lx = end - start + 1;

            if (lx < 2)
            {
                return;
            }

            var width = map.Width;
            var height = map.Height;

            var yazepx = (float) Math.Max(0.1, max - min);
            var second = map.Height;

            var brush2 = new SolidBrush(Stock.color2);

            if (dataPOI.Count > 0)
            {
                for (var k = 0; k < dataPOI.Count; k++)
                {
                    var index = Math.Abs(dataPOI[k]);

                    if (index >= start && index <= end)
                    {
                        var x1 = map.Left + (index - start)*((float) width/(lx - 1));

                        if (dataPOI[k] > 0)
                        {
                            var y1 = map.Top + second - (float) (data[index] - min)/yazepx*second;

                            g0.DrawImageUnscaled(Resources.b, (int) x1 - 5, (int) y1 - 13);
                        }
                        else
                        {
                            var y1 = map.Top + second - (float) (data[index] - min)/yazepx*second;
                            g0.DrawImageUnscaled(Resources.s, (int) x1 - 5, (int) y1 + 5);
                        }
                    }
                }
            }
        }
    }
}
