using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace vResourceViewer.Controls
{
	/// <summary>
	/// Summary description for GraphView.
	/// </summary>
	public partial class GraphView : UserControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox pictureBox_Graph;

        #region constructor / IDisposable
        public GraphView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pictureBox_Graph = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pictureBox_Graph
            // 
            this.pictureBox_Graph.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox_Graph.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox_Graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_Graph.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_Graph.Name = "pictureBox_Graph";
            this.pictureBox_Graph.Size = new System.Drawing.Size(432, 168);
            this.pictureBox_Graph.TabIndex = 0;
            this.pictureBox_Graph.TabStop = false;
            this.pictureBox_Graph.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Graph_Paint);
            // 
            // GraphView
            // 
            this.Controls.Add(this.pictureBox_Graph);
            this.Name = "GraphView";
            this.Size = new System.Drawing.Size(432, 168);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
