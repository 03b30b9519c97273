/*
 * Tests how snapshot blocks sent to the main window fill the manager tabs, the memory and thread
 * lists, the overview list and its graphs. Each test builds a fresh Viewer, which clears the
 * static manager and current-resource state first. Viewer.Show delivers a block and ticks the
 * update timer so the views refresh. Later snapshots update what is already shown, so the tests
 * check what changes and what stays.
 */
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using vResourceViewer.Classes;
using vResourceViewer.Controls;
using Xunit;

namespace vResourceViewer.Tests
{
  /// <summary>Local snapshots (RESOURCEVIEWER_INFORMATION blocks) and the views they fill.</summary>
  public class SnapshotTests
  {
    /// <summary>
    /// Returns the text of one column for every item, in display order; column 0 is the item's own
    /// text.
    /// </summary>
    static string[] Rows(ListView list, int column = 0)
    {
      return list.Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray();
    }

    [Fact]
    public void ManagerTabListsItsResourcesAndTheSelectedOnesDependencies()
    {
      using (Viewer viewer = new Viewer())
      {
        viewer.Show("manager Textures 0x0000FF 0",
          "resource 1 brick.dds 1 1 100 0 100 0 1.0",
          "resource 2 grass.dds 1 1 200 0 200 0 1.0",
          "resource 3 wall.dds 1 1 300 0 400 0 1.0 1");
        TabPage tab = viewer.Tab("Textures");
        ListView list = (ListView)tab.Controls.Find("listView_Resources", true).Single();
        Assert.Equal(new[] { "brick.dds", "grass.dds", "wall.dds" }, Rows(list));

        // The second snapshot drops grass.dds, and the list must lose it, so each snapshot
        // rebuilds the list rather than adding to it.
        viewer.Show("manager Textures 0x0000FF 0",
          "resource 1 brick.dds 1 1 100 0 100 0 1.0",
          "resource 3 wall.dds 1 1 300 0 400 0 1.0 1");
        Assert.Equal(new[] { "brick.dds", "wall.dds" }, Rows(list));

        // The detail button stays disabled until a resource is selected on the tab that is
        // showing.
        ToolStripButton detail = viewer.Item<ToolStripButton>("toolStripButton_ResourceInfo");
        Assert.False(detail.Enabled);
        viewer.Panel.tabControl.SelectedTab = tab;
        list.Items.Cast<ListViewItem>().Single(item => item.Text == "wall.dds").Selected = true;
        Assert.True(detail.Enabled);
        detail.PerformClick();
        ListBox dependencies = (ListBox)tab.Controls.Find("listBox_Dependencies", true).Single();
        Assert.Equal(new[] { "brick.dds" }, dependencies.Items.Cast<string>());
        // The trailing number on wall.dds changes from 1 to 2, so its dependency moves from
        // brick.dds (id 1) to grass.dds (id 2). The open dependency list follows the new snapshot
        // without another click.
        viewer.Show("manager Textures 0x0000FF 0",
          "resource 1 brick.dds 1 1 100 0 100 0 1.0",
          "resource 2 grass.dds 1 1 200 0 200 0 1.0",
          "resource 3 wall.dds 1 1 300 0 400 0 1.0 2");
        Assert.Equal(new[] { "grass.dds" }, dependencies.Items.Cast<string>());

        // Closing the detail view empties the dependency list and releases the toggle.
        viewer.Item<ToolStripButton>("toolStripButton_RemoveResourceInfo").PerformClick();
        Assert.Empty(dependencies.Items);
        Assert.False(detail.Checked);

        // Switching to the first tab, which is not a manager tab, clears the current resource and
        // disables the detail button.
        viewer.Panel.tabControl.SelectedIndex = 0;
        Assert.Null(ResourceInfo.CurrentResource);
        Assert.False(detail.Enabled);
      }
    }

    /// <summary>
    /// Two resources in one manager with different dependency ids must not share one dependency
    /// list.
    /// </summary>
    [Fact]
    public void EachResourceKeepsItsOwnDependencies()
    {
      using (Viewer viewer = new Viewer())
      {
        viewer.Show("manager Meshes 0x00FF00 0",
          "resource 1 rock.dds 1 1 0 0 0 0 0",
          "resource 2 bark.dds 1 1 0 0 0 0 0",
          "resource 3 wall.mesh 1 1 0 0 0 0 0 1",
          "resource 4 tree.mesh 1 1 0 0 0 0 0 2");

        ArrayList resources = ResourceManager.GetByName("Meshes").ResourceList;
        ResourceInfo wall = resources.Cast<ResourceInfo>().Single(info => info.Name == "wall.mesh");
        ResourceInfo tree = resources.Cast<ResourceInfo>().Single(info => info.Name == "tree.mesh");
        Assert.Equal("rock.dds", wall.dependentResources.Single().Name);
        Assert.Equal("bark.dds", tree.dependentResources.Single().Name);
      }
    }

    [Fact]
    public void SnapshotFillsMemoryThreadsAndOverview()
    {
      using (Viewer viewer = new Viewer())
      {
        viewer.Panel.tabControl.SelectedTab = viewer.Tab("Resource Overview");
        // Memory expects 500 minus 120, shown as 380, and 9000 minus 1000, shown as 8000.
        viewer.Show("time 10", "memory 500 120 9000 1000",
          "manager Textures 0x0000FF 1000",
          "resource 1 a.dds 1 1 100 50 100 50 1",
          "resource 2 b.dds 0 0 0 0 0 0 1",
          "thread 0x0 Main 10 0.5 Render=6 Physics=4",
          "thread 0x10001 Worker 5 0.25 Streaming=5");

        ListView memory = viewer.Control<ListView>("listView1");
        Assert.Equal("380", memory.Items[0].SubItems[1].Text);
        Assert.Equal(8000.ToString("N0"), memory.Items[0].SubItems[2].Text);

        ListView threads = viewer.Control<ListView>("listViewThreads");
        // Thread columns are the fixed four followed by each task name in the order it first
        // appears: Render and Physics from Main, then Streaming from Worker.
        Assert.Equal(new[] { "Thread", "CPU", "Workload", "Tasks processed", "Render", "Physics", "Streaming" },
          threads.Columns.Cast<ColumnHeader>().Select(column => column.Text));
        Assert.Equal(new[] { "Main", "Summary", "Worker" }, Rows(threads).OrderBy(name => name));
        ThreadListCtrl.ThreadListItem main = (ThreadListCtrl.ThreadListItem)threads.FindItemWithText("Main");
        ListViewItem summary = threads.FindItemWithText("Summary");
        // Main has no Streaming cell, so its row ends after Physics. Its 0.5 workload is shown as
        // a percentage.
        Assert.Equal(new[] { "Main", "0", 0.5f.ToString("P0"), "10", "6", "4" }, main.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text));
        // Summary adds tasks processed across threads (10 + 5 = 15) and per task, and shows "-"
        // for CPU and workload.
        Assert.Equal(new[] { "Summary", "-", "-", "15", "6", "4", "5" }, summary.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text));
        // The workload graph stores 0.5 as 50.
        Assert.Equal(50u, main.workloadGraph.GetValue(0, ref Unused));

        ListView overview = viewer.Control<ListView>("listView_Overview");
        Assert.Equal(new[] { "Textures", "Summary" }, Rows(overview));
        // Column 1 counts both resources of Textures and column 2 only one, and Summary repeats
        // them because Textures is the only manager.
        Assert.Equal(new[] { "2", "2" }, Rows(overview, 1));
        Assert.Equal(new[] { "1", "1" }, Rows(overview, 2));

        ResourceManagerTabPage page = ResourceManager.GetByName("Textures").Control;
        Assert.Contains(page.ResourceSysMemoryGraph, Viewer.Get<ArrayList>(viewer.Control<GraphView>("graphView_OverviewSys"), "Graphs").Cast<Graph>());
        Assert.Equal(100u, page.ResourceSysMemoryGraph.GetValue(0, ref Unused));
        Assert.Equal(50u, page.ResourceGPUMemoryGraph.GetValue(0, ref Unused));
        // The manager colour 0x0000FF is expected to come out as pure red, so red is read from its
        // low byte.
        Assert.Equal(Color.FromArgb(255, 0, 0), page.ResourceGPUMemoryGraph.AccumLinePen.Color);

        // Above 2 GB the scale stops at uint.MaxValue; doubling further would wrap to 0 and hang.
        viewer.Show("manager Textures 0x0000FF 1000", "resource 1 a.dds 1 1 3000000000 0 0 0 1");
        Assert.Equal(uint.MaxValue, viewer.Control<GraphView>("graphView_OverviewSys").MaxValue);
      }
    }

    /// <summary>
    /// Only satisfies the ref parameter of GetValue; its value is never checked.
    /// </summary>
    static bool Unused;

    [Fact]
    public void SavedThreadColourDrawsItsWorkloadGraph()
    {
      // Changes a shared user setting, so the finally block reloads the settings to keep other
      // tests from seeing blue.
      vResourceViewerBase.Properties.Settings.Default.ColorThread_0 = Color.Blue;
      try
      {
        using (Viewer viewer = new Viewer())
        {
          viewer.Show("thread 0x0 Main 10 0.5");
          ListView threads = viewer.Control<ListView>("listViewThreads");
          ThreadListCtrl.ThreadListItem main = threads.Items.Cast<ThreadListCtrl.ThreadListItem>().Single(item => item.Text == "Main");
          Assert.Equal(Color.Blue, main.workloadGraph.LinePen.Color);
        }
      }
      finally
      {
        vResourceViewerBase.Properties.Settings.Default.Reload();
      }
    }

    [Fact]
    public void OverviewSortsByTheClickedColumnAndReversesOnASecondClick()
    {
      using (Viewer viewer = new Viewer())
      {
        viewer.Panel.tabControl.SelectedTab = viewer.Tab("Resource Overview");
        // Usage: A has no limit, B 50 %, C 10 %; system memory orders them B, C, A instead.
        viewer.Show("manager A 0x0 0", "resource 1 a 1 1 300 0 300 0 0",
          "manager B 0x0 1000", "resource 2 b 1 1 100 0 500 0 0",
          "manager C 0x0 10000", "resource 3 c 1 1 200 0 1000 0 0");
        ListView overview = viewer.Control<ListView>("listView_Overview");
        Assert.Equal(new[] { "A", "B", "C", "Summary" }, Rows(overview));

        Viewer.Call(overview, "OnColumnClick", new ColumnClickEventArgs(7));
        // Clicking column 7 sorts ascending (A, C, B). Summary stays last in every order.
        Assert.Equal(new[] { "A", "C", "B", "Summary" }, Rows(overview));

        // A second click on the same column reverses the order.
        Viewer.Call(overview, "OnColumnClick", new ColumnClickEventArgs(7));
        Assert.Equal(new[] { "B", "C", "A", "Summary" }, Rows(overview));

        // Clicking a different column sorts by that column, here system memory, which gives B, C,
        // A.
        Viewer.Call(overview, "OnColumnClick", new ColumnClickEventArgs(3));
        Assert.Equal(new[] { "B", "C", "A", "Summary" }, Rows(overview));
      }
    }
  }
}
