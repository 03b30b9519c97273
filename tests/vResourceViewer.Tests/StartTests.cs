/*
 * Checks that the main window hosts the master panel with its three tabs, and that a log block
 * sent to the window shows up in the log box.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace vResourceViewer.Tests
{
  public class StartTests
  {
    [Fact]
    public void MainWindowHostsMasterPanelAndForwardsItsMessages()
    {
      using (Viewer viewer = new Viewer())
      {
        Assert.Equal("vResourceViewer", viewer.Form.Text);
        Assert.Equal(DockStyle.Fill, viewer.Panel.Dock);
        Assert.Equal(new[] { "Log", "Memory and Threads", "Resource Overview" },
          viewer.Panel.tabControl.TabPages.Cast<TabPage>().Select(page => page.Text).ToArray());

        // The text must reach the log box unchanged, trailing newline included.
        viewer.Log("engine started\n");

        Assert.Equal("engine started\n", viewer.Control<RichTextBox>("richTextBox_Log").Text);
      }
    }
  }
}
