/*
 * Each test opens a Viewer around a MasterPanel, finds controls and toolbar items by name, drives
 * them with PerformClick or by calling protected handlers such as OnKeyDown and OnDropDownShow
 * through Viewer.Call, and reads fields by name with Viewer.Get. Snapshots are given as lines of
 * the snapshot text format, and Tick fires a timer by name, so tests step the update cycle without
 * waiting. ActionConsole._actionHistory and ScheduleImmediateUpdate are static, so their state
 * outlives one Viewer.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using vResourceViewer.Classes;
using vResourceViewerBase80.Classes;
using vResourceViewerBase80.Controls;
using Xunit;

namespace vResourceViewer.Tests
{
  /// <summary>MasterPanel's log, console and toolbar.</summary>
  public class PanelTests
  {
    [Fact]
    public void LogAppendsColoursWarningsRedAndClears()
    {
      using (Viewer viewer = new Viewer())
      {
        RichTextBox log = viewer.Control<RichTextBox>("richTextBox_Log");
        viewer.Log("Loading level\n");
        viewer.Log("Warning: texture missing\n");

        Assert.Equal("Loading level\nWarning: texture missing\n", log.Text);
        // Seven characters select the word Warning; its colour shows that line went in red, while
        // the first seven characters, from a plain line, stay black.
        log.Select(log.Text.IndexOf("Warning"), 7);
        Assert.Equal(Color.Red.ToArgb(), log.SelectionColor.ToArgb());
        log.Select(0, 7);
        Assert.Equal(Color.Black.ToArgb(), log.SelectionColor.ToArgb());

        viewer.Control<Button>("button_LogClear").PerformClick();
        Assert.Equal("", log.Text);
      }
    }

    static void Key(TextBox box, Keys key)
    {
      // Calls the protected key handler directly, so no focused window or real key press is
      // needed.
      Viewer.Call(box, "OnKeyDown", new KeyEventArgs(key));
    }

    [Fact]
    public void ConsoleSendsOnReturnAndWalksItsHistory()
    {
      using (Viewer viewer = new Viewer())
      {
        // The history is static, so it is emptied first to keep earlier tests from changing the
        // expected list.
        ActionConsole._actionHistory.Clear();
        TextBox console = viewer.Control<TextBox>("textBox_Console");
        foreach (string command in new[] { "DebugRender on", "", "ShowFPS" })
        {
          console.Text = command;
          Key(console, Keys.Return);
          Assert.Equal("", console.Text);
        }
        // The empty command cleared the box but was not stored.
        Assert.Equal(new[] { "DebugRender on", "ShowFPS" }, ActionConsole._actionHistory.Cast<string>());

        Key(console, Keys.Up);
        Assert.Equal("ShowFPS", console.Text);
        Key(console, Keys.Up);
        Assert.Equal("DebugRender on", console.Text);
        // Up at the oldest entry stays there instead of wrapping.
        Key(console, Keys.Up);
        Assert.Equal("DebugRender on", console.Text);
        Key(console, Keys.Down);
        Assert.Equal("ShowFPS", console.Text);
      }
    }

    [Fact]
    public void PauseDropsSnapshotsAndSpeedItemsSetTheInterval()
    {
      using (Viewer viewer = new Viewer())
      {
        ToolStripButton pause = viewer.Item<ToolStripButton>("toolStripButton_Pause");
        pause.PerformClick();
        viewer.Show("manager Paused 0x0 0");
        // Resuming and ticking still shows no tab, so a snapshot that arrives while paused is
        // dropped rather than held back.
        pause.PerformClick();
        viewer.Tick();
        Assert.Null(viewer.Tab("Paused"));

        viewer.Show("manager Running 0x0 0");
        Assert.NotNull(viewer.Tab("Running"));

        Timer timer = Viewer.Get<Timer>(viewer.Panel, "timerViewUpdate");
        ToolStripSplitButton timing = viewer.Item<ToolStripSplitButton>("toolStripSplitButton_Timing");
        // The five speed items, top to bottom, set these intervals in milliseconds.
        int[] intervals = { 4000, 2000, 1000, 500, 200 };
        for (int i = 0; i < intervals.Length; i++)
        {
          timing.DropDownItems[i].PerformClick();
          Assert.Equal(intervals[i], timer.Interval);
          // Showing the drop-down refreshes the check marks; only the item just clicked is
          // checked.
          Viewer.Call(timing, "OnDropDownShow", EventArgs.Empty);
          Assert.Equal(new[] { i }, Enumerable.Range(0, 5).Where(n => ((ToolStripMenuItem)timing.DropDownItems[n]).Checked));
        }
      }
    }

    [Fact]
    public void DebugFlagItemsToggleTheirBitAndClearResets()
    {
      using (Viewer viewer = new Viewer())
      {
        ToolStripDropDownButton flags = viewer.Item<ToolStripDropDownButton>("toolStripDropDownButton_DebugFlags");
        ToolStripButton clear = viewer.Item<ToolStripButton>("toolStripButton_ClearDebugFlags");
        Assert.Equal(Enum.GetNames(typeof(DebugRenderFlags_e)), flags.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
        Assert.False(clear.Enabled);

        ToolStripItem portals = flags.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "Portals");
        ToolStripItem frameRate = flags.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "FrameRate");
        portals.PerformClick();
        frameRate.PerformClick();
        // Clicking Portals twice clears its bit again, leaving only FrameRate set in
        // g_iDebugFlags.
        portals.PerformClick();
        Viewer.Call(flags, "OnDropDownShow", EventArgs.Empty);
        Assert.Equal(new[] { frameRate }, flags.DropDownItems.Cast<ToolStripMenuItem>().Where(item => item.Checked));
        Assert.Equal((uint)DebugRenderFlags_e.FrameRate, Viewer.Get<uint>(viewer.Panel, "g_iDebugFlags"));
        // Clear is enabled exactly while some flag bit is set.
        Assert.True(clear.Enabled);

        clear.PerformClick();
        Assert.Equal(0u, Viewer.Get<uint>(viewer.Panel, "g_iDebugFlags"));
        Assert.False(clear.Enabled);
      }
    }

    [Fact]
    public void ProfilingPreviousAndNextMarkTheToggleOn()
    {
      using (Viewer viewer = new Viewer())
      {
        ToolStripButton toggle = viewer.Item<ToolStripButton>("toolStripButton_ProfilingToggle");
        // Stepping to the previous or next profiling entry also turns profiling on, as the toggle
        // shows.
        viewer.Item<ToolStripButton>("toolStripButton_ProfilingPrev").PerformClick();
        Assert.True(toggle.Checked);
        toggle.PerformClick();
        Assert.False(toggle.Checked);
        viewer.Item<ToolStripButton>("toolStripButton_ProfilingNext").PerformClick();
        Assert.True(toggle.Checked);
      }
    }

    [Fact]
    public void FastTimerShowsTheReplyToAnImmediateUpdate()
    {
      using (Viewer viewer = new Viewer())
      {
        MasterPanel.ScheduleImmediateUpdate();
        // Snapshot only delivers the reply; the scheduled request is what lets the fast timer show
        // it.
        viewer.Snapshot("manager Early 0x0 0");
        Assert.Null(viewer.Tab("Early"));
        viewer.Tick("fastTimerUpdate");
        Assert.NotNull(viewer.Tab("Early"));

        // Without a request the fast timer leaves a snapshot to the update timer.
        viewer.Snapshot("manager Later 0x0 0");
        viewer.Tick("fastTimerUpdate");
        Assert.Null(viewer.Tab("Later"));
      }
    }
  }
}
