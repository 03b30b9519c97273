/*
 * Displays one row per registered resource manager plus a Summary row, refreshed whenever the
 * control paints. Each paint clears every row's handled flag and finds or creates the row for each
 * manager in ResourceManager.Manager. It copies that manager's counters into the row and adds them
 * into a private summary manager, then removes rows left unhandled. ResourceSorter orders the
 * rows, first by a fixed key that keeps Summary last, then by a string of column letters that
 * header clicks rewrite.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using vResourceViewer.Classes;

namespace vResourceViewer.Controls
{
	/// <summary>
	/// ListView which contains an item for every ResourceManager. The items are updated whenever the control is painted.
	/// </summary>
	public class OverviewListCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>Item used in OverviewListCtrl to represent a resource manager (including it's resource statistics)</summary>
		private class OverviewListItem : ListViewItem
		{
            public ResourceManager Manager;
			ListViewItem.ListViewSubItem resCountItem;
			ListViewItem.ListViewSubItem loadedItem;
			ListViewItem.ListViewSubItem SysMemoryItem;
			ListViewItem.ListViewSubItem GPUMemoryItem;
			ListViewItem.ListViewSubItem DepSysMemoryItem;
			ListViewItem.ListViewSubItem DepGPUMemoryItem;
			ListViewItem.ListViewSubItem usageItem;

			/// <summary>
			/// Set to 0 for manager rows and 1 for the Summary row. It is compared before any
			/// column, so Summary sorts after all managers.
			/// </summary>
			public int iSortingKey = 0;
			/// <summary>
			/// Paint resets it to false before matching and Update sets it back to true. A row
			/// still false afterwards has no manager left and is removed.
			/// </summary>
			public bool bHandled = true;				// if an item is not modfied we can remove it (only modified entries are kept)

            /// <summary>Constructor</summary>
            /// <param name="manager">Resource manager represented by this item</param>
			public OverviewListItem(ResourceManager manager)
			{
				this.Manager = manager;
				// Cells are added in column order after the item's own Text (the manager name),
				// giving eight cells for the eight columns; Update relies on this order.
				resCountItem = this.SubItems.Add("");
				loadedItem = this.SubItems.Add("");
				SysMemoryItem = this.SubItems.Add("");
				GPUMemoryItem = this.SubItems.Add("");
				DepSysMemoryItem = this.SubItems.Add("");
				DepGPUMemoryItem = this.SubItems.Add("");
				usageItem = this.SubItems.Add("");
			}

			/// <summary>
			/// Update statisitcs of this item by looking at the attached resource manager
			/// </summary>
			public void Update()
			{
				// Reading ImageIndex first builds the manager's icon on demand and adds it to the
				// shared SolidColorList. Paint installs that list as the small image list, so the
				// index refers to it.
				this.ImageIndex = this.Manager.ImageIndex;

				this.Text = this.Manager.Name;
				resCountItem.Text = this.Manager.iCurrentResourceCount.ToString();
				loadedItem.Text = this.Manager.iCurrentLoadedResourceCount.ToString();
				SysMemoryItem.Text = this.Manager.iCurrentSysMemUsage.ToString("N0");
				GPUMemoryItem.Text = this.Manager.iCurrentGPUMemUsage.ToString("N0");
				DepSysMemoryItem.Text = this.Manager.iCurrentDependentSysMemUsage.ToString("N0");
				DepGPUMemoryItem.Text = this.Manager.iCurrentDependentGPUMemUsage.ToString("N0");
				// Shows "-" when the manager has no memory limit; otherwise it shows dependent
				// system memory over the limit as a percentage.
				usageItem.Text = this.Manager.UsageString;

				this.bHandled = true;
			}
		}
		/// <summary>Implements the sorting for the OverviewListItems using a list of sorting keys</summary>
		public class ResourceSorter : IComparer
		{
			/// <summary>Sorting function which is called when the listview needs to be resorted</summary>
			/// <param name="x">Manager 1</param>
			/// <param name="y">Manager 2</param>
			/// <returns></returns>
			public int Compare(Object x, Object y)
			{
				// compare ResourceInfos (without safety checks)
				OverviewListItem item1 = (OverviewListItem)x;
				OverviewListItem item2 = (OverviewListItem)y;

				// first priority is always the "Summary" field
				if (item1.iSortingKey != item2.iSortingKey)
					return item1.iSortingKey - item2.iSortingKey;

				ResourceManager d1 = item1.Manager;
				ResourceManager d2 = item2.Manager;
				// Walks the order string, and the first key whose values differ decides, so
				// "CNRL..." sorts by system memory, then by name. Uppercase letters compare
				// ascending, while lowercase letters swap the operands for descending.
				for (int i=0, count=currentOrderKey.Length; i<count; i++) {
					char key = currentOrderKey[i];
					if (key == 'N') { 		int comp = d1.Name.CompareTo(d2.Name); if (comp!=0) return +comp; }
					if (key == 'n') { 		int comp = d2.Name.CompareTo(d1.Name); if (comp!=0) return +comp; }
					if (key == 'R') { 		int comp = d1.iCurrentResourceCount.CompareTo(d2.iCurrentResourceCount); if (comp!=0) return comp; }
					if (key == 'r') { 		int comp = d2.iCurrentResourceCount.CompareTo(d1.iCurrentResourceCount); if (comp!=0) return comp; }
					if (key == 'L') { 		int comp = d1.iCurrentLoadedResourceCount.CompareTo(d2.iCurrentLoadedResourceCount); if (comp!=0) return comp; }
					if (key == 'l') { 		int comp = d2.iCurrentLoadedResourceCount.CompareTo(d1.iCurrentLoadedResourceCount); if (comp!=0) return comp; }
					if (key == 'C') { 		int comp = d1.iCurrentSysMemUsage.CompareTo(d2.iCurrentSysMemUsage);  if (comp!=0) return comp; }
					if (key == 'c') { 		int comp = d2.iCurrentSysMemUsage.CompareTo(d1.iCurrentSysMemUsage);  if (comp!=0) return comp; }
					if (key == 'V') { 		int comp = d1.iCurrentGPUMemUsage.CompareTo(d2.iCurrentGPUMemUsage);  if (comp!=0) return comp; }
					if (key == 'v') { 		int comp = d2.iCurrentGPUMemUsage.CompareTo(d1.iCurrentGPUMemUsage);  if (comp!=0) return comp; }
					if (key == 'M') { 		int comp = d1.iCurrentDependentSysMemUsage.CompareTo(d2.iCurrentDependentSysMemUsage); if (comp!=0) return comp; }
					if (key == 'm') { 		int comp = d2.iCurrentDependentSysMemUsage.CompareTo(d1.iCurrentDependentSysMemUsage); if (comp!=0) return comp; }
					if (key == 'D') { 		int comp = d1.iCurrentDependentGPUMemUsage.CompareTo(d2.iCurrentDependentGPUMemUsage); if (comp!=0) return comp; }
					if (key == 'd') { 		int comp = d2.iCurrentDependentGPUMemUsage.CompareTo(d1.iCurrentDependentGPUMemUsage); if (comp!=0) return comp; }
					if (key == 'U') { 		int comp = Usage(d1).CompareTo(Usage(d2)); if (comp!=0) return comp; }
					if (key == 'u') { 		int comp = Usage(d2).CompareTo(Usage(d1)); if (comp!=0) return comp; }
				}
				return 0;
			}

			/// <summary>Usage as the Usage column shows it; a manager without a limit ("-") is the lowest</summary>
			static float Usage(ResourceManager manager)
			{
				// Returns a ratio of dependent system memory to the limit, rather than the
				// formatted UsageString, so the ordering is numeric; e.g. 50 used of a 200 limit
				// gives 0.25.
				if (manager.iMemLimit==0) return -1.0f;
				return (float)manager.iCurrentDependentSysMemUsage/(float)manager.iMemLimit;
			}

			/// <summary>
			/// Starts as ColumnOrderKeys. Each letter appears once, in either case, and the click
			/// handler keeps it that way.
			/// </summary>
			public string currentOrderKey = OverviewListCtrl.ColumnOrderKeys;
		}
			private System.Windows.Forms.ListView listView_Overview;
		private System.Windows.Forms.ColumnHeader columnHeader_Manager;
		private System.Windows.Forms.ColumnHeader columnHeader_Resources;
		private System.Windows.Forms.ColumnHeader columnHeader_Loaded;
		private System.Windows.Forms.ColumnHeader columnHeader_Usage;
		private System.Windows.Forms.ColumnHeader columnHeader_DepSysMem;
		private System.Windows.Forms.ColumnHeader columnHeader_SysMem;
		private System.Windows.Forms.ColumnHeader columnHeader_GPUMem;
		private System.Windows.Forms.ColumnHeader columnHeader_DepGPUMem;
		private System.ComponentModel.Container components = null;
		private OverviewListItem _summaryItem;  //  used to sum up all entries
		/// <summary>
		/// Holds only the totals. It is not added to ResourceManager.Manager, so the per-manager
		/// loop never counts it into itself. Its memory limit stays 0, so its Usage cell shows "-".
		/// </summary>
		private ResourceManager _summaryManager;

		private ResourceSorter _sorter = new ResourceSorter();

		/// <summary>
		/// Letter i names column i in the order InitializeComponent adds the columns. Adding or
		/// reordering a column means changing this string and the sorter's letters together.
		/// </summary>
		public static String ColumnOrderKeys = "NRLCVMDU";

		/// <summary>
		/// Constructor
		/// </summary>
		public OverviewListCtrl()
		{
			/// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// register sorting function
			this.listView_Overview.ListViewItemSorter = this._sorter;
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listView_Overview = new System.Windows.Forms.ListView();
			this.columnHeader_Manager = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Resources = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Loaded = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_SysMem = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_GPUMem = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_DepSysMem = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_DepGPUMem = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Usage = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listView_Overview
			// 
			this.listView_Overview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeader_Manager,
																								this.columnHeader_Resources,
																								this.columnHeader_Loaded,
																								this.columnHeader_SysMem,
																								this.columnHeader_GPUMem,
																								this.columnHeader_DepSysMem,
																								this.columnHeader_DepGPUMem,
																								this.columnHeader_Usage});
			this.listView_Overview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView_Overview.Location = new System.Drawing.Point(0, 0);
			this.listView_Overview.Name = "listView_Overview";
			this.listView_Overview.Size = new System.Drawing.Size(660, 392);
			this.listView_Overview.TabIndex = 2;
			this.listView_Overview.UseCompatibleStateImageBehavior = false;
			this.listView_Overview.View = System.Windows.Forms.View.Details;
			this.listView_Overview.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_Overview_ColumnClick);
			// 
			// columnHeader_Manager
			// 
			this.columnHeader_Manager.Text = "Manager";
			this.columnHeader_Manager.Width = 160;
			// 
			// columnHeader_Resources
			// 
			this.columnHeader_Resources.Text = "Resources";
			this.columnHeader_Resources.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader_Resources.Width = 77;
			// 
			// columnHeader_Loaded
			// 
			this.columnHeader_Loaded.Text = "Loaded";
			this.columnHeader_Loaded.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// columnHeader_SysMem
			// 
			this.columnHeader_SysMem.Text = "System Mem";
			this.columnHeader_SysMem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader_SysMem.Width = 77;
			// 
			// columnHeader_GPUMem
			// 
			this.columnHeader_GPUMem.Text = "GPU Mem";
			this.columnHeader_GPUMem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader_GPUMem.Width = 80;
			// 
			// columnHeader_DepSysMem
			// 
			this.columnHeader_DepSysMem.Text = "Dependent Sys";
			this.columnHeader_DepSysMem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader_DepSysMem.Width = 94;
			// 
			// columnHeader_DepGPUMem
			// 
			this.columnHeader_DepGPUMem.Text = "Dependent GPU";
			this.columnHeader_DepGPUMem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader_DepGPUMem.Width = 100;
			// 
			// columnHeader_Usage
			// 
			this.columnHeader_Usage.Text = "Usage";
			this.columnHeader_Usage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader_Usage.Width = 84;
			// 
			// OverviewListCtrl
			// 
			this.Controls.Add(this.listView_Overview);
			this.Name = "OverviewListCtrl";
			this.Size = new System.Drawing.Size(660, 392);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OverviewListCtrl_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>Match all resource managers which are still alive and add and update corresponding items</summary>
		private void OverviewListCtrl_Paint(object sender, PaintEventArgs e)
		{
			// invalidate image setting
			this.listView_Overview.BeginUpdate();
			// Set before rows read their ImageIndex, so those indexes refer to this list.
			this.listView_Overview.SmallImageList = ResourceManager.SolidColorList;

			bool bResort=false;
			foreach(OverviewListItem item in this.listView_Overview.Items)
				item.bHandled = false;
			// The Summary row is created once, on the first paint, and given sorting key 1 so it
			// stays last.
			if(this._summaryManager==null)
			{
				this._summaryManager = new ResourceManager("Summary");
				// 0xFFFFFFFF has 0xFF in each of its low three bytes, which ColorRef turns into a
				// white icon.
				this._summaryManager.ColorRef = 0xFFFFFFFF;
				this._summaryItem = new OverviewListItem(this._summaryManager);
				this.listView_Overview.Items.Add(this._summaryItem);
				this._summaryItem.iSortingKey = 1;
				bResort = true;
			}
			_summaryManager.iCurrentLoadedResourceCount = 0;
			_summaryManager.iCurrentResourceCount = 0;
			_summaryManager.iCurrentSysMemUsage = 0;
			_summaryManager.iCurrentGPUMemUsage = 0;
			_summaryManager.iCurrentDependentSysMemUsage = 0;
			_summaryManager.iCurrentDependentGPUMemUsage = 0;

			foreach(ResourceManager manager in ResourceManager.Manager)
			{
				OverviewListItem item = this.FindItem(manager);
				if(item == null)
				{
					item = new OverviewListItem(manager);
					this.listView_Overview.Items.Add(item);
					bResort = true;
				}

				// update
				item.Update();

				//    update summary
				_summaryManager.iCurrentLoadedResourceCount += manager.iCurrentLoadedResourceCount;
				_summaryManager.iCurrentResourceCount += manager.iCurrentResourceCount;
				_summaryManager.iCurrentSysMemUsage += manager.iCurrentSysMemUsage;
				_summaryManager.iCurrentGPUMemUsage += manager.iCurrentGPUMemUsage;
				_summaryManager.iCurrentDependentSysMemUsage += manager.iCurrentDependentSysMemUsage;
				_summaryManager.iCurrentDependentGPUMemUsage += manager.iCurrentDependentGPUMemUsage;
			}
			// update summary last to make sure the sum is already calculated
			_summaryItem.Update();

			// Unhandled rows belong to managers no longer in ResourceManager.Manager. i steps back
			// after Remove because the next row shifts into index i. The Summary row stays, since
			// its Update marked it handled.
			for(int i=0; i<this.listView_Overview.Items.Count; i++)
			{
				OverviewListItem item = (OverviewListItem)this.listView_Overview.Items[i];
				if (!item.bHandled)
				{
					bResort = true;
					item.Remove();
					i--;
				}
			}

			// Only added or removed rows trigger a resort here; changed values alone keep the
			// previous order until a header is clicked.
			if(bResort)
				this.listView_Overview.Sort();
			this.listView_Overview.EndUpdate();
		}

		/// <summary>
		/// Find the OverviewListItem corresponding to the specified resourcemanager
		/// </summary>
		/// <param name="manager">Manager to look up</param>
		/// <returns>ListItem or null</returns>
		private OverviewListItem FindItem(ResourceManager manager)
		{
			foreach(OverviewListItem item in this.listView_Overview.Items)
				if(item.Manager == manager)
					return item;
			return null;
		}

		/// <summary>Toggle the sorting direction if the clicked column is the first sorting key, otherwise make it the first sorting key</summary>
		private void listView_Overview_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// The clicked column index picks its letter from ColumnOrderKeys. Both cases are
			// computed because the current string may hold either one.
			char columnKey = OverviewListCtrl.ColumnOrderKeys[e.Column];
			char upperKey = Char.ToUpper(columnKey);
			char lowerKey = Char.ToLower(columnKey);
			// The clicked column is already the primary key, so flipping its case reverses the
			// direction: "CNRLVMDU" becomes "cNRLVMDU", and another click restores "C".
			if (_sorter.currentOrderKey[0] == upperKey) {
				_sorter.currentOrderKey = _sorter.currentOrderKey.Replace(upperKey, lowerKey);
			}
			else if (_sorter.currentOrderKey[0] == lowerKey) {
				_sorter.currentOrderKey = _sorter.currentOrderKey.Replace(lowerKey, upperKey);
			}
			else {
				// Otherwise the letter is removed in whichever case it has and put in front as
				// ascending. Clicking System Mem on "NRLCVMDU" gives "CNRLVMDU", and the other
				// columns keep their relative order as tie-breakers.
				int index = _sorter.currentOrderKey.IndexOf(upperKey);
				if (index>=0) _sorter.currentOrderKey = _sorter.currentOrderKey.Remove(index, 1);
				index = _sorter.currentOrderKey.IndexOf(lowerKey);
				if (index>=0) _sorter.currentOrderKey = _sorter.currentOrderKey.Remove(index, 1);
				_sorter.currentOrderKey = _sorter.currentOrderKey.Insert(0, upperKey.ToString());
			}
			listView_Overview.Sort();
		}
	}
}
