/*
 * Receives engine snapshots, either as WM_COPYDATA messages passed in through ProcessWndProc or as
 * "RESU" replies on a remote target connection, and stores their raw bytes for later parsing. A
 * timer tick parses the stored snapshot: a header with time, protocol version and memory
 * statistics, then named sections. A "Threads" section fills the thread list, and any other name
 * is a resource manager that gets its own tab and overview graphs the first time it appears. The
 * configurable view timer parses, redraws and requests the next snapshot. The 50 ms timer acts
 * only after ScheduleImmediateUpdate has been followed by a fresh snapshot. Log text is appended
 * in color, and toolbar and console input go back to the engine as action strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using vResourceViewer.Classes;
using vResourceViewer.Controls;
using vResourceViewerBase80.Classes;
using RCHostManaged;
using Message = RCHostManaged.Message;

namespace vResourceViewerBase80.Controls
{
  public class MasterPanel : UserControl
  {
    /// <summary>
    /// Null until Connect is called. While it is set and connected, the view timer polls this
    /// connection instead of sending an action string to the local engine.
    /// </summary>
    private TargetConnection _TargetConnection = null;

    //! option to immediately update after the rendering is complete
    static bool bWantsImmediateUpdate = false;
    /// <summary>
    /// Two-stage request. ScheduleImmediateUpdate sets this flag, ProcessWndProc turns it into
    /// bWantsImmediateUpdate once the next snapshot is stored, and fastTimerUpdate_Tick consumes
    /// that. Both flags are static, so every panel shares them.
    /// </summary>
    static bool bImmediateUpdateScheduled = false;

    //Data received from remote
    byte[] informationString;
    /// <summary>
    /// Set for the duration of ParseInformationString, which can pump messages while its message
    /// box is open. ProcessWndProc drops a snapshot that arrives then, so it cannot replace the
    /// buffer being read.
    /// </summary>
    private bool bBusyUpdating;
    /// <summary>
    /// Mirrors the pause button. While it is set, incoming WM_COPYDATA snapshots are discarded and
    /// the views are not refreshed.
    /// </summary>
    private bool _bPaused;

    //Globally accumulated timer (if client still sends information)
    static MemoryInfo g_MemoryInfoLastTime = new MemoryInfo();
    /// <summary>
    /// Holds the newest memory block, and g_MemoryInfoLastTime holds the one before it. memoryView1
    /// gets both so it can compare consecutive snapshots.
    /// </summary>
    static MemoryInfo g_MemoryInfo = new MemoryInfo();

    public MasterPanel()
    {
      InitializeComponent();

      // A fixed culture keeps number formatting on this thread independent of the user's regional
      // settings.
      Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");

      ResourceInfo.OnSelectedResourceChanged += new EventHandler(ResourceInfo_OnSelectedResourceChanged);

      // Goes through the static property, which clears ResourceInfo.CurrentResource for the whole
      // application.
      CurrentResource = null;

      //setup debugflags
      FillDebugFlagsList();

      //setup the tab colors
      ResourceManager.SolidColorList = tabControl.ImageList;

      //the default time is 2 sec
      SetSpeedIndex(2);
    }

    /// <summary>
    /// Process the windows message box event.
    /// Not just its content, but what kind of messages occurred can affect the way the frames are rendered.
    /// </summary>
    /// <param name="m">The m.</param>
    public void ProcessWndProc(ref System.Windows.Forms.Message m)
    {
      // Only WM_COPYDATA is handled here; every other message is left unchanged.
      switch (m.Msg)
      {
        case (int)RCMessageID.WM_COPYDATA:
          // lParam points to the COPYDATASTRUCT, and its iBlockType tells log text apart from a
          // resource snapshot.
          COPYDATASTRUCT entry = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
          switch (entry.iBlockType.ToInt32())
          {
            case (int)RCMessageID.LOG_CONTENT:
              // Remembers the sending window so ActionConsole can address its replies to it.
              ActionConsole.SenderHWND = m.WParam;
              ShowLogEntry(entry);
              break;
            case (int)RCMessageID.RESOURCEVIEWER_INFORMATION:
              ActionConsole.SenderHWND = m.WParam;
              // While a parse is running, the new snapshot is ignored entirely.
              if (!this.bBusyUpdating)
              {
                // A paused viewer drops the new data but keeps any snapshot that is already
                // buffered.
                if (_bPaused)
                  return;

                //Parse last data
                if (informationString != null)
                  ParseInformationString();

                //Copy new data
                if (entry.iDataSize > 0)
                {
                  informationString = new byte[entry.iDataSize];
                  // The bytes are copied because WM_COPYDATA data is only valid while the message
                  // is being processed.
                  Marshal.Copy(entry.iDataPtr, informationString, 0, entry.iDataSize);
                }else
                  informationString = null;

                // The scheduled request becomes a wanted update only now, so the fast timer parses
                // this reply rather than older data.
                if (bImmediateUpdateScheduled)
                {
                  bImmediateUpdateScheduled = false;
                  bWantsImmediateUpdate = true;
                }
              }
              break;
          }
          break;
      }
    }

    /// <summary>
    /// Adds a new resource manager
    /// </summary>
    /// <param name="manager">The manager.</param>
    private void AddResourceManager(ResourceManager manager)
    {
      // Registers the manager in the static list before building its tab page.
      ResourceManager.Manager.Add(manager);

      TabPage page = new TabPage(manager.Name);
      page.Tag = manager;
      page.SuspendLayout();

      //Add the equivalent tab control
      ResourceManagerTabPage controlPage = new ResourceManagerTabPage();
      controlPage.Dock = DockStyle.Fill;
      page.Controls.Add(controlPage);
      page.ResumeLayout(true);
      tabControl.TabPages.Add(page);

      // Links page and manager both ways. UpdateAllManager and RemoveAllResourceManagers reach the
      // page through manager.Control.
      controlPage.Manager = manager;
      manager.Control = controlPage;     

      //Add to overview graph too
      graphView_OverviewSys.AddGraph(controlPage.ResourceSysMemoryGraph);
      // These graphs stay on the overview until RemoveAllResourceManagers takes them off.
      graphView_OverviewGPU.AddGraph(controlPage.ResourceGPUMemoryGraph);

      // The index refers to the tab ImageList, which the constructor also shares as
      // ResourceManager.SolidColorList.
      page.ImageIndex = manager.ImageIndex;
    }

    /// <summary>
    /// Removes all resource managers
    /// </summary>
    private void RemoveAllResourceManagers()
    {
      // Pages are collected first, because removing from TabPages while enumerating it would break
      // the enumeration.
      List<TabPage> pagesToRemove = new List<TabPage>();

      foreach (TabPage page in tabControl.TabPages)
      {
        // Only manager pages carry a ResourceManager Tag. The Log, Threads and Overview pages have
        // no Tag and stay.
        if (page.Tag != null && page.Tag is ResourceManager)
          pagesToRemove.Add(page);
      }
      foreach (TabPage page in pagesToRemove)
      {
        tabControl.TabPages.Remove(page);
        // AddResourceManager put the manager's graphs on the overview; they go with its tab.
        graphView_OverviewSys.RemoveGraph(((ResourceManager)page.Tag).Control.ResourceSysMemoryGraph);
        graphView_OverviewGPU.RemoveGraph(((ResourceManager)page.Tag).Control.ResourceGPUMemoryGraph);
      }
      // Emptying the list makes GetByName return null for every name, so the next snapshot creates
      // managers and tabs again.
      ResourceManager.Manager.Clear();
    }

    /// <summary>
    /// Parses the information string.
    /// </summary>
    private void
    ParseInformationString()
    {
      // Returns when nothing is buffered or when a too-new protocol version was read earlier.
      // PROTOCOL_VERSION is static, so parsing stays off while that value is kept.
      if (informationString == null || ResourceManager.PROTOCOL_VERSION > ResourceManager.PROTOCOL_VERSION_CURRENT)
      {
        return;
      }

      // Cleared again on both exits below.
      bBusyUpdating = true;

      try
      {
        //Create new info classes
        ResourceInfo info = ResourceInfo.CreateInfoInstance();
        ThreadResourceInfo threadInfo = new ThreadResourceInfo();

        // Layout: float time, int32 protocol version, int32 revision, a memory block from version
        // 1 on, then sections until the end of the stream.
        MemoryStream inputStream = new MemoryStream(informationString);
        BinaryReader inputBuffer = new BinaryReader(inputStream);

        //Check protocol version
        ResourceManager.GlobalTime = inputBuffer.ReadSingle();
        ResourceManager.PROTOCOL_VERSION = inputBuffer.ReadInt32();
        // Shows the error once. Later snapshots stop at the guard at the top of this method.
        if (ResourceManager.PROTOCOL_VERSION > ResourceManager.PROTOCOL_VERSION_CURRENT)
        {
          MessageBox.Show(this, "Cannot show resource information of this engine version.\n\nPlease use recent version of this tool.",
            "vResourceViewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
          informationString = null;
          bBusyUpdating = false;
          return;
        }        
        
        
        //Skip svn revision
        inputBuffer.ReadInt32();

        //Read memory information
        if (ResourceManager.PROTOCOL_VERSION >= 1)
        {
          // The previous values are saved before they are overwritten, so the memory view can show
          // the change.
          g_MemoryInfoLastTime.CopyFrom(g_MemoryInfo);
          g_MemoryInfo.ReadFromStream(inputBuffer);
        }

        // Each section starts with a name string. A truncated section throws out of the loop into
        // the catch below.
        while (inputStream.Position < inputStream.Length)
        {
          string sName = ResourceInfo.HelperReadString(inputBuffer);

          //Threads information
          if (sName == "Threads")
          {

            //ignore four flags and counters
            inputBuffer.ReadInt32();
            inputBuffer.ReadInt32();
            inputBuffer.ReadInt32();
            inputBuffer.ReadInt32();

            // Payload is a byte count. For example, at position 100 with a payload of 120, records
            // are read until the position reaches 220; the check runs only between records.
            uint iPayload = inputBuffer.ReadUInt32();
            long endPosition = inputStream.Position + iPayload;

            // Batches the list changes until EndUpdate.
            threadListCtrl1.BeginUpdate();
            // EndUpdate also runs when a truncated record throws, so the list leaves update mode.
            try
            {
              while (inputStream.Position < endPosition)
              {
                // The same ThreadResourceInfo is refilled for every record.
                threadInfo.ReadFromStream(inputBuffer, true);
                threadListCtrl1.UpdateThreadInfo(threadInfo);
              }
            }
            finally
            {
              threadListCtrl1.EndUpdate();
            }
          }
          else
          {
            //Resource manager
            bool bNewCreated = false;

            // Lookup is by name, so repeated snapshots update the same manager; an unknown name
            // creates a new one.
            ResourceManager manager = ResourceManager.GetByName(sName);
            if (manager == null)
            {
              manager = new ResourceManager(sName);
              bNewCreated = true;
            }

            // The color and memory limit are overwritten on every snapshot, including for existing
            // managers.
            manager.ColorRef = inputBuffer.ReadUInt32();
            manager.iMemLimit = inputBuffer.ReadUInt32();

            //ignore two flags and counters
            inputBuffer.ReadInt32();
            inputBuffer.ReadInt32();

            uint iPayload = inputBuffer.ReadUInt32();
            long endPosition = inputStream.Position + iPayload;

            // The tab and graphs are created before the records are applied, so the manager
            // already has its Control while it updates.
            if (bNewCreated)
              AddResourceManager(manager);
            // The finally block guarantees EndUpdate even when a record read throws.
            manager.BeginUpdate();
            try
            {
              while (inputStream.Position < endPosition)
              {
                info.ReadFromStream(inputBuffer, true);
                manager.UpdateResource(info);
              }
            }
            finally
            {
              manager.EndUpdate();
            }
          }
        }

        //Delete unused resource information structure
        ResourceInfo.RemoveInfoInstance(info);

      } catch (Exception)
      {
        // A malformed snapshot is dropped; the next one replaces it.
      }

      // Cleared after success and after an exception alike, so the same bytes are never parsed
      // twice.
      informationString = null;
      bBusyUpdating = false;
    }

    /// <summary>
    /// Updates all loaded resource managers.
    /// </summary>
    private void UpdateAllManager()
    {
      // Each call adds one history step per manager, so the history rate follows whichever timer
      // calls this.
      foreach (ResourceManager manager in ResourceManager.Manager)
        manager.Control.UpdateHistory();

      graphView_OverviewSys.Refresh();
      graphView_OverviewGPU.Refresh();
      overviewListCtrl.Refresh();

      threadListCtrl1.UpdateHistory();      
      // Passes both current and previous memory info, for the comparison between snapshots.
      memoryView1.UpdateStatistics(g_MemoryInfo, g_MemoryInfoLastTime);

    }

    private void ParseRemoteMessage(Message Reply)
    {
      // A missing reply, or any type other than "RESU", leaves the buffer unchanged.
      if (Reply == null)
        return;

      if (Reply.Type != "RESU")
        return;

      MessageContentReader MessageReader = new MessageContentReader(Reply);

      byte[] items = null;
      // When the blob cannot be read, the earlier buffer is kept.
      if (!MessageReader.ReadBinaryBlob(ref items))
        return;

      // Stored without the busy or paused checks; the next tick parses it.
      informationString = items;
    }

    /// <summary>
    /// Gets the color of the text, given its message
    /// </summary>
    /// <param name="msg">The MSG.</param>
    /// <returns></returns>
    private Color GetTextColor(String msg)
    {
      // Case-insensitive prefix test: "Warning: x" turns red, while "error x" stays black.
      msg = msg.ToUpper();
      if (msg.StartsWith("WARNING"))
        return Color.Red;
      return Color.Black;
    }

    void ShowLogEntry(COPYDATASTRUCT entry)
    {
      // Reads exactly iDataSize ANSI characters, so the text needs no terminator.
      String txt = Marshal.PtrToStringAnsi(entry.iDataPtr, entry.iDataSize);

      Color c = GetTextColor(txt);
      // The length before appending marks where the new text starts. For example, with 10 existing
      // characters and a 9-character entry, characters 10–18 are colored and the selection is then
      // collapsed.
      int len = richTextBox_Log.Text.Length;
      richTextBox_Log.AppendText(txt);
      richTextBox_Log.SelectionStart = len;
      richTextBox_Log.SelectionLength = txt.Length;
      richTextBox_Log.SelectionColor = c;
      richTextBox_Log.SelectionLength = 0;
    }


    private void button_Clear_Click(object sender, EventArgs e)
    {
      richTextBox_Log.Clear();
    }

    private void button_ToClipboard_Click(object sender, EventArgs e)
    {
      // Passing true keeps the text on the clipboard after the application exits.
      System.Windows.Forms.Clipboard.SetDataObject(richTextBox_Log.Text, true);
    }

    private void timerViewUpdate_Tick(object sender, EventArgs e)
    {
      // Parses, refreshes, then requests, so each tick shows the data requested on the tick
      // before. Parsing runs even while paused; only the redraw is skipped.
      ParseInformationString();

      if (!_bPaused)
        UpdateAllManager();

      if (_TargetConnection != null && _TargetConnection.Connected)
      {
        // Sends a "URES" request; the reply is buffered for the next tick.
        Message Request = new Message(new MessageType("URES"));
        _TargetConnection.Send(Request);
        Message Reply = _TargetConnection.Receive();
        ParseRemoteMessage(Reply);
      }
      else
        ActionConsole.SendActionString("UpdateResourceViewer", false);
    }

    public TargetConnection TargetConnection    { get { return _TargetConnection; } }

    private void fastTimerUpdate_Tick(object sender, EventArgs e)
    {
      // Polled every 50 ms, but does nothing until a scheduled snapshot has arrived.
      if (!bWantsImmediateUpdate)
        return;

      bWantsImmediateUpdate = false;

      ParseInformationString();

      if (!_bPaused)
        UpdateAllManager();
    }

    /// <summary>
    /// Static, so any code can request an update. Only the request is sent here; the fast refresh
    /// follows once the reply reaches ProcessWndProc.
    /// </summary>
    public static void ScheduleImmediateUpdate()
    {
      bImmediateUpdateScheduled = true;
      ActionConsole.SendActionString("UpdateResourceViewer", false);
    }

    /// <summary>
    /// Valid range is 1 to 5, with 2 as the default.
    /// </summary>
    private int _iSpeedIndex = 2;
    private void SetSpeedIndex(int iIndex)
    {
      _iSpeedIndex = iIndex;

      // An index outside 1–5 falls back to 2000 ms. For example, index 4 gives 500 ms, which is
      // two refreshes per second.
      int iInterval = 2000;

      switch (_iSpeedIndex)
      {
        case 1: iInterval = 4000; break;
        case 2: iInterval = 2000; break;
        case 3: iInterval = 1000; break;
        case 4: iInterval = 500; break;
        case 5: iInterval = 200; break;
      }

      timerViewUpdate.Interval = iInterval;
    }

    private void toolStripButton_Pause_Click(object sender, EventArgs e)
    {
      // CheckOnClick flips Checked before Click is raised, so this reads the new state.
      _bPaused = toolStripButton_Pause.Checked;
    }

    private void toolStripSplitButton_Timing_DropDownOpening(object sender, EventArgs e)
    {
      // Checks only the item that matches the current index.
      verySlowToolStripMenuItem.Checked = _iSpeedIndex == 1;
      slowToolStripMenuItem.Checked = _iSpeedIndex == 2;
      mediumToolStripMenuItem.Checked = _iSpeedIndex == 3;
      fastToolStripMenuItem.Checked = _iSpeedIndex == 4;
      veryFastToolStripMenuItem.Checked = _iSpeedIndex == 5;
    }

    private void verySlowToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetSpeedIndex(1);
    }

    private void slowToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetSpeedIndex(2);
    }

    private void mediumToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetSpeedIndex(3);
    }

    private void fastToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetSpeedIndex(4);
    }

    private void veryFastToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetSpeedIndex(5);
    }

    private void toolStripButton_ProfilingPrev_Click(object sender, EventArgs e)
    {
      ActionConsole.SendActionString("Profiling prev", false);
      // Stepping through charts shows profiling, so the toggle is marked checked. Setting it here
      // raises no Click, so no "Profiling on" is sent.
      toolStripButton_ProfilingToggle.Checked = true;
    }

    private void toolStripButton_ProfilingToggle_Click(object sender, EventArgs e)
    {
      // Checked already holds the toggled state.
      if (toolStripButton_ProfilingToggle.Checked)
        ActionConsole.SendActionString("Profiling on", false);
      else
        ActionConsole.SendActionString("Profiling off", false);
    }

    private void toolStripButton_ProfilingNext_Click(object sender, EventArgs e)
    {
      ActionConsole.SendActionString("Profiling next", false);
      toolStripButton_ProfilingToggle.Checked = true;
    }

    /// <summary>
    /// Lets the first focus clear the "&lt;enter console command here&gt;" placeholder, and only
    /// once.
    /// </summary>
    bool bConsoleEnteredFirstTime = true;
    private void textBox_Console_Enter(object sender, EventArgs e)
    {
      if (bConsoleEnteredFirstTime)
      {
        bConsoleEnteredFirstTime = false;
        textBox_Console.Text = "";
      }  
    }

    private void textBox_Console_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        // Return sends the line and empties the box.
        ActionConsole.SendActionString(textBox_Console.Text);
        textBox_Console.Text = "";
        return;
      }

      if (e.KeyCode == Keys.Up)
      {
        // Up and Down walk the history, keeping iHistoryPos between 0 and Count-1. For example,
        // with 3 entries at position 2, Up goes to 1, then 0, then stops.
        if (ActionConsole.iHistoryPos > 0)
        {
          ActionConsole.iHistoryPos--;
          textBox_Console.Text = ActionConsole._actionHistory[ActionConsole.iHistoryPos];     
        }
        return;
      }

      if (e.KeyCode == Keys.Down)
      {
        if (ActionConsole.iHistoryPos < ActionConsole._actionHistory.Count - 1)
        {
          ActionConsole.iHistoryPos++;
          textBox_Console.Text = ActionConsole._actionHistory[ActionConsole.iHistoryPos];
        }
        return;
      }
    }

    private uint g_iDebugFlags = 0;
    /// <summary>
    /// Every assignment, including the 0 at startup, sends "DebugRenderFlags &lt;decimal&gt;" to
    /// the engine. The clear button is enabled only while some bit is set.
    /// </summary>
    private uint DebugFlags
    {
      get { return g_iDebugFlags; }
      set
      {
        g_iDebugFlags = value;
        ActionConsole.SendActionString("DebugRenderFlags " + g_iDebugFlags.ToString(), false);
        toolStripButton_ClearDebugFlags.Enabled = (g_iDebugFlags != 0);
      }
    }

    private void FillDebugFlagsList()
    {
      // Creates one menu item per enum value, with the value kept in Tag; the flags are then
      // reset, which also sends 0.
      Array values = Enum.GetValues(typeof(DebugRenderFlags_e));
      foreach (DebugRenderFlags_e flag in values)
      {
        ToolStripItem item = toolStripDropDownButton_DebugFlags.DropDownItems.Add(flag.ToString());
        item.Tag = flag;
        item.Click += new EventHandler(DebugFlagItem_Click);
      }

      //Reset
      DebugFlags = 0;
    }

    private void toolStripDropDownButton_DebugFlags_DropDownOpening(object sender, EventArgs e)
    {
      //Update checked flag for menus
      foreach (ToolStripMenuItem menu in toolStripDropDownButton_DebugFlags.DropDownItems)
      {
        DebugRenderFlags_e flag = (DebugRenderFlags_e)menu.Tag;
        // Treats each enum value as a bit mask when setting the checkmark.
        menu.Checked = (g_iDebugFlags & (uint)flag) != 0;
      }
    }
    private void DebugFlagItem_Click(object sender, EventArgs e)
    {
      ToolStripItem item = (ToolStripItem)sender;
      DebugRenderFlags_e flag = (DebugRenderFlags_e)item.Tag;
      // XOR toggles one bit. For example, 0b0101 with item 0b0100 gives 0b0001, and the property
      // setter sends the result.
      DebugFlags ^= (uint)flag;
    }

    private void toolStripButton_ClearDebugFlags_Click(object sender, EventArgs e)
    {
      DebugFlags = 0;
    }


    /// <summary>
    /// Gets or sets the current resource.
    /// </summary>
    /// <value>The current resource.</value>
    public static ResourceInfo CurrentResource
    {
      // Static wrapper over the selection shared through ResourceInfo.
      get { return ResourceInfo.CurrentResource; }
      set { ResourceInfo.CurrentResource = value; }
    }

    private void ResourceInfo_OnSelectedResourceChanged(object sender, EventArgs e)
    {
      // With no selection, or an unloaded resource, the button is disabled and unchecked.
      if (CurrentResource == null || !CurrentResource.Loaded)
      {
        toolStripButton_ResourceInfo.Enabled = false;
        toolStripButton_ResourceInfo.Checked = false;
        return;
      }

      //Enable buttons for example to show the detailed resource information
      toolStripButton_ResourceInfo.Enabled = true;
      // Shows the selected resource's own detail state.
      toolStripButton_ResourceInfo.Checked = CurrentResource.ShowDetailedInfo;
    }

    private void toolStripButton_ResourceInfo_Click(object sender, EventArgs e)
    {
      if (CurrentResource != null)
      {
        // CheckOnClick has already toggled the button, so its state is copied directly.
        CurrentResource.ShowDetailedInfo = toolStripButton_ResourceInfo.Checked;
      }
    }

    private void toolStripButton_RemoveResourceInfo_Click(object sender, EventArgs e)
    {
      ResourceManager.GlobalRemoveDetailedInfo();
    }

    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Switching tabs clears the selection.
      CurrentResource = null;
    }

    private void toolStripButtonConnectRemoteTarget_Click(object sender, EventArgs e)
    {
      TargetManagerDialog TargetRequest = new TargetManagerDialog(new TargetManager()); 
      if (TargetRequest.ShowDialog() != DialogResult.OK)
        return;
      Connect(TargetRequest.SelectedTarget);
    }

    public void Connect(Target Target)
    {
      // Only one connection is kept; the old one is closed before it is replaced.
      if (_TargetConnection != null)
      {
        _TargetConnection.Close();
        _TargetConnection = null;
      }
      _TargetConnection = new TargetConnection(Target, "VRES");
      _TargetConnection.ConnectionStateChanged += _TargetConnection_ConnectionStateChanged;
    }

    void _TargetConnection_ConnectionStateChanged()
    {
      // On disconnect all manager tabs are removed; later snapshots rebuild them.
      if ((_TargetConnection != null) && (!_TargetConnection.Connected))
      {
        RemoveAllResourceManagers();
      }
    }

    #region Component Designer generated code

    private IContainer components = null;
    private ToolStrip toolStrip1;
    private ToolStripButton toolStripButton_Pause;
    private ToolStripSplitButton toolStripSplitButton_Timing;
    private ToolStripMenuItem verySlowToolStripMenuItem;
    private ToolStripMenuItem slowToolStripMenuItem;
    private ToolStripMenuItem mediumToolStripMenuItem;
    private ToolStripMenuItem fastToolStripMenuItem;
    private ToolStripMenuItem veryFastToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripLabel toolStripLabel_Profiling;
    private ToolStripButton toolStripButton_ProfilingPrev;
    private ToolStripButton toolStripButton_ProfilingToggle;
    private ToolStripButton toolStripButton_ProfilingNext;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripLabel toolStripLabel_DebugFlags;
    private ToolStripDropDownButton toolStripDropDownButton_DebugFlags;
    private ToolStripButton toolStripButton_ClearDebugFlags;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripLabel toolStripLabel_ResInfo;
    private ToolStripButton toolStripButton_ResourceInfo;
    private ToolStripButton toolStripButton_RemoveResourceInfo;
    private TabPage tabPage_Log;
    private RichTextBox richTextBox_Log;
    private Panel panel2;
    private Label label1;
    private TextBox textBox_Console;
    private Button button_LogClipboard;
    private Button button_LogClear;
    private TabPage tabPage_Threads;
    private SplitContainer splitContainer_ThreadMem;
    private MemoryView memoryView1;
    private Panel panel3;
    private Label label2;
    private ThreadListCtrl threadListCtrl1;
    private Panel panel4;
    private Label label3;
    private Panel panel5;
    private TabPage tabPage_Overview;
    private SplitContainer splitContainer1;
    private OverviewListCtrl overviewListCtrl;
    private SplitContainer splitContainer2;
    private GraphView graphView_OverviewSys;
    private GraphView graphView_OverviewGPU;
    private ImageList imageList_Tabs;
    /// <summary>
    /// Its interval is set by SetSpeedIndex.
    /// </summary>
    private System.Windows.Forms.Timer timerViewUpdate;
    /// <summary>
    /// Runs every 50 ms, as set in InitializeComponent.
    /// </summary>
    private System.Windows.Forms.Timer fastTimerUpdate;
    private ToolStripButton toolStripButtonConnectRemoteTarget;
    public TabControl tabControl;

    protected override void Dispose(bool disposing)
    {
      // Disposes the timers and image list that were registered in components.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Both timers are enabled here, so they tick from the start.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterPanel));
      this.toolStrip1 = new ToolStrip();
      this.toolStripButton_Pause = new ToolStripButton();
      this.toolStripSplitButton_Timing = new ToolStripSplitButton();
      this.verySlowToolStripMenuItem = new ToolStripMenuItem();
      this.slowToolStripMenuItem = new ToolStripMenuItem();
      this.mediumToolStripMenuItem = new ToolStripMenuItem();
      this.fastToolStripMenuItem = new ToolStripMenuItem();
      this.veryFastToolStripMenuItem = new ToolStripMenuItem();
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.toolStripLabel_Profiling = new ToolStripLabel();
      this.toolStripButton_ProfilingPrev = new ToolStripButton();
      this.toolStripButton_ProfilingToggle = new ToolStripButton();
      this.toolStripButton_ProfilingNext = new ToolStripButton();
      this.toolStripSeparator2 = new ToolStripSeparator();
      this.toolStripLabel_DebugFlags = new ToolStripLabel();
      this.toolStripDropDownButton_DebugFlags = new ToolStripDropDownButton();
      this.toolStripButton_ClearDebugFlags = new ToolStripButton();
      this.toolStripSeparator3 = new ToolStripSeparator();
      this.toolStripLabel_ResInfo = new ToolStripLabel();
      this.toolStripButton_ResourceInfo = new ToolStripButton();
      this.toolStripButton_RemoveResourceInfo = new ToolStripButton();
      this.toolStripButtonConnectRemoteTarget = new ToolStripButton();
      this.tabControl = new TabControl();
      this.tabPage_Log = new TabPage();
      this.richTextBox_Log = new RichTextBox();
      this.panel2 = new Panel();
      this.label1 = new Label();
      this.textBox_Console = new TextBox();
      this.button_LogClipboard = new Button();
      this.button_LogClear = new Button();
      this.tabPage_Threads = new TabPage();
      this.splitContainer_ThreadMem = new SplitContainer();
      this.memoryView1 = new MemoryView();
      this.panel3 = new Panel();
      this.label2 = new Label();
      this.threadListCtrl1 = new ThreadListCtrl();
      this.panel4 = new Panel();
      this.label3 = new Label();
      this.panel5 = new Panel();
      this.tabPage_Overview = new TabPage();
      this.splitContainer1 = new SplitContainer();
      this.overviewListCtrl = new OverviewListCtrl();
      this.splitContainer2 = new SplitContainer();
      this.graphView_OverviewSys = new GraphView();
      this.graphView_OverviewGPU = new GraphView();
      this.imageList_Tabs = new ImageList(this.components);
      this.timerViewUpdate = new System.Windows.Forms.Timer(this.components);
      this.fastTimerUpdate = new System.Windows.Forms.Timer(this.components);
      this.toolStrip1.SuspendLayout();
      this.tabControl.SuspendLayout();
      this.tabPage_Log.SuspendLayout();
      this.panel2.SuspendLayout();
      this.tabPage_Threads.SuspendLayout();
      this.splitContainer_ThreadMem.Panel1.SuspendLayout();
      this.splitContainer_ThreadMem.Panel2.SuspendLayout();
      this.splitContainer_ThreadMem.SuspendLayout();
      this.panel3.SuspendLayout();
      this.panel4.SuspendLayout();
      this.tabPage_Overview.SuspendLayout();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.Panel2.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.ImageScalingSize = new Size(24, 24);
      this.toolStrip1.Items.AddRange(new ToolStripItem[] {
        this.toolStripButton_Pause,
        this.toolStripSplitButton_Timing,
        this.toolStripSeparator1,
        this.toolStripLabel_Profiling,
        this.toolStripButton_ProfilingPrev,
        this.toolStripButton_ProfilingToggle,
        this.toolStripButton_ProfilingNext,
        this.toolStripSeparator2,
        this.toolStripLabel_DebugFlags,
        this.toolStripDropDownButton_DebugFlags,
        this.toolStripButton_ClearDebugFlags,
        this.toolStripSeparator3,
        this.toolStripLabel_ResInfo,
        this.toolStripButton_ResourceInfo,
        this.toolStripButton_RemoveResourceInfo,
        this.toolStripButtonConnectRemoteTarget});
      this.toolStrip1.Location = new Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new Size(613, 31);
      this.toolStrip1.TabIndex = 3;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // toolStripButton_Pause
      // 
      this.toolStripButton_Pause.CheckOnClick = true;
      this.toolStripButton_Pause.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButton_Pause.Image = vResourceViewerBase.Properties.Resources.media_pause;
      this.toolStripButton_Pause.ImageTransparentColor = Color.Magenta;
      this.toolStripButton_Pause.Name = "toolStripButton_Pause";
      this.toolStripButton_Pause.Size = new Size(28, 28);
      this.toolStripButton_Pause.ToolTipText = "Pause update of the viewer";
      this.toolStripButton_Pause.Click += new EventHandler(this.toolStripButton_Pause_Click);
      // 
      // toolStripSplitButton_Timing
      // 
      this.toolStripSplitButton_Timing.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripSplitButton_Timing.DropDownItems.AddRange(new ToolStripItem[] {
        this.verySlowToolStripMenuItem,
        this.slowToolStripMenuItem,
        this.mediumToolStripMenuItem,
        this.fastToolStripMenuItem,
        this.veryFastToolStripMenuItem});
      this.toolStripSplitButton_Timing.Image = vResourceViewerBase.Properties.Resources.stopwatch_run;
      this.toolStripSplitButton_Timing.ImageTransparentColor = Color.Magenta;
      this.toolStripSplitButton_Timing.Name = "toolStripSplitButton_Timing";
      this.toolStripSplitButton_Timing.Size = new Size(40, 28);
      this.toolStripSplitButton_Timing.ToolTipText = "Set the update speed of the viewer";
      this.toolStripSplitButton_Timing.DropDownOpening += new EventHandler(this.toolStripSplitButton_Timing_DropDownOpening);
      // 
      // verySlowToolStripMenuItem
      // 
      this.verySlowToolStripMenuItem.Name = "verySlowToolStripMenuItem";
      this.verySlowToolStripMenuItem.Size = new Size(124, 22);
      this.verySlowToolStripMenuItem.Text = "Very slow";
      this.verySlowToolStripMenuItem.Click += new EventHandler(this.verySlowToolStripMenuItem_Click);
      // 
      // slowToolStripMenuItem
      // 
      this.slowToolStripMenuItem.Name = "slowToolStripMenuItem";
      this.slowToolStripMenuItem.Size = new Size(124, 22);
      this.slowToolStripMenuItem.Text = "Slow";
      this.slowToolStripMenuItem.Click += new EventHandler(this.slowToolStripMenuItem_Click);
      // 
      // mediumToolStripMenuItem
      // 
      this.mediumToolStripMenuItem.Name = "mediumToolStripMenuItem";
      this.mediumToolStripMenuItem.Size = new Size(124, 22);
      this.mediumToolStripMenuItem.Text = "Medium";
      this.mediumToolStripMenuItem.Click += new EventHandler(this.mediumToolStripMenuItem_Click);
      // 
      // fastToolStripMenuItem
      // 
      this.fastToolStripMenuItem.Name = "fastToolStripMenuItem";
      this.fastToolStripMenuItem.Size = new Size(124, 22);
      this.fastToolStripMenuItem.Text = "Fast";
      this.fastToolStripMenuItem.Click += new EventHandler(this.fastToolStripMenuItem_Click);
      // 
      // veryFastToolStripMenuItem
      // 
      this.veryFastToolStripMenuItem.Name = "veryFastToolStripMenuItem";
      this.veryFastToolStripMenuItem.Size = new Size(124, 22);
      this.veryFastToolStripMenuItem.Text = "Very fast";
      this.veryFastToolStripMenuItem.Click += new EventHandler(this.veryFastToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new Size(6, 31);
      // 
      // toolStripLabel_Profiling
      // 
      this.toolStripLabel_Profiling.Name = "toolStripLabel_Profiling";
      this.toolStripLabel_Profiling.Size = new Size(55, 28);
      this.toolStripLabel_Profiling.Text = "Profiling:";
      // 
      // toolStripButton_ProfilingPrev
      // 
      this.toolStripButton_ProfilingPrev.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButton_ProfilingPrev.Image = vResourceViewerBase.Properties.Resources.media_step_back;
      this.toolStripButton_ProfilingPrev.ImageTransparentColor = Color.Magenta;
      this.toolStripButton_ProfilingPrev.Name = "toolStripButton_ProfilingPrev";
      this.toolStripButton_ProfilingPrev.Size = new Size(28, 28);
      this.toolStripButton_ProfilingPrev.ToolTipText = "Select previous profiling chart in the engine";
      this.toolStripButton_ProfilingPrev.Click += new EventHandler(this.toolStripButton_ProfilingPrev_Click);
      // 
      // toolStripButton_ProfilingToggle
      // 
      this.toolStripButton_ProfilingToggle.CheckOnClick = true;
      this.toolStripButton_ProfilingToggle.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButton_ProfilingToggle.Image = vResourceViewerBase.Properties.Resources.cpu_time;
      this.toolStripButton_ProfilingToggle.ImageTransparentColor = Color.Magenta;
      this.toolStripButton_ProfilingToggle.Name = "toolStripButton_ProfilingToggle";
      this.toolStripButton_ProfilingToggle.Size = new Size(28, 28);
      this.toolStripButton_ProfilingToggle.ToolTipText = "Toggle profiling chart display in the engine";
      this.toolStripButton_ProfilingToggle.Click += new EventHandler(this.toolStripButton_ProfilingToggle_Click);
      // 
      // toolStripButton_ProfilingNext
      // 
      this.toolStripButton_ProfilingNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButton_ProfilingNext.Image = vResourceViewerBase.Properties.Resources.media_step_forward;
      this.toolStripButton_ProfilingNext.ImageTransparentColor = Color.Magenta;
      this.toolStripButton_ProfilingNext.Name = "toolStripButton_ProfilingNext";
      this.toolStripButton_ProfilingNext.Size = new Size(28, 28);
      this.toolStripButton_ProfilingNext.ToolTipText = "Select next profiling chart in the engine";
      this.toolStripButton_ProfilingNext.Click += new EventHandler(this.toolStripButton_ProfilingNext_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new Size(6, 31);
      // 
      // toolStripLabel_DebugFlags
      // 
      this.toolStripLabel_DebugFlags.Name = "toolStripLabel_DebugFlags";
      this.toolStripLabel_DebugFlags.Size = new Size(75, 28);
      this.toolStripLabel_DebugFlags.Text = "Debug Flags:";
      // 
      // toolStripDropDownButton_DebugFlags
      // 
      this.toolStripDropDownButton_DebugFlags.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripDropDownButton_DebugFlags.Image = vResourceViewerBase.Properties.Resources.view_next;
      this.toolStripDropDownButton_DebugFlags.ImageTransparentColor = Color.Magenta;
      this.toolStripDropDownButton_DebugFlags.Name = "toolStripDropDownButton_DebugFlags";
      this.toolStripDropDownButton_DebugFlags.Size = new Size(37, 28);
      this.toolStripDropDownButton_DebugFlags.Text = "toolStripDropDownButton1";
      this.toolStripDropDownButton_DebugFlags.ToolTipText = "Select debug flags to display in the engine";
      this.toolStripDropDownButton_DebugFlags.DropDownOpening += new EventHandler(this.toolStripDropDownButton_DebugFlags_DropDownOpening);
      // 
      // toolStripButton_ClearDebugFlags
      // 
      this.toolStripButton_ClearDebugFlags.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButton_ClearDebugFlags.Image = vResourceViewerBase.Properties.Resources.view_delete;
      this.toolStripButton_ClearDebugFlags.ImageTransparentColor = Color.Magenta;
      this.toolStripButton_ClearDebugFlags.Name = "toolStripButton_ClearDebugFlags";
      this.toolStripButton_ClearDebugFlags.Size = new Size(28, 28);
      this.toolStripButton_ClearDebugFlags.Text = "toolStripButton1";
      this.toolStripButton_ClearDebugFlags.ToolTipText = "Clear debug flags";
      this.toolStripButton_ClearDebugFlags.Click += new EventHandler(this.toolStripButton_ClearDebugFlags_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new Size(6, 31);
      // 
      // toolStripLabel_ResInfo
      // 
      this.toolStripLabel_ResInfo.Name = "toolStripLabel_ResInfo";
      this.toolStripLabel_ResInfo.Size = new Size(128, 28);
      this.toolStripLabel_ResInfo.Text = "Detailed Resource info:";
      // 
      // toolStripButton_ResourceInfo
      // 
      this.toolStripButton_ResourceInfo.CheckOnClick = true;
      this.toolStripButton_ResourceInfo.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButton_ResourceInfo.Image = vResourceViewerBase.Properties.Resources.component_view;
      this.toolStripButton_ResourceInfo.ImageTransparentColor = Color.Magenta;
      this.toolStripButton_ResourceInfo.Name = "toolStripButton_ResourceInfo";
      this.toolStripButton_ResourceInfo.Size = new Size(28, 28);
      this.toolStripButton_ResourceInfo.Text = "toolStripButton1";
      this.toolStripButton_ResourceInfo.ToolTipText = "Toggle detailed resource dependencies for selected resource";
      this.toolStripButton_ResourceInfo.Click += new EventHandler(this.toolStripButton_ResourceInfo_Click);
      // 
      // toolStripButton_RemoveResourceInfo
      // 
      this.toolStripButton_RemoveResourceInfo.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButton_RemoveResourceInfo.Image = vResourceViewerBase.Properties.Resources.component_delete;
      this.toolStripButton_RemoveResourceInfo.ImageTransparentColor = Color.Magenta;
      this.toolStripButton_RemoveResourceInfo.Name = "toolStripButton_RemoveResourceInfo";
      this.toolStripButton_RemoveResourceInfo.Size = new Size(28, 28);
      this.toolStripButton_RemoveResourceInfo.Text = "toolStripButton1";
      this.toolStripButton_RemoveResourceInfo.ToolTipText = "Remove detailed display for all resources";
      this.toolStripButton_RemoveResourceInfo.Click += new EventHandler(this.toolStripButton_RemoveResourceInfo_Click);
      // 
      // toolStripButtonConnectRemoteTarget
      // 
      this.toolStripButtonConnectRemoteTarget.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.toolStripButtonConnectRemoteTarget.Image = vResourceViewerBase.Properties.Resources.target_manager_big;
      this.toolStripButtonConnectRemoteTarget.ImageTransparentColor = Color.Magenta;
      this.toolStripButtonConnectRemoteTarget.Name = "toolStripButtonConnectRemoteTarget";
      this.toolStripButtonConnectRemoteTarget.Size = new Size(28, 28);
      this.toolStripButtonConnectRemoteTarget.Text = "Connect to remote target";
      this.toolStripButtonConnectRemoteTarget.Click += new EventHandler(this.toolStripButtonConnectRemoteTarget_Click);
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tabPage_Log);
      this.tabControl.Controls.Add(this.tabPage_Threads);
      this.tabControl.Controls.Add(this.tabPage_Overview);
      this.tabControl.Dock = DockStyle.Fill;
      this.tabControl.ImageList = this.imageList_Tabs;
      this.tabControl.ImeMode = ImeMode.On;
      this.tabControl.Location = new Point(0, 31);
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      this.tabControl.Size = new Size(613, 450);
      this.tabControl.TabIndex = 5;
      this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
      // 
      // tabPage_Log
      // 
      this.tabPage_Log.Controls.Add(this.richTextBox_Log);
      this.tabPage_Log.Controls.Add(this.panel2);
      this.tabPage_Log.ImageIndex = 2;
      this.tabPage_Log.Location = new Point(4, 23);
      this.tabPage_Log.Name = "tabPage_Log";
      this.tabPage_Log.Size = new Size(605, 423);
      this.tabPage_Log.TabIndex = 0;
      this.tabPage_Log.Text = "Log";
      this.tabPage_Log.ToolTipText = "Shows the engine's log output";
      this.tabPage_Log.UseVisualStyleBackColor = true;
      // 
      // richTextBox_Log
      // 
      this.richTextBox_Log.DetectUrls = false;
      this.richTextBox_Log.Dock = DockStyle.Fill;
      this.richTextBox_Log.HideSelection = false;
      this.richTextBox_Log.Location = new Point(0, 0);
      this.richTextBox_Log.Name = "richTextBox_Log";
      this.richTextBox_Log.ReadOnly = true;
      this.richTextBox_Log.Size = new Size(605, 319);
      this.richTextBox_Log.TabIndex = 0;
      this.richTextBox_Log.Text = "";
      this.richTextBox_Log.WordWrap = false;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.label1);
      this.panel2.Controls.Add(this.textBox_Console);
      this.panel2.Controls.Add(this.button_LogClipboard);
      this.panel2.Controls.Add(this.button_LogClear);
      this.panel2.Dock = DockStyle.Bottom;
      this.panel2.Location = new Point(0, 319);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size(605, 104);
      this.panel2.TabIndex = 1;
      // 
      // label1
      // 
      this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.label1.Location = new Point(8, 48);
      this.label1.Name = "label1";
      this.label1.Size = new Size(96, 16);
      this.label1.TabIndex = 3;
      this.label1.Text = "Console:";
      // 
      // textBox_Console
      // 
      this.textBox_Console.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.textBox_Console.Location = new Point(24, 72);
      this.textBox_Console.Name = "textBox_Console";
      this.textBox_Console.Size = new Size(504, 20);
      this.textBox_Console.TabIndex = 2;
      this.textBox_Console.Text = "<enter console command here>";
      this.textBox_Console.KeyDown += new KeyEventHandler(this.textBox_Console_KeyDown);
      this.textBox_Console.Enter += new EventHandler(this.textBox_Console_Enter);
      // 
      // button_LogClipboard
      // 
      this.button_LogClipboard.Location = new Point(120, 8);
      this.button_LogClipboard.Name = "button_LogClipboard";
      this.button_LogClipboard.Size = new Size(88, 24);
      this.button_LogClipboard.TabIndex = 1;
      this.button_LogClipboard.Text = "To Clipboard";
      this.button_LogClipboard.Click += new EventHandler(this.button_ToClipboard_Click);
      // 
      // button_LogClear
      // 
      this.button_LogClear.Location = new Point(16, 8);
      this.button_LogClear.Name = "button_LogClear";
      this.button_LogClear.Size = new Size(88, 24);
      this.button_LogClear.TabIndex = 0;
      this.button_LogClear.Text = "Clear";
      this.button_LogClear.Click += new EventHandler(this.button_Clear_Click);
      // 
      // tabPage_Threads
      // 
      this.tabPage_Threads.Controls.Add(this.splitContainer_ThreadMem);
      this.tabPage_Threads.Controls.Add(this.panel5);
      this.tabPage_Threads.ImageIndex = 0;
      this.tabPage_Threads.Location = new Point(4, 23);
      this.tabPage_Threads.Name = "tabPage_Threads";
      this.tabPage_Threads.Size = new Size(605, 423);
      this.tabPage_Threads.TabIndex = 1;
      this.tabPage_Threads.Text = "Memory and Threads";
      this.tabPage_Threads.ToolTipText = "Shows the engine's thread load";
      this.tabPage_Threads.UseVisualStyleBackColor = true;
      // 
      // splitContainer_ThreadMem
      // 
      this.splitContainer_ThreadMem.Dock = DockStyle.Fill;
      this.splitContainer_ThreadMem.Location = new Point(0, 0);
      this.splitContainer_ThreadMem.Name = "splitContainer_ThreadMem";
      this.splitContainer_ThreadMem.Orientation = Orientation.Horizontal;
      this.splitContainer_ThreadMem.Panel1.Controls.Add(this.memoryView1);
      this.splitContainer_ThreadMem.Panel1.Controls.Add(this.panel3);
      this.splitContainer_ThreadMem.Panel2.Controls.Add(this.threadListCtrl1);
      this.splitContainer_ThreadMem.Panel2.Controls.Add(this.panel4);
      this.splitContainer_ThreadMem.Size = new Size(605, 415);
      this.splitContainer_ThreadMem.SplitterDistance = 133;
      this.splitContainer_ThreadMem.TabIndex = 2;
      // 
      // memoryView1
      // 
      this.memoryView1.Dock = DockStyle.Fill;
      this.memoryView1.Location = new Point(0, 40);
      this.memoryView1.Name = "memoryView1";
      this.memoryView1.Size = new Size(605, 93);
      this.memoryView1.TabIndex = 0;
      // 
      // panel3
      // 
      this.panel3.BorderStyle = BorderStyle.Fixed3D;
      this.panel3.Controls.Add(this.label2);
      this.panel3.Dock = DockStyle.Top;
      this.panel3.Location = new Point(0, 0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new Size(605, 40);
      this.panel3.TabIndex = 1;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.label2.Location = new Point(8, 12);
      this.label2.Name = "label2";
      this.label2.Size = new Size(130, 16);
      this.label2.TabIndex = 0;
      this.label2.Text = "Memory Statistics";
      // 
      // threadListCtrl1
      // 
      this.threadListCtrl1.Dock = DockStyle.Fill;
      this.threadListCtrl1.Location = new Point(0, 40);
      this.threadListCtrl1.Name = "threadListCtrl1";
      this.threadListCtrl1.Size = new Size(605, 238);
      this.threadListCtrl1.TabIndex = 0;
      // 
      // panel4
      // 
      this.panel4.BorderStyle = BorderStyle.Fixed3D;
      this.panel4.Controls.Add(this.label3);
      this.panel4.Dock = DockStyle.Top;
      this.panel4.Location = new Point(0, 0);
      this.panel4.Name = "panel4";
      this.panel4.Size = new Size(605, 40);
      this.panel4.TabIndex = 2;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.label3.Location = new Point(8, 12);
      this.label3.Name = "label3";
      this.label3.Size = new Size(66, 16);
      this.label3.TabIndex = 0;
      this.label3.Text = "Threads";
      // 
      // panel5
      // 
      this.panel5.Dock = DockStyle.Bottom;
      this.panel5.Location = new Point(0, 415);
      this.panel5.Name = "panel5";
      this.panel5.Size = new Size(605, 8);
      this.panel5.TabIndex = 1;
      // 
      // tabPage_Overview
      // 
      this.tabPage_Overview.Controls.Add(this.splitContainer1);
      this.tabPage_Overview.ImageIndex = 1;
      this.tabPage_Overview.Location = new Point(4, 23);
      this.tabPage_Overview.Name = "tabPage_Overview";
      this.tabPage_Overview.Size = new Size(605, 423);
      this.tabPage_Overview.TabIndex = 2;
      this.tabPage_Overview.Text = "Resource Overview";
      this.tabPage_Overview.ToolTipText = "Lists a summary of the registered resource managers";
      this.tabPage_Overview.UseVisualStyleBackColor = true;
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = DockStyle.Fill;
      this.splitContainer1.Location = new Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = Orientation.Horizontal;
      this.splitContainer1.Panel1.Controls.Add(this.overviewListCtrl);
      this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
      this.splitContainer1.Size = new Size(605, 423);
      this.splitContainer1.SplitterDistance = 189;
      this.splitContainer1.TabIndex = 3;
      // 
      // overviewListCtrl
      // 
      this.overviewListCtrl.Dock = DockStyle.Fill;
      this.overviewListCtrl.Location = new Point(0, 0);
      this.overviewListCtrl.Name = "overviewListCtrl";
      this.overviewListCtrl.Size = new Size(605, 189);
      this.overviewListCtrl.TabIndex = 1;
      // 
      // splitContainer2
      // 
      this.splitContainer2.Dock = DockStyle.Fill;
      this.splitContainer2.Location = new Point(0, 0);
      this.splitContainer2.Name = "splitContainer2";
      this.splitContainer2.Orientation = Orientation.Horizontal;
      this.splitContainer2.Panel1.Controls.Add(this.graphView_OverviewSys);
      this.splitContainer2.Panel2.Controls.Add(this.graphView_OverviewGPU);
      this.splitContainer2.Size = new Size(605, 230);
      this.splitContainer2.SplitterDistance = 113;
      this.splitContainer2.TabIndex = 3;
      // 
      // graphView_OverviewSys
      // 
      this.graphView_OverviewSys.AutoScale = true;
      this.graphView_OverviewSys.Dock = DockStyle.Fill;
      this.graphView_OverviewSys.GraphDisplayType = GraphView.DisplayType.Accumulated;
      this.graphView_OverviewSys.GraphLabel = "System memory";
      this.graphView_OverviewSys.GridSubDiv = 4;
      this.graphView_OverviewSys.GridUnitType = GraphView.UnitType.Memory;
      this.graphView_OverviewSys.Location = new Point(0, 0);
      this.graphView_OverviewSys.MaxValue = ((uint)(32u));
      this.graphView_OverviewSys.Name = "graphView_OverviewSys";
      this.graphView_OverviewSys.Size = new Size(605, 113);
      this.graphView_OverviewSys.TabIndex = 0;
      this.graphView_OverviewSys.ViewMask = uint.MaxValue;
      // 
      // graphView_OverviewGPU
      // 
      this.graphView_OverviewGPU.AutoScale = true;
      this.graphView_OverviewGPU.Dock = DockStyle.Fill;
      this.graphView_OverviewGPU.GraphDisplayType = GraphView.DisplayType.Accumulated;
      this.graphView_OverviewGPU.GraphLabel = "GPU memory";
      this.graphView_OverviewGPU.GridSubDiv = 4;
      this.graphView_OverviewGPU.GridUnitType = GraphView.UnitType.Memory;
      this.graphView_OverviewGPU.Location = new Point(0, 0);
      this.graphView_OverviewGPU.MaxValue = ((uint)(32u));
      this.graphView_OverviewGPU.Name = "graphView_OverviewGPU";
      this.graphView_OverviewGPU.Size = new Size(605, 113);
      this.graphView_OverviewGPU.TabIndex = 2;
      this.graphView_OverviewGPU.ViewMask = uint.MaxValue;
      // 
      // imageList_Tabs
      // 
      this.imageList_Tabs.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList_Tabs.ImageStream")));
      this.imageList_Tabs.TransparentColor = Color.Transparent;
      this.imageList_Tabs.Images.SetKeyName(0, "");
      this.imageList_Tabs.Images.SetKeyName(1, "");
      this.imageList_Tabs.Images.SetKeyName(2, "");
      // 
      // timerViewUpdate
      // 
      this.timerViewUpdate.Enabled = true;
      this.timerViewUpdate.Tick += new EventHandler(this.timerViewUpdate_Tick);
      // 
      // fastTimerUpdate
      // 
      this.fastTimerUpdate.Enabled = true;
      this.fastTimerUpdate.Interval = 50;
      this.fastTimerUpdate.Tick += new EventHandler(this.fastTimerUpdate_Tick);
      // 
      // MasterPanel
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.tabControl);
      this.Controls.Add(this.toolStrip1);
      this.Name = "MasterPanel";
      this.Size = new Size(613, 481);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.tabControl.ResumeLayout(false);
      this.tabPage_Log.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.tabPage_Threads.ResumeLayout(false);
      this.splitContainer_ThreadMem.Panel1.ResumeLayout(false);
      this.splitContainer_ThreadMem.Panel2.ResumeLayout(false);
      this.splitContainer_ThreadMem.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      this.tabPage_Overview.ResumeLayout(false);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.Panel2.ResumeLayout(false);
      this.splitContainer2.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

  }

}
