/*
 * Shows memory counters from a MemoryInfo snapshot as five fixed rows of a details ListView:
 * current usage, total allocations, total de-allocations, and two rows of change against the
 * previous snapshot. The constructor builds the columns and then the rows. The count and memory
 * cells start as "?" until UpdateStatistics overwrites them.
 */
using System;
using System.Windows.Forms;

namespace vResourceViewer.Controls {
	/// <summary>
	/// Shows memory statistics
	/// </summary>
	public class MemoryView : System.Windows.Forms.UserControl {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader_Count;
		private System.Windows.Forms.ColumnHeader columnHeader_Mem;
		/// <summary>
		/// These rows are kept as fields so UpdateStatistics can write SubItems[1] (count) and
		/// SubItems[2] (memory) of each row without searching the list.
		/// </summary>
		private System.Windows.Forms.ListViewItem listViewItem_Current;
		private System.Windows.Forms.ListViewItem listViewItem_Alloc;
		private System.Windows.Forms.ListViewItem listViewItem_DeAlloc;
		private System.Windows.Forms.ListViewItem listViewItem_AllocDiff;
		private System.Windows.Forms.ListViewItem listViewItem_DeAllocDiff;
		private System.Windows.Forms.ColumnHeader columnHeader_Type;
		private System.Windows.Forms.ColumnHeader columnHeader_Comment;

		protected override void Dispose( bool disposing) { if( disposing && (components != null) ) { components.Dispose(); } base.Dispose( disposing ); }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader_Type = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Count = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Mem = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Comment = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader_Type,
																						this.columnHeader_Count,
																						this.columnHeader_Mem,
																						this.columnHeader_Comment});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
			this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listView1.GridLines = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Scrollable = false;
			this.listView1.Size = new System.Drawing.Size(693, 144);
			this.listView1.TabIndex = 3;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader_Type
			// 
			this.columnHeader_Type.Text = "";
			this.columnHeader_Type.Width = 214;
			// 
			// columnHeader_Count
			// 
			this.columnHeader_Count.Text = "Count";
			this.columnHeader_Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader_Count.Width = 91;
			// 
			// columnHeader_Mem
			// 
			this.columnHeader_Mem.Text = "Memory (Bytes)";
			this.columnHeader_Mem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader_Mem.Width = 142;
			// 
			// columnHeader_Comment
			// 
			this.columnHeader_Comment.Text = "Comment";
			this.columnHeader_Comment.Width = 500;
			// 
			// MemoryView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView1);
			this.Name = "MemoryView";
			this.Size = new System.Drawing.Size(693, 199);
			this.ResumeLayout(false);

		}

		public MemoryView()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because the rows are added to listView1, which
			// only exists once InitializeComponent has run.
			CreateListItems();
		}

		private void CreateListItems()
		{
			// add entries
			this.listViewItem_Current = new ListViewItem(new string[] { "Current Allocations :", "?", "?", "Current number of allocations and current memory usage" }, -1 );
			this.listViewItem_Alloc = new ListViewItem(new string[] { "Allocations so far :", "?", "?", "Total sum of allocations since application start" }, -1 );
			this.listViewItem_DeAlloc = new ListViewItem(new string[] { "De-allocations so far :", "?", "?", "Total sum of de-allocations since application start" }, -1 );
			this.listViewItem_AllocDiff = new ListViewItem(new string[] { "Allocations since last update :", "?", "?", "sum of allocations since last viewer update" }, -1 );
			this.listViewItem_DeAllocDiff = new ListViewItem(new string[] { "De-allocations since last update :", "?", "?", "sum of de-allocations since last viewer update" }, -1 );

			// Row order here sets display order. In each row, cell 0 is the label, 1 the count, 2
			// the memory and 3 the comment, matching the four column headers.
			this.listView1.Items.AddRange( new ListViewItem[] { 	this.listViewItem_Current, this.listViewItem_Alloc, this.listViewItem_DeAlloc,
																	this.listViewItem_AllocDiff, this.listViewItem_DeAllocDiff	} );
		}

		private string GetMemoryString(ulong mem)
		{
			// N0 adds group separators and no decimals, e.g. 1234567 becomes 1,234,567 under an
			// en-US culture.
			return mem.ToString("N0");
		}

		private string GetCountString(uint iCount)
		{
			return iCount.ToString();
		}

		/// <summary>
		/// Current values are allocated minus freed, so 1000 allocations and 400 frees show 600.
		/// The two delta rows subtract lastinfo, so info must be the later snapshot, with totals at
		/// least as large as lastinfo's.
		/// </summary>
		public void UpdateStatistics(vResourceViewer.Classes.MemoryInfo info, vResourceViewer.Classes.MemoryInfo lastinfo)
		{
			this.listViewItem_Current.SubItems[1].Text = GetCountString(info.iTotalNumAllocations-info.iTotalNumFree);
			this.listViewItem_Current.SubItems[2].Text = GetMemoryString(info.iTotalByteAlloc-info.iTotalByteFree);

			this.listViewItem_Alloc.SubItems[1].Text = GetCountString(info.iTotalNumAllocations);
			this.listViewItem_Alloc.SubItems[2].Text = GetMemoryString(info.iTotalByteAlloc);

			this.listViewItem_DeAlloc.SubItems[1].Text = GetCountString(info.iTotalNumFree);
			this.listViewItem_DeAlloc.SubItems[2].Text =GetMemoryString(info.iTotalByteFree);

			this.listViewItem_AllocDiff.SubItems[1].Text = GetCountString(info.iTotalNumAllocations-lastinfo.iTotalNumAllocations);
			this.listViewItem_AllocDiff.SubItems[2].Text = GetMemoryString(info.iTotalByteAlloc-lastinfo.iTotalByteAlloc);

			this.listViewItem_DeAllocDiff.SubItems[1].Text = GetCountString(info.iTotalNumFree-lastinfo.iTotalNumFree);
			this.listViewItem_DeAllocDiff.SubItems[2].Text = GetMemoryString(info.iTotalByteFree-lastinfo.iTotalByteFree);
		}
	}
}
