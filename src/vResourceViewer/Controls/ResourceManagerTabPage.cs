/*
 * A caller brackets each snapshot with BeginUpdate and EndUpdate, adding and removing rows in
 * between and setting NeedsResort when the order may change; EndUpdate then sorts at most once,
 * redraws and rebuilds the dependency list. Selecting a row writes the static
 * ResourceInfo.CurrentResource, which every tab page shares, and each page lists dependencies only
 * for a resource of its own Manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using vResourceViewer.Classes;

namespace vResourceViewer.Controls
{
  /// <summary>
  /// Shows the resources of one resource manager, one row per ResourceInfo, and the dependencies
  /// of the selected resource while its detailed info is on.
  /// </summary>
  public class ResourceManagerTabPage : UserControl
  {
    /// <summary>
    /// Compared by reference with ResourceInfo.ParentManager; UpdateHistory reads its colour and
    /// memory, so set it first.
    /// </summary>
    public ResourceManager Manager;
    /// <summary>
    /// Reset only by EndUpdate, so one sort covers a whole batch of row changes.
    /// </summary>
    public bool NeedsResort = false;

    /// <summary>Memory history of this manager, stacked in the overview's graphs</summary>
    public Graph ResourceSysMemoryGraph = new Graph();
    public Graph ResourceGPUMemoryGraph = new Graph();

    public ResourceManagerTabPage()
    {
      InitializeComponent();

      // The event is static, so every tab page hears every selection change, including those made
      // on other tabs.
      ResourceInfo.OnSelectedResourceChanged += new EventHandler(ResourceInfo_OnSelectedResourceChanged);
    }

    public void BeginUpdate()
    {
      this.listView_Resources.BeginUpdate();
    }

    public ResourceListItem CreateListItem(ResourceInfo info)
    {
      ResourceListItem item = new ResourceListItem(info);
      this.listView_Resources.Items.Add(item);
      return item;
    }

    public void RemoveListItem(ResourceInfo info)
    {
      // Relies on info.ListItem holding the item that CreateListItem returned for this resource.
      this.listView_Resources.Items.Remove(info.ListItem);
    }

    public void EndUpdate()
    {
      if (NeedsResort)
      {
        this.listView_Resources.Sort();
        NeedsResort = false;
      }
      this.listView_Resources.EndUpdate();

      // The snapshot may have changed the dependencies of the shown resource.
      ShowDependencies();
    }

    /// <summary>
    /// Adds the manager's current memory to its graphs, drawn in the manager's colour.
    /// </summary>
    public void UpdateHistory()
    {
      // A Pen is made only when the colour changed, and all four pen slots of both graphs share
      // that one Pen.
      if (this.ResourceSysMemoryGraph.AccumLinePen.Color != Manager.GraphColor)
      {
        Pen pen = new Pen(Manager.GraphColor);
        this.ResourceSysMemoryGraph.LinePen = this.ResourceSysMemoryGraph.AccumLinePen = pen;
        this.ResourceGPUMemoryGraph.LinePen = this.ResourceGPUMemoryGraph.AccumLinePen = pen;
      }
      this.ResourceSysMemoryGraph.AddValue(Manager.iCurrentSysMemUsage);
      this.ResourceGPUMemoryGraph.AddValue(Manager.iCurrentGPUMemUsage);
    }

    private void listView_Resources_SelectedIndexChanged(object sender, EventArgs e)
    {
      // An empty selection leaves CurrentResource unchanged.
      if (this.listView_Resources.SelectedItems.Count > 0)
        ResourceInfo.CurrentResource = ((ResourceListItem)this.listView_Resources.SelectedItems[0]).Info;
    }

    private void ResourceInfo_OnSelectedResourceChanged(object sender, EventArgs e)
    {
      ShowDependencies();
    }

    /// <summary>
    /// Lists the dependencies of the current resource when it belongs to this manager and its
    /// detailed info is on.
    /// </summary>
    private void ShowDependencies()
    {
      ResourceInfo current = ResourceInfo.CurrentResource;
      this.listBox_Dependencies.BeginUpdate();
      // Cleared on every call, so the tabs of other managers show an empty list.
      this.listBox_Dependencies.Items.Clear();
      if (current != null && current.ParentManager == Manager && current.ShowDetailedInfo && current.dependentResources != null)
      {
        foreach (ResourceInfo dependency in current.dependentResources)
        {
          if (dependency != null)
            this.listBox_Dependencies.Items.Add(dependency.Name);
        }
      }
      this.listBox_Dependencies.EndUpdate();
    }

    /// <summary>Row of one resource</summary>
    public class ResourceListItem : ListViewItem
    {
      public ResourceInfo Info;

      /// <summary>
      /// Eight placeholders plus the item's own text give nine sub-items, one per column;
      /// UpdateInfo writes indices 1 to 8 and would otherwise go out of range.
      /// </summary>
      public ResourceListItem(ResourceInfo info)
      {
        this.Info = info;
        // Sub-items follow the columns after the name: status, references, system, GPU,
        // dependent system, dependent GPU, last used, additional info.
        for (int i = 0; i < 8; i++)
          this.SubItems.Add("");
      }

      public void UpdateInfo(ResourceInfo info)
      {
        this.Info = info;
        this.Text = info.Name;
        this.SubItems[1].Text = info.Status;
        this.SubItems[2].Text = info.RefCount;
        this.SubItems[3].Text = info.SysMemorySize;
        this.SubItems[4].Text = info.GPUMemorySize;
        this.SubItems[5].Text = info.DependentSysMemorySize;
        this.SubItems[6].Text = info.DependentGPUMemorySize;
        this.SubItems[7].Text = info.LastUsed;
        this.SubItems[8].Text = info.additionalInfo;
      }
    }

    #region Component Designer generated code

    private ListView listView_Resources;
    private ListBox listBox_Dependencies;
    private Splitter splitter_Dependencies;

    /// <summary>
    /// Docking runs from the last added control to the first, so the list box takes the bottom, the
    /// splitter sits above it and the list view fills the rest.
    /// </summary>
    private void InitializeComponent()
    {
      this.listView_Resources = new ListView();
      this.splitter_Dependencies = new Splitter();
      this.listBox_Dependencies = new ListBox();
      this.SuspendLayout();
      // 
      // listView_Resources
      // 
      this.listView_Resources.Columns.Add("Name", 200);
      this.listView_Resources.Columns.Add("Status", 70);
      this.listView_Resources.Columns.Add("RefCount", 60, HorizontalAlignment.Right);
      this.listView_Resources.Columns.Add("System Mem", 90, HorizontalAlignment.Right);
      this.listView_Resources.Columns.Add("GPU Mem", 90, HorizontalAlignment.Right);
      this.listView_Resources.Columns.Add("Dependent Sys", 94, HorizontalAlignment.Right);
      this.listView_Resources.Columns.Add("Dependent GPU", 100, HorizontalAlignment.Right);
      this.listView_Resources.Columns.Add("Last used", 70, HorizontalAlignment.Right);
      this.listView_Resources.Columns.Add("Additional info", 200);
      this.listView_Resources.Dock = DockStyle.Fill;
      this.listView_Resources.FullRowSelect = true;
      this.listView_Resources.HideSelection = false;
      this.listView_Resources.MultiSelect = false;
      this.listView_Resources.Name = "listView_Resources";
      this.listView_Resources.Sorting = SortOrder.Ascending;
      this.listView_Resources.TabIndex = 0;
      this.listView_Resources.View = View.Details;
      this.listView_Resources.SelectedIndexChanged += new EventHandler(this.listView_Resources_SelectedIndexChanged);
      // 
      // splitter_Dependencies
      // 
      this.splitter_Dependencies.Dock = DockStyle.Bottom;
      this.splitter_Dependencies.Name = "splitter_Dependencies";
      // 
      // listBox_Dependencies
      // 
      this.listBox_Dependencies.Dock = DockStyle.Bottom;
      this.listBox_Dependencies.Height = 100;
      this.listBox_Dependencies.Name = "listBox_Dependencies";
      this.listBox_Dependencies.TabIndex = 1;
      // 
      // ResourceManagerTabPage
      // 
      this.Controls.Add(this.listView_Resources);
      this.Controls.Add(this.splitter_Dependencies);
      this.Controls.Add(this.listBox_Dependencies);
      this.Name = "ResourceManagerTabPage";
      this.Size = new Size(605, 423);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
