/*
 * Keeps a fixed ring buffer of 4096 UInt32 samples for one plotted series, together with pens and
 * filter settings that the drawing control reads. Each sample is stored with the Visible flag in
 * effect when it was added. AddValue writes at _historyPos and then advances it with wraparound,
 * overwriting the oldest sample. GetValue and GetMinMax read backwards from the newest sample.
 */
using System;
using System.Drawing;

namespace vResourceViewer.Classes
{
    public class Graph
    {
        public Graph()
        {
        }
        #region Arrays
        const Int32 HISTORY_LENGTH = 4096;
        Int32 _historyPos;
        UInt32[] _history = new UInt32[HISTORY_LENGTH];
        bool[] _historyVis = new bool[HISTORY_LENGTH];
        Pen _linePen = Pens.Red;
        Pen _accumLinePen = Pens.Red;
        #endregion

        #region public members
        public void AddValue(UInt32 iValue)
        {
            _history[_historyPos] = iValue;
            _historyVis[_historyPos] = Visible;
            _historyPos = (_historyPos + 1) % HISTORY_LENGTH;
        }

        public UInt32 GetValue(Int32 iBackInHistory, ref bool bVisible)
        {
            // Steps back from the last written slot: with _historyPos at 2, a request 5 back gives
            // -4, which wraps to 4092, and a request of 0 returns the newest sample.
            Int32 iPos = _historyPos - iBackInHistory - 1;
            while (iPos < 0)
                iPos += HISTORY_LENGTH;
            bVisible = _historyVis[iPos];
            return _history[iPos];
        }

        public void GetMinMax(Int32 iBackInHistory, ref UInt32 iMin, ref UInt32 iMax)
        {
            // iMin and iMax are only widened, never reset, so the caller must seed them; samples
            // recorded while hidden are skipped.
            bool bVisible = true;
            for (Int32 i = 0; i < iBackInHistory;++i)
            {
                UInt32 iVal = GetValue(i, ref bVisible);
                if (bVisible)
                {
                    if (iVal < iMin)
                        iMin = iVal;
                    if (iVal > iMax)
                        iMax = iVal;
                }
            }
        }
        public Pen LinePen
        {
            get { return _linePen; }
            set { _linePen = value; }
        }
        public Pen AccumLinePen
        {
            get { return _accumLinePen; }
            set { _accumLinePen = value; }
        }
        #endregion
        
        #region public data
        public bool Visible = true;
        public UInt32 ViewMask = 0xFFFFFFFF;
        public bool RelevantForRange = true;
        #endregion
    }
}
