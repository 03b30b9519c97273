/*
 * Shows one list row per reporting thread plus a summary row, adds per-task count columns on
 * demand, and draws each thread's workload as a line in a graph below the list. A refresh runs
 * BeginUpdate, then UpdateThreadInfo once per thread, then EndUpdate. BeginUpdate marks every row
 * unhandled and starts a new summary, and UpdateThreadInfo finds or creates a row by CPU id and
 * adds into the summary. EndUpdate drops rows not seen, fills the summary row and re-sorts when
 * rows changed. UpdateHistory separately appends each row's workload to its graph, and graph
 * colours are stored per row position in application settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using vResourceViewer.Classes;

namespace vResourceViewer.Controls
{
  public partial class ThreadListCtrl : UserControl
  {
    /// <summary>
    /// Task columns created by CreateColumnHeader and looked up by header text; also passed to
    /// _summaryInfo.Add with each thread's info.
    /// </summary>
    ArrayList _additionalTaskColumns = new ArrayList(4);
    /// <summary>
    /// Equals the number of designer columns (Thread, CPU, Workload, Tasks), so the first task
    /// column is index 4; the summary row writes its i-th task count at this index plus i.
    /// </summary>
    public int iFirstTaskNameHeaderIndex;

    /// <summary>
    /// Set whenever a row is added or removed during an update cycle; EndUpdate sorts the list only
    /// when it is set.
    /// </summary>
    bool _bNeedsResort = true;

    /// <summary>
    /// Recreated by every BeginUpdate, so only the infos passed to UpdateThreadInfo in the current
    /// cycle are added into it.
    /// </summary>
    ThreadResourceInfo _summaryInfo;
    /// <summary>
    /// Created once, on the first BeginUpdate, and kept afterwards; it never gets a workloadGraph,
    /// so it has no graph line and no colour menu.
    /// </summary>
    ThreadListItem _summaryItem;

    /// <summary>
    /// Filled from ResourceManager.SolidColorList on the first IconBitmapIndex call, and set as the
    /// list's small image list in BeginUpdate.
    /// </summary>
    public ImageList _threadColorImageList;
    public ThreadListCtrl()
    {
      InitializeComponent();

      // Replaces the designer's value of 32 with 100, the scale UpdateHistory uses when it
      // multiplies each workload by 100.
      this.graphView_workLoad.MaxValue = 100;

      this.listViewThreads.ListViewItemSorter = new ThreadSorter();

      iFirstTaskNameHeaderIndex = this.listViewThreads.Columns.Count;
    }


    /// <summary>
    /// Linear scan comparing each row's iCPUID with info.iStatus; returns the first match, or null,
    /// which makes UpdateThreadInfo create a new row.
    /// </summary>
    private ThreadListItem FindByCPUId(ThreadResourceInfo info)
    {
      foreach (ThreadListItem item in this.listViewThreads.Items)
      {
        if (item.iCPUID == info.iStatus)
        {
          return item;
        }
      }

      return null;
    }

    /// <summary>
    /// Returns the existing header when one has the same text, so a task name maps to a single
    /// column shared by all threads; otherwise appends a 120-wide right-aligned column after every
    /// existing one.
    /// </summary>
    public ColumnHeader CreateColumnHeader(string name)
    {
      foreach (ColumnHeader oldHeader in _additionalTaskColumns)
      {
        if (oldHeader.Text == name)
        {
          return oldHeader;
        }
      }

      ColumnHeader newHeader = new ColumnHeader();
      newHeader.Text = name;
      newHeader.Width = 120;
      newHeader.TextAlign = HorizontalAlignment.Right;

      this._additionalTaskColumns.Add(newHeader);

      this.listViewThreads.Columns.Add(newHeader);
      return newHeader;
    }

    /// <summary>
    /// Reuses an image whose pixel at (10,10) has the same ARGB value as color; otherwise draws a
    /// 24x24 icon with a one-pixel black border and color inside, adds it and returns its new
    /// index. (10,10) lies inside the border, so icons made here match their own colour on later
    /// calls.
    /// </summary>
    public int IconBitmapIndex(Color color)
    {
      if (null == _threadColorImageList)
      {
        _threadColorImageList = ResourceManager.SolidColorList;
      }

      for (int i = 0; i < _threadColorImageList.Images.Count; ++i)
      {
        // The indexer hands out a new copy of the image each time, so the copy is disposed. ToArgb
        // compares the colour alone: a named Color never equals a pixel's colour.
        using (Bitmap colorBitmap = (Bitmap)_threadColorImageList.Images[i])
        {
          if (colorBitmap.GetPixel(10, 10).ToArgb() == color.ToArgb())
          {
            return i;
          }
        }
      }

      // if we didn't find one, create a new icon
      Bitmap colorIcon = new Bitmap(24, 24, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
      for (int x = 0; x < 24; ++x)
      {
        for (int y = 0; y < 24; ++y)
        {
          if (0==x || 0==y || 23==x || 23==y)
          {
            colorIcon.SetPixel(x, y, Color.Black);
          }
          else
          {
            colorIcon.SetPixel(x, y, color);
          }
        }
      }

      return _threadColorImageList.Images.Add(colorIcon, Color.Transparent);
    }

    /// <summary>
    /// Opens with the selected row's current pen colour; on OK the row gets a new pen and a
    /// matching icon, and the colour is saved under the row's index in the list.
    /// </summary>
    private void ToolStripMenuItem_PreviewColor_Click(object sender, EventArgs e)
    {
      if (null != this.listViewThreads.SelectedItems && this.listViewThreads.SelectedItems.Count > 0)
      {
        colorDialog = new ColorDialog();
        colorDialog.Color = ((ThreadListItem)this.listViewThreads.SelectedItems[0]).workloadGraph.LinePen.Color;

        if (colorDialog.ShowDialog() == DialogResult.OK)
        {
          Pen newPen = new Pen(colorDialog.Color);
          ((ThreadListItem)this.listViewThreads.SelectedItems[0]).workloadGraph.LinePen = newPen;
          ((ThreadListItem)this.listViewThreads.SelectedItems[0]).ImageIndex = this.IconBitmapIndex(colorDialog.Color);
          
          // Save the color for the next time
          SaveThreadColor(this.listViewThreads.SelectedIndices[0], colorDialog.Color);
        }
      }
    }

    /// <summary>
    /// Shows the colour menu only on a right click with a selected row that has a graph, which
    /// keeps the summary row out of it.
    /// </summary>
    private void listViewThreads_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        if (null != this.listViewThreads.SelectedItems && this.listViewThreads.SelectedItems.Count > 0 && null != ((ThreadListItem)this.listViewThreads.SelectedItems[0]).workloadGraph)
        {
          this.contextMenuStrip_ThreadList.Show(Control.MousePosition);
        }
      }
    }

    /// <summary>
    /// Maps a row position to one of sixteen settings slots; any other index changes no slot, but
    /// the settings are still saved.
    /// </summary>
    private void SaveThreadColor(int ThreadIndex, Color color)
    {
      switch (ThreadIndex)
      {
        case 0: vResourceViewerBase.Properties.Settings.Default.ColorThread_0 = color; break;
        case 1: vResourceViewerBase.Properties.Settings.Default.ColorThread_1 = color; break;
        case 2: vResourceViewerBase.Properties.Settings.Default.ColorThread_2 = color; break;
        case 3: vResourceViewerBase.Properties.Settings.Default.ColorThread_3 = color; break;
        case 4: vResourceViewerBase.Properties.Settings.Default.ColorThread_4 = color; break;
        case 5: vResourceViewerBase.Properties.Settings.Default.ColorThread_5 = color; break;
        case 6: vResourceViewerBase.Properties.Settings.Default.ColorThread_6 = color; break;
        case 7: vResourceViewerBase.Properties.Settings.Default.ColorThread_7 = color; break;
        case 8: vResourceViewerBase.Properties.Settings.Default.ColorThread_8 = color; break;
        case 9: vResourceViewerBase.Properties.Settings.Default.ColorThread_9 = color; break;
        case 10: vResourceViewerBase.Properties.Settings.Default.ColorThread_10 = color; break;
        case 11: vResourceViewerBase.Properties.Settings.Default.ColorThread_11 = color; break;
        case 12: vResourceViewerBase.Properties.Settings.Default.ColorThread_12 = color; break;
        case 13: vResourceViewerBase.Properties.Settings.Default.ColorThread_13 = color; break;
        case 14: vResourceViewerBase.Properties.Settings.Default.ColorThread_14 = color; break;
        case 15: vResourceViewerBase.Properties.Settings.Default.ColorThread_15 = color; break;
      }

      vResourceViewerBase.Properties.Settings.Default.Save();  
    }

    /// <summary>
    /// Reads back what SaveThreadColor stored for positions 0 to 15; any other position falls back
    /// to red.
    /// </summary>
    private Color LoadThreadColor(int ThreadIndex)
    {
      switch (ThreadIndex)
      {
        case 0: return vResourceViewerBase.Properties.Settings.Default.ColorThread_0;
        case 1: return vResourceViewerBase.Properties.Settings.Default.ColorThread_1;
        case 2: return vResourceViewerBase.Properties.Settings.Default.ColorThread_2;
        case 3: return vResourceViewerBase.Properties.Settings.Default.ColorThread_3;
        case 4: return vResourceViewerBase.Properties.Settings.Default.ColorThread_4;
        case 5: return vResourceViewerBase.Properties.Settings.Default.ColorThread_5;
        case 6: return vResourceViewerBase.Properties.Settings.Default.ColorThread_6;
        case 7: return vResourceViewerBase.Properties.Settings.Default.ColorThread_7;
        case 8: return vResourceViewerBase.Properties.Settings.Default.ColorThread_8;
        case 9: return vResourceViewerBase.Properties.Settings.Default.ColorThread_9;
        case 10: return vResourceViewerBase.Properties.Settings.Default.ColorThread_10;
        case 11: return vResourceViewerBase.Properties.Settings.Default.ColorThread_11;
        case 12: return vResourceViewerBase.Properties.Settings.Default.ColorThread_12;
        case 13: return vResourceViewerBase.Properties.Settings.Default.ColorThread_13;
        case 14: return vResourceViewerBase.Properties.Settings.Default.ColorThread_14;
        case 15: return vResourceViewerBase.Properties.Settings.Default.ColorThread_15; 
      }

      return Color.Red;
    }

    /// <summary>
    /// Must be paired with EndUpdate, which ends the list update started here and removes every row
    /// still unhandled; the summary row is marked handled here so it is never removed.
    /// </summary>
    public void BeginUpdate()
    {
      _bNeedsResort = false;

      this.listViewThreads.SmallImageList = _threadColorImageList;

      this.listViewThreads.BeginUpdate();
      foreach (ThreadListItem item in this.listViewThreads.Items)
      {
        item.bHandled = false;
      }

      _summaryInfo = new ThreadResourceInfo(uint.MaxValue);
      if (null == _summaryItem)
      {
        _summaryItem = new ThreadListItem(_summaryInfo);
        this.listViewThreads.Items.Add(_summaryItem);
        _bNeedsResort = true;
      }
      _summaryItem.bHandled = true;
    }

    public void EndUpdate()
    {
      for (int i = 0; i < this.listViewThreads.Items.Count; ++i)
      {
        ThreadListItem item = (ThreadListItem)this.listViewThreads.Items[i];
        if (!item.bHandled)
        {
          _bNeedsResort = true;
          if (null != item.workloadGraph)
          {
            this.graphView_workLoad.RemoveGraph(item.workloadGraph);
          }

          item.Remove();
          // Remove shifts later rows down by one, so the index steps back to examine the row now
          // at i; without it the row after each removed one would be skipped.
          --i;
        }
      }

      _summaryItem.bHandled = true;
      // Filled last, after every UpdateThreadInfo call in this cycle has added into _summaryInfo.
      _summaryItem.Set(_summaryInfo, this);

      if (_bNeedsResort)
      {
        this.listViewThreads.Sort();
      }

      this.listViewThreads.EndUpdate();
    }

    /// <summary>
    /// Valid only between BeginUpdate and EndUpdate: _summaryInfo is created by BeginUpdate, and a
    /// row not updated here before EndUpdate is removed.
    /// </summary>
    public void UpdateThreadInfo(ThreadResourceInfo info)
    {
      ThreadListItem item = FindByCPUId(info);
      if (null == item)
      {
        item = new ThreadListItem(info);
        this.listViewThreads.Items.Add(item);
        _bNeedsResort = true;

        item.workloadGraph = this.graphView_workLoad.AddGraph();
        // The count includes the summary row and the row just added, so the first thread gets slot
        // 0 (2 - 2) and the second gets slot 1.
        Color threadColor = LoadThreadColor(this.listViewThreads.Items.Count - 2);
        item.workloadGraph.LinePen = new Pen(threadColor);
        item.ImageIndex = IconBitmapIndex(threadColor);
      }

      item.bHandled = true;
      item.Set(info, this);

      _summaryInfo.Add(info, _additionalTaskColumns);
    }

    /// <summary>
    /// Scales the workload fraction to the graph's 0 to 100 range and truncates it, so 0.426
    /// becomes 42; the summary row has no graph and is skipped.
    /// </summary>
    public void UpdateHistory()
    {
      foreach (ThreadListItem item in this.listViewThreads.Items)
      {
        if (null != item.workloadGraph)
        {
          item.workloadGraph.AddValue((uint)(item.fWorkload * 100f));
        }
      }

      this.graphView_workLoad.Refresh();
    }

    /// <summary>
    /// The three sub-items are added in the designer's column order CPU, Workload, Tasks, so
    /// sub-item indexes 1 to 3 line up with those columns and task columns start at 4.
    /// </summary>
    public class ThreadListItem : ListViewItem
    {
      ListViewItem.ListViewSubItem subItemCPU;
      ListViewItem.ListViewSubItem subItemTasks;
      ListViewItem.ListViewSubItem subItemWorkload;

      public Graph workloadGraph;
      public uint iCPUID;
      public float fWorkload;
      /// <summary>
      /// Starts true so a new row counts as seen in the cycle that creates it; BeginUpdate clears
      /// it on every row.
      /// </summary>
      public bool bHandled = true;

      public ThreadListItem(ThreadResourceInfo info)
      {
        this.ImageIndex = 0;
        this.iCPUID = info.iStatus;

        subItemCPU = SubItems.Add("");
        subItemWorkload = SubItems.Add("");
        subItemTasks = SubItems.Add("");
      }

      public void Set(ThreadResourceInfo info, ThreadListCtrl list)
      {
        Text = info.Name;

        // The low 16 bits give the CPU index shown in the CPU column, with 0xFFFF shown as AUTO;
        // ThreadSorter orders by the high 16 bits. For 0x00020003 the column shows 3 and the sort
        // key is 2.
        uint iCPUIndex = (iCPUID & 0x0000FFFF);
        this.fWorkload = info.WorkLoad;

        // use CPUID == UINT.MaxValue to mark the summary item
        if (iCPUID == UInt32.MaxValue)
        {
          this.subItemCPU.Text = "-";
          this.subItemTasks.Text = info.ExecutedTaskCount.ToString("N0");
          this.subItemWorkload.Text = "-";

          // The summary row puts the i-th indexed count in the i-th task column, adding sub-items
          // while the row is still shorter than that column.
          int taskNameCount = (null == info.taskIndexedCounts) ? 0 : info.taskIndexedCounts.Length;
          for (int i = 0; i < taskNameCount; ++i)
          {
            string text = info.taskIndexedCounts[i].ToString("N0");

            int subItemIndex = i + list.iFirstTaskNameHeaderIndex;
            if (this.SubItems.Count <= subItemIndex)
            {
              this.SubItems.Add(text);
            }
            else
            {
              this.SubItems[subItemIndex].Text = text;
            }
          }

          return;
        }

        // P0 shows the fraction as a whole percent in the current culture's format, so 0.42
        // appears as 42 percent.
        this.subItemCPU.Text = (iCPUIndex == 0xFFFF) ? "AUTO" : iCPUIndex.ToString("N0");
        this.subItemTasks.Text = info.ExecutedTaskCount.ToString("N0");
        this.subItemWorkload.Text = this.fWorkload.ToString("P0");

        int displayTaskCount = (null == info.taskNames) ? 0 : info.taskNames.Length;
        for (int i = 0; i < displayTaskCount; ++i)
        {
          // Gets the column for this task name, then pads the row with "0" cells up to that
          // column's index so the cell exists; padded cells for tasks this thread did not report
          // read 0.
          ColumnHeader header = list.CreateColumnHeader(info.taskNames[i]);

          while (this.SubItems.Count <= header.Index)
          {
            this.SubItems.Add("0");
          }

          // taskExecutedCounts is read in step with taskNames, index for index.
          this.SubItems[header.Index].Text = info.taskExecutedCounts[i].ToString("N0");
        }
      }
    }

    /// <summary>
    /// Orders rows by the high 16 bits of iCPUID, ascending. Both keys lie in 0 to 65535, so the
    /// subtraction cannot overflow. The summary row's key is 65535, which places it after rows with
    /// smaller keys.
    /// </summary>
    public class ThreadSorter : IComparer
    {
      #region IComparer Members
      public int Compare(object x, object y)
      {
        ThreadListItem item1 = (ThreadListItem)x;
        ThreadListItem item2 = (ThreadListItem)y;

        int iCPUIndex1 = (int)(item1.iCPUID >> 16);
        int iCPUIndex2 = (int)(item2.iCPUID >> 16);

        return iCPUIndex1 - iCPUIndex2;
      }
      #endregion
    }
  }
}
