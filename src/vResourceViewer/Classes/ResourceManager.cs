using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using vResourceViewer.Controls;			// for resource manager pages

namespace vResourceViewer.Classes
{
	/// <summary>
	/// All information about a resource manager. Also contains a list of resources currently created for this manager
	/// </summary>
	public class ResourceManager
	{
		public String Name;										// name of resource manager
		public ResourceManagerTabPage Control;					// control which displays the name and statistics of this resource manager

		static public float GlobalTime  = 0.0f;
		public bool Dirty = true;								// if a ResourceManager is dirty we have to resort

		uint iColorRef;
		public uint iMemLimit;
		public uint iCurrentSysMemUsage;
		public uint iCurrentGPUMemUsage;
		public uint iCurrentDependentSysMemUsage;
		public uint iCurrentDependentGPUMemUsage;
		public uint iCurrentResourceCount;
		public uint iCurrentLoadedResourceCount;

		public ArrayList ResourceList = new ArrayList(128);		// all resource infos of this resource manager

		Color _cachedColor = Color.Black;
		static public ImageList _solidColorList = null;
		int _imageIndex = -1;
		Bitmap _iconBitmap = null;

		/// <summary>Image list holding the icons of all resource managers</summary>
		static public ImageList SolidColorList {
			get { if (_solidColorList == null) _solidColorList = new ImageList(); return _solidColorList; }
			set { _solidColorList = value; }
		}

		/// <summary>Icon representing the resource manager based on the RM color</summary>
		public Bitmap IconBitmap { get {
				// The shared list is fetched first, so a lazily created list is the one that
				// receives this icon.
				ImageList displayIcons = SolidColorList;

				// The icon is built once per color. The ColorRef setter clears _iconBitmap, so the
				// next read builds a new icon and adds another image to the shared list.
				if (this._iconBitmap==null) {
					this._iconBitmap = new Bitmap(24, 24, PixelFormat.Format24bppRgb);
					for (int j = 0; j < 24; j++) {
						for (int i = 0; i < 24; i++) {
							// One-pixel black border around a 22x22 fill of GraphColor.
							if (i == 0 || i == 23 || j == 0 || j == 23)
								this._iconBitmap.SetPixel(i, j, Color.Black);
							else
								this._iconBitmap.SetPixel(i, j, GraphColor);
						}
					}
					// This records where the icon sits in the shared list. ImageIndex returns this
					// value.
					_imageIndex = displayIcons.Images.Add(this._iconBitmap, Color.Transparent);
				}
				return this._iconBitmap;
			}
		}
		/// <summary>
		/// IconBitmap is read only for its side effect, so the icon exists and is registered before
		/// the index is returned.
		/// </summary>
		public int ImageIndex { get { Bitmap b = this.IconBitmap; return this._imageIndex; } }

		public ResourceManager(String name) { this.Name = name; }

		/// <summary>Look if this resource manager already has this resource, identified by its ID</summary>
		/// <param name="iID">ID of the resource</param>
		/// <returns></returns>
		public ResourceInfo FindResourceByID(UInt64 iID)
		{
			foreach(ResourceInfo info in this.ResourceList)
				if (info.resourceID == iID)
					return info;
			return null;
		}
		/// <summary>
		/// Managers are searched in Manager order, and the first match wins.
		/// </summary>
		static public ResourceInfo GlobalFindResourceByID(UInt64 iID)
		{
			foreach(ResourceManager manager in Manager) {
				ResourceInfo info = manager.FindResourceByID(iID);
				if(info != null) return info;
			}
			return null;
		}

		/// <summary>Look if this resource manager already has this resource, identified by it's name, exclusive all the ones never touched in BeginUpdate()</summary>
		/// <param name="name">Name of the resource</param>
		/// <returns></returns>
		ResourceInfo GetResourceByName(String name)
		{
			foreach(ResourceInfo info in this.ResourceList)
				if (!info.bHandled && info.Name == name)
					return info;
			return null;
		}
		/// <summary>
		/// Entries already handled this cycle are skipped, so each entry matches at most once per
		/// update cycle. A second report with the same ID in one cycle creates a new entry.
		/// </summary>
		ResourceInfo GetResourceByID(UInt64 id)
		{
			foreach(ResourceInfo info in this.ResourceList)
				if (!info.bHandled && info.resourceID == id)
					return info;
			return null;
		}

		/// <summary>Begin a new viewer update. This one will clear the dependent memory usage and clears the handled flag of all currently managed resources</summary>
		/// <remarks>This two things are necessary to accurately determine that this resource is not outdated and is removed due to this fact in EndUpdate()</remarks>
		public void BeginUpdate()
		{
			// These totals are rebuilt from scratch by the UpdateResource calls of this cycle.
			// Zeroing them here keeps them from accumulating across cycles.
			iCurrentDependentSysMemUsage = 0;
			iCurrentDependentGPUMemUsage = 0;
			iCurrentSysMemUsage = 0;
			iCurrentGPUMemUsage = 0;
			iCurrentResourceCount = 0;
			iCurrentLoadedResourceCount = 0;
			// Dirty is set again only when UpdateResource adds an entry or EndUpdate removes one.
			Dirty = false;		// always set as not dirty (is set in the remove only -> not always called)

			// Clearing the flag marks every entry for removal in EndUpdate unless it is reported
			// during this cycle.
			foreach(ResourceInfo info in this.ResourceList)
				info.bHandled = false;
			// Control must be assigned before an update cycle starts. It is dereferenced here, in
			// UpdateResource and in EndUpdate.
			Control.BeginUpdate();
		}

		/// <summary>Update statistics for this resource and find old one or if necesarry create a new one (does some sorting and optimizing)</summary>
		/// <param name="info">Resouce info used for the update</param>
		public void UpdateResource(ResourceInfo info)
		{
			/// updated overall resource manager memory stats
			iCurrentDependentSysMemUsage += info.iDependentSysMemSize;
			iCurrentDependentGPUMemUsage += info.iDependentGPUMemSize;
			iCurrentSysMemUsage += info.iSysMemSize;
			iCurrentGPUMemUsage += info.iGPUMemSize;

			/// does a resource with this id already exist?
			ResourceInfo managedInfo = this.GetResourceByID(info.resourceID);

			// If this is a new resource create a new one
			if(managedInfo==null)
			{
				// A new entry gets its parent and list item before it joins ResourceList.
				managedInfo = ResourceInfo.CreateInfoInstance();
				managedInfo.ParentManager = this;
				managedInfo.ListItem = Control.CreateListItem(managedInfo);
				this.ResourceList.Add(managedInfo);
				Dirty = true;		// requires a resort
			}
			// The flag is set after Set, so EndUpdate keeps this entry and later lookups in this
			// cycle skip it.
			managedInfo.Set(info);
			managedInfo.bHandled = true;
			
			// new one must be sorted
			Control.NeedsResort = true;

			// update manager counter
			iCurrentResourceCount++;
			// Loaded is read after Set, so it reflects this report.
			if(managedInfo.Loaded) iCurrentLoadedResourceCount++;
		}

		/// <summary>End a statistics update process. Does some optimizing</summary>
		public void EndUpdate()
		{
			// Index loop with r-- after RemoveAt, so the element shifted into slot r is also
			// checked. A foreach here would throw when the list is modified.
			for(int r=0; r<this.ResourceList.Count; r++)
			{
				ResourceInfo info = (ResourceInfo)ResourceList[r];
				if (!info.bHandled)
				{
                    // Every entry not reported since BeginUpdate is released, dropped from the
                    // list and removed from the page.
                    ResourceInfo.RemoveInfoInstance(info);
					ResourceList.RemoveAt(r); r--;
					Dirty = true;		// requires a resort
					Control.RemoveListItem(info);
				}
			}
			Control.EndUpdate();
		}

		static public ResourceManager GetByName(String name)
		{
			foreach(ResourceManager manager in ResourceManager.Manager)
				if (manager.Name == name)
					return manager;
			return null;
		}

		/// <summary>Disables the detailed info of all resources of this manager</summary>
		/// <returns>number of resources which had detailed info removed</returns>
		public int RemoveDetailedInfo()
		{
			int iCnt = 0;
			foreach(ResourceInfo info in this.ResourceList)
				if (info.ShowDetailedInfo)
				{
					info.ShowDetailedInfo = false;
					iCnt++;
				}
			return iCnt;
		}

		/// <summary>Disables the detailed info of all resources of all managers</summary>
		/// <returns>number of resources which had detailed info removed</returns>
		static public int GlobalRemoveDetailedInfo()
		{
			int iCnt = 0;
			foreach(ResourceManager manager in ResourceManager.Manager)
				iCnt+=manager.RemoveDetailedInfo();
			return iCnt;
		}

		/// <summary>Protocol version this viewer is compiled for.</summary>
		static public int PROTOCOL_VERSION=0;
		/// <summary>Protocol version of data received from the console.</summary>
		static public int PROTOCOL_VERSION_CURRENT=1;

		/// <summary>List of all managers (shared between all instances of this viewer)</summary>
		static public ArrayList Manager = new ArrayList(64);
		public Color GraphColor { get { return this._cachedColor; } }

		/// <summary>
		/// The low byte is red, the next byte green and the next blue; the top byte is ignored. For
		/// example, 0x00336699 gives R=0x99, G=0x66, B=0x33. A change resets the icon and index so
		/// they are rebuilt in the new color.
		/// </summary>
		public uint ColorRef { get { return this.iColorRef; } set { if (this.iColorRef != value) {
			this.iColorRef = value; this._iconBitmap = null;
			this._imageIndex = -1;
			this._cachedColor = Color.FromArgb((int)(this.iColorRef&0xFF), (int)((this.iColorRef>>8)&0xFF), (int)((this.iColorRef>>16)&0xFF));
			} } }
		/// <summary>
		/// Dependent system memory as a share of iMemLimit, with one decimal, e.g. 512 of 2048
		/// gives "25.0 %" depending on culture. A zero limit shows "-" rather than dividing by
		/// zero.
		/// </summary>
		public string UsageString { get { if (this.iMemLimit==0) return "-"; return ((float)this.iCurrentDependentSysMemUsage/this.iMemLimit).ToString("P1"); } }
	}
}
