using System.Windows.Forms;
using vResourceViewerBase80.Controls;

namespace vResourceViewer
{
  /// <summary>
  /// The main window. An engine sends its WM_COPYDATA blocks to this window, so every message is
  /// handed to the MasterPanel first.
  /// </summary>
  public class MainForm : Form
  {
    private MasterPanel masterPanel;

    public MainForm()
    {
      this.masterPanel = new MasterPanel();
      this.masterPanel.Dock = DockStyle.Fill;
      this.masterPanel.Name = "masterPanel";
      this.ClientSize = this.masterPanel.Size;
      this.Controls.Add(this.masterPanel);
      this.Name = "MainForm";
      this.Text = "vResourceViewer";
    }

    protected override void WndProc(ref Message m)
    {
      if (this.masterPanel != null)
        this.masterPanel.ProcessWndProc(ref m);
      base.WndProc(ref m);
    }
  }
}
