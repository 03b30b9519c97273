/*
 * Draws a set of Graph sample histories in a double-buffered picture box, with the newest sample
 * at the right edge, either as separate polylines or as stacked per-column bars. Callers register
 * Graph objects and set scale, grid, unit and label properties; most setters repaint only when the
 * value actually changes. Each paint optionally rescales _maxValue from the visible samples, then
 * draws dotted grid lines with formatted values, then the data, and finally the label.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using vResourceViewer.Classes;

namespace vResourceViewer.Controls
{
    public partial class GraphView : UserControl
    {
        #region private members
        /// <summary>
        /// List order is draw order: in Line mode later graphs are painted over earlier ones, and
        /// in Accumulated mode earlier graphs form the bottom of each stack.
        /// </summary>
        ArrayList Graphs = new ArrayList(4);
        /// <summary>
        /// Top of the vertical scale. Auto-scaling only halves or doubles it, so starting from 32
        /// it moves through 32, 64, 128 and so on.
        /// </summary>
        UInt32 _maxValue = 32;
        DisplayType _displayType;
        bool _bAutoScale = true;
        Int32 _iGridSubDiv = 4;
        UnitType _unitType = UnitType.Memory;
        UInt32 _viewMask = 0xFFFFFFFF;
        String _graphLabel;
        static Font fontGraphLabel;
        #endregion

        #region public members

        /// <summary>
        /// Creates a graph with default settings (visible, all view bits set, red pens), appends it
        /// and returns it so the caller can set pens and feed values.
        /// </summary>
        public Graph AddGraph()
        {
            Graph g = new Graph();
            AddGraph(g);
            return g;
        }
        public void AddGraph(Graph g)
        {
            Graphs.Add(g);
            Invalidate();
        }
        public void RemoveGraph(Graph g)
        {
            Graphs.Remove(g);
        }
        /// <summary>
        /// With AutoScale on, a value set here is only a starting point, since the next paint may
        /// halve or double it to fit the visible samples.
        /// </summary>
        public UInt32 MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (_maxValue == value)
                    return;
                _maxValue = value;
                Invalidate();
            }
        }
        public bool AutoScale
        {
            get { return _bAutoScale; }
            set { _bAutoScale = value; }
        }

        /// <summary>
        /// Rescales _maxValue by powers of two. For example, starting at 32 with a peak of 100, it
        /// doubles to 64 and then 128. Halving stops once _maxValue is 32 or less, and doubling
        /// tops out at UInt32.MaxValue, since one more step would wrap to 0. The field is written
        /// directly because this runs inside Paint, and the MaxValue setter would call Invalidate
        /// again.
        /// </summary>
        void CheckForRangeUpdate()
        {
            UInt32 iMin= UInt32.MaxValue, iMax=0;
            Int32 iNumValues = pictureBox_Graph.ClientRectangle.Width+10; // 10 more to get graph to wrap around
            foreach (Graph g in Graphs)
            {
                // Only graphs that are visible, share a bit with the view mask and are marked
                // RelevantForRange shape the scale; iMin and iMax start at opposite extremes so
                // the first sample sets both.
                if (g.Visible && (g.ViewMask & _viewMask) > 0 && g.RelevantForRange)
                    g.GetMinMax(iNumValues, ref iMin, ref iMax);
            }
            // A history whose visible samples are all zero also ends here, which leaves the
            // current scale unchanged.
            if (iMax == 0) // no graphs, or all hidden!
                return;
            while (iMax < _maxValue / 2 && _maxValue > 32)
                _maxValue /= 2;
            while (iMax > _maxValue)
                _maxValue = (_maxValue > UInt32.MaxValue / 2) ? UInt32.MaxValue : _maxValue * 2;
        }
        public Int32 GridSubDiv
        {
            get { return _iGridSubDiv; }
            set
            {
                if (_iGridSubDiv == value)
                    return;
                _iGridSubDiv = value;
                Invalidate();
            }
        }

        public UnitType GridUnitType
        {
            get { return _unitType; }
            set
            {
                if (_unitType == value)
                    return;
                _unitType = value;
                Invalidate();
            }
        }


        public DisplayType GraphDisplayType
        {
            get { return _displayType; }
            set
            {
                if (_displayType == value)
                    return;
                _displayType = value;
                Invalidate();
            }
        }
        public UInt32 ViewMask
        {
            get { return _viewMask; }
            set
            {
                if (_viewMask == value)
                    return;
                _viewMask = value;
                Invalidate();
            }
        }
        public String GraphLabel
        {
            get { return _graphLabel; }
            set 
            {
                if (_graphLabel == value)
                    return;
                _graphLabel = value;
                Invalidate();
            }
        }
        #endregion

        #region private

        /// <summary>
        /// Decimal keeps iVal times the height from overflowing 32-bit math. For example, height
        /// 168, _maxValue 128 and iVal 64 give 84, so the point sits 84 pixels above rect.Bottom;
        /// values above _maxValue land above rect.Top.
        /// </summary>
        Int32 ValueToScreen(Rectangle rect, UInt32 iVal)
        {
            Decimal ret = iVal;
            ret *= rect.Height;
            ret /= _maxValue;
            return rect.Bottom - (Int32)ret;
        }
        /// <summary>
        /// The thresholds are strict and the division truncates: 1024 prints "1024B", 1536 prints
        /// "1kB", and exactly 1048576 prints "1024kB".
        /// </summary>
        public static string FormattedMemoryString(UInt32 iVal)
        {
            if (iVal > 1024 * 1024)
                return string.Format("{0}MB", iVal / (1024 * 1024));
            if (iVal > 1024)
                return string.Format("{0}kB", iVal / 1024);
            return string.Format("{0}B", iVal);
        }
        string FormattedValue(UInt32 iVal)
        {
            if (GridUnitType == UnitType.Memory)
                return FormattedMemoryString(iVal);
            if (GridUnitType == UnitType.Percentage)
                return string.Format("{0}%", iVal);
            return iVal.ToString("N0");
        }

        private void PaintLabelText(PaintEventArgs e, PictureBox box)
        {
            if (String.IsNullOrEmpty(_graphLabel))
                return;
            // The size is taken from this control's Font on first use, and the font is static, so
            // it is shared by every instance and later font changes do not reach it.
            if (fontGraphLabel == null)
                fontGraphLabel = new Font(Font.FontFamily, Font.Size * 2);
            SizeF size = e.Graphics.MeasureString(_graphLabel, fontGraphLabel);
            float fx, fy;
            fx = box.ClientRectangle.X + box.ClientRectangle.Width - size.Width -4;
            fy = box.ClientRectangle.Y + box.ClientRectangle.Height - size.Height -2;
            e.Graphics.DrawString(_graphLabel, fontGraphLabel, Brushes.DarkGray, fx, fy);
        }

        #endregion

        // graph drawing
        #region renderer
        private void pictureBox_Graph_Paint(object sender, PaintEventArgs e)
        {
            // Rescaling runs before anything is drawn, so the grid values and the curves use the
            // same _maxValue.
            if (_bAutoScale)
                CheckForRangeUpdate();

            PictureBox box = (PictureBox)sender;

            // grid
            Pen gridPen = new Pen(Color.Gray);
            gridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            Font gridFont = this.Font;
            // Lines start at i = 1, so no line is drawn at zero and the last one is at _maxValue.
            // For example, _maxValue 128 with 4 subdivisions gives lines at 32, 64, 96 and 128.
            for (Int32 i = 1; i <= _iGridSubDiv; i++)
            {
                UInt32 iRelVal = (UInt32)(i * (Decimal)_maxValue / _iGridSubDiv);
                Int32 iScreen = ValueToScreen(box.ClientRectangle, iRelVal);
                // Only the clipped span of each grid line is redrawn, and the value text is drawn
                // at the box's left edge with its top on the line.
                e.Graphics.DrawLine(gridPen, e.ClipRectangle.Left, iScreen, e.ClipRectangle.Right, iScreen);
                e.Graphics.DrawString(FormattedValue(iRelVal), gridFont, Brushes.Gray, box.ClientRectangle.X, iScreen);
            }
            gridPen.Dispose();


            if (GraphDisplayType == DisplayType.Line)
            {
                PaintLabelText(e, box);
                // Draw the graphs.
                foreach (Graph a in Graphs)
                {
                    if (a.Visible && ((a.ViewMask & _viewMask) != 0))
                    {
                        bool bStart = true;
                        Int32 iLastScreenY = 0;
                        Pen p = a.LinePen;
                        bool bIsVisible = true;
                        bool bLastVisible = true;
                        // Column x reads the sample Right - x steps back, so the newest data sits
                        // at the right edge; with Right at 432, column 0 shows the sample 432
                        // steps old.
                        for (Int32 i = e.ClipRectangle.Left; i < e.ClipRectangle.Right; i++)
                        {
                            UInt32 iHistoryVal = a.GetValue(box.ClientRectangle.Right - i, ref bIsVisible);
                            Int32 iScreenY = ValueToScreen(box.ClientRectangle, iHistoryVal);
                            // A segment joins two columns only when both samples were recorded as
                            // visible, so hidden stretches appear as gaps; the first column only
                            // seeds the previous point.
                            if (!bStart && bIsVisible && bLastVisible)
                                e.Graphics.DrawLine(p, i - 1, iLastScreenY, i, iScreenY);

                            bStart = false;
                            bLastVisible = bIsVisible;
                            iLastScreenY = iScreenY;
                        }
                    }
                }
            }
            else // accumulate values
            {
                // In stacked mode, each column sums the visible graphs in list order, and each
                // graph is drawn as a vertical segment from the running total to the running total
                // plus its own value.
                bool bVisible = true;
                for (Int32 i = e.ClipRectangle.Left; i < e.ClipRectangle.Right; i++)
                {
                    UInt32 iStart = 0, iEnd = 0;
                    foreach (Graph a in Graphs)
                    {
                        if (a.Visible && ((a.ViewMask & _viewMask) != 0))
                        {
                            UInt32 iHist = a.GetValue(box.ClientRectangle.Right - i, ref bVisible);
                            if (bVisible && (iHist != 0)) // invisible and zero values are not stacked
                            {
                                iEnd = iStart + iHist;
                                e.Graphics.DrawLine(a.AccumLinePen, i, ValueToScreen(box.ClientRectangle, iStart), i, ValueToScreen(box.ClientRectangle, iEnd));
                                iStart = iEnd;
                            }
                        }
                    }
                }
            }
            
            // Drawn last so the label sits above the grid and the graph data.
            PaintLabelText(e, box);
        }
        #endregion

        #region public types
        /// <summary>
        /// Any value other than Line takes the stacked branch of the paint handler.
        /// </summary>
        public enum DisplayType
        {
            Line = 0,
            Accumulated = 2
        }
        public enum UnitType
        {
            None,Count,Memory,Percentage
        }
        #endregion

    }
}
