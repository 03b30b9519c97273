namespace vResourceViewer.Controls
{
  partial class ThreadListCtrl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.listViewThreads = new System.Windows.Forms.ListView();
      this.columnHeader_Thread = new System.Windows.Forms.ColumnHeader();
      this.columnHeader_CPU = new System.Windows.Forms.ColumnHeader();
      this.columnHeader_Workload = new System.Windows.Forms.ColumnHeader();
      this.columnHeader_Tasks = new System.Windows.Forms.ColumnHeader();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.contextMenuStrip_ThreadList = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ToolStripMenuItem_PreviewColor = new System.Windows.Forms.ToolStripMenuItem();
      this.colorDialog = new System.Windows.Forms.ColorDialog();
      this.graphView_workLoad = new GraphView();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.contextMenuStrip_ThreadList.SuspendLayout();
      this.SuspendLayout();
      // 
      // listViewThreads
      // 
      this.listViewThreads.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Thread,
            this.columnHeader_CPU,
            this.columnHeader_Workload,
            this.columnHeader_Tasks});
      this.listViewThreads.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listViewThreads.Location = new System.Drawing.Point(0, 0);
      this.listViewThreads.MultiSelect = false;
      this.listViewThreads.Name = "listViewThreads";
      this.listViewThreads.Size = new System.Drawing.Size(548, 178);
      this.listViewThreads.TabIndex = 0;
      this.listViewThreads.UseCompatibleStateImageBehavior = false;
      this.listViewThreads.View = System.Windows.Forms.View.Details;
      this.listViewThreads.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewThreads_MouseClick);
      // 
      // columnHeader_Thread
      // 
      this.columnHeader_Thread.Text = "Thread";
      this.columnHeader_Thread.Width = 94;
      // 
      // columnHeader_CPU
      // 
      this.columnHeader_CPU.Text = "CPU";
      this.columnHeader_CPU.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader_CPU.Width = 45;
      // 
      // columnHeader_Workload
      // 
      this.columnHeader_Workload.Text = "Workload";
      this.columnHeader_Workload.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader_Workload.Width = 140;
      // 
      // columnHeader_Tasks
      // 
      this.columnHeader_Tasks.Text = "Tasks processed";
      this.columnHeader_Tasks.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.columnHeader_Tasks.Width = 106;
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.listViewThreads);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.graphView_workLoad);
      this.splitContainer1.Size = new System.Drawing.Size(548, 504);
      this.splitContainer1.SplitterDistance = 178;
      this.splitContainer1.TabIndex = 2;
      // 
      // contextMenuStrip_ThreadList
      // 
      this.contextMenuStrip_ThreadList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_PreviewColor});
      this.contextMenuStrip_ThreadList.Name = "contextMenuStrip_ThreadList";
      this.contextMenuStrip_ThreadList.ShowImageMargin = false;
      this.contextMenuStrip_ThreadList.Size = new System.Drawing.Size(128, 48);
      // 
      // ToolStripMenuItem_PreviewColor
      // 
      this.ToolStripMenuItem_PreviewColor.Name = "ToolStripMenuItem_PreviewColor";
      this.ToolStripMenuItem_PreviewColor.Size = new System.Drawing.Size(127, 22);
      this.ToolStripMenuItem_PreviewColor.Text = "Graph Color";
      this.ToolStripMenuItem_PreviewColor.Click += new System.EventHandler(this.ToolStripMenuItem_PreviewColor_Click);
      // 
      // graphView_workLoad
      // 
      this.graphView_workLoad.AutoScale = false;
      this.graphView_workLoad.Dock = System.Windows.Forms.DockStyle.Fill;
      this.graphView_workLoad.GraphDisplayType = GraphView.DisplayType.Line;
      this.graphView_workLoad.GraphLabel = "Workload";
      this.graphView_workLoad.GridSubDiv = 4;
      this.graphView_workLoad.GridUnitType = GraphView.UnitType.Percentage;
      this.graphView_workLoad.Location = new System.Drawing.Point(0, 0);
      this.graphView_workLoad.MaxValue = ((uint)(32u));
      this.graphView_workLoad.Name = "graphView_workLoad";
      this.graphView_workLoad.Size = new System.Drawing.Size(548, 322);
      this.graphView_workLoad.TabIndex = 0;
      this.graphView_workLoad.ViewMask = uint.MaxValue;
      // 
      // ThreadListCtrl
      // 
      this.Controls.Add(this.splitContainer1);
      this.Name = "ThreadListCtrl";
      this.Size = new System.Drawing.Size(548, 504);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.contextMenuStrip_ThreadList.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.ColumnHeader columnHeader_Thread;
    private System.Windows.Forms.ColumnHeader columnHeader_CPU;
    private System.Windows.Forms.ListView listViewThreads;
    private System.Windows.Forms.ColumnHeader columnHeader_Tasks;
    private System.Windows.Forms.ColumnHeader columnHeader_Workload;
    private GraphView graphView_workLoad;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip_ThreadList;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_PreviewColor;
    private System.Windows.Forms.ColorDialog colorDialog;
  }
}
