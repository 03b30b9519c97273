// Stand-in for the engine maker's RCHostManaged library (not served by any registry): a plain
// dialog that lists the targets of a TargetManager.
using System.Drawing;
using System.Windows.Forms;

namespace RCHostManaged
{
  public class TargetManagerDialog : Form
  {
    private ListBox listBox_Targets;

    public TargetManagerDialog(TargetManager manager)
    {
      Text = "Connect to remote target";
      ClientSize = new Size(300, 200);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MinimizeBox = false;
      MaximizeBox = false;
      StartPosition = FormStartPosition.CenterParent;

      listBox_Targets = new ListBox();
      listBox_Targets.Name = "listBox_Targets";
      listBox_Targets.SetBounds(8, 8, 284, 148);
      foreach (Target target in manager.Targets)
        listBox_Targets.Items.Add(target);
      if (listBox_Targets.Items.Count > 0)
        listBox_Targets.SelectedIndex = 0;

      Button button_OK = new Button();
      button_OK.Text = "OK";
      button_OK.DialogResult = DialogResult.OK;
      button_OK.SetBounds(136, 166, 75, 24);

      Button button_Cancel = new Button();
      button_Cancel.Text = "Cancel";
      button_Cancel.DialogResult = DialogResult.Cancel;
      button_Cancel.SetBounds(217, 166, 75, 24);

      Controls.AddRange(new Control[] { listBox_Targets, button_OK, button_Cancel });
      AcceptButton = button_OK;
      CancelButton = button_Cancel;
    }

    public Target SelectedTarget
    {
      get { return listBox_Targets.SelectedItem as Target; }
    }
  }
}
