/*
 * Holds one resource record read from a binary stream, exposes its fields as display strings for a
 * list view, and recycles records through a static pool. ReadFromStream fills the fields in the
 * writer's exact order and, when asked, resolves dependent IDs to records through
 * ResourceManager.GlobalFindResourceByID. Set copies such a record into one bound to a list item.
 * CreateInfoInstance and RemoveInfoInstance move records out of and into the pool by switching
 * Alive, which clears links when turned off. A static current selection raises
 * OnSelectedResourceChanged on each assignment, and ShowDetailedInfo asks the host through
 * ActionConsole to start or stop updates for one resource.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace vResourceViewer.Classes
{
    public class ResourceInfo
    {
        public ResourceManager ParentManager = null;

        // base data
        public String _name = null;
        public ulong resourceID;
        public uint iStatus;
        public ResourceStatus eStatus;
        public int iRefCount;
        public uint iSysMemSize;
        public uint iGPUMemSize;
        public uint iDependentSysMemSize;
        public uint iDependentGPUMemSize;
        public float fLastUsed;
        public String additionalInfo = "";
        public Controls.ResourceManagerTabPage.ResourceListItem ListItem = null;
        public bool bHandled = true;

        // status
        bool bAlive = false;
        bool bShowDetailedInfo = false;

        // dependencies
        public int iAdditional;
        public int iDependentCount;
        public ResourceInfo[] dependentResources = null;

        // resource info cache
        static System.Collections.ArrayList _globalInfoCache = new System.Collections.ArrayList(256);

        public enum ResourceStatus
        {
            Unloaded = 0,
            Loaded = 1,
            Loading = 2,
            Queued = 3,
            Missing = 4
        }

        public static event EventHandler OnSelectedResourceChanged;

        /// <summary>
        /// Shared by all instances; the setter notifies subscribers even when the same value is
        /// assigned again, which ShowDetailedInfo relies on.
        /// </summary>
        static ResourceInfo _currentResource = null;

        public int DependentResourceCount
        {
            // Gives 0 for a null array, so ReadFromStream can compare counts without its own null
            // check.
            get { return (dependentResources!=null) ? dependentResources.Length : 0; }
        }
    
        public static ResourceInfo CurrentResource 
        { 
            get 
            { 
                return _currentResource; 
            }

            set 
            {
                _currentResource = value;
                // The sender passed is the new selection, which may be null, not the object being
                // changed.
                if (OnSelectedResourceChanged != null) OnSelectedResourceChanged(value, EventArgs.Empty);
            }
        }

        #region Serialize
        /// <summary>
        /// Copies fields from another record and refreshes the list item. ListItem must be set, or
        /// this throws. dependentResources is copied, because the source may be the pooled reading
        /// record that reuses its array for the next record.
        /// </summary>
        public void Set(ResourceInfo other)
        {
            Name = other.Name;
            resourceID = other.resourceID;
            iStatus = other.iStatus;
            eStatus = other.eStatus;
            iRefCount = other.iRefCount;
            iDependentSysMemSize = other.iDependentSysMemSize;
            iDependentGPUMemSize = other.iDependentGPUMemSize;
            iSysMemSize = other.iSysMemSize;         
            iGPUMemSize = other.iGPUMemSize;
            fLastUsed = other.fLastUsed;
            additionalInfo = other.additionalInfo;
        
            iAdditional = other.iAdditional;
            iDependentCount = other.iDependentCount;
            dependentResources = (other.dependentResources == null) ? null : (ResourceInfo[])other.dependentResources.Clone();

            ListItem.UpdateInfo(this);
        }

        public virtual void ReadFromStream(BinaryReader r, bool bReadDependent)
        {
            // The name comes first as a zero-terminated byte string; every later read depends on
            // the fields keeping this order.
            Name = HelperReadString(r);

            // Protocol 0 streams carry no ID, so one is derived from the name hash; because Name
            // returns "<no name>" for empty names, all unnamed records then get the same ID.
            if (ResourceManager.PROTOCOL_VERSION >= 1)
                resourceID = r.ReadUInt64();
            else
                resourceID = (ulong)Name.GetHashCode();

            iStatus = r.ReadUInt32();
            // The raw number is kept in iStatus; values outside 0..4 still cast, and Status then
            // prints them as numbers.
            eStatus = (ResourceStatus)iStatus;
            iRefCount = r.ReadInt32();

            // Protocol 1 adds GPU and dependent sizes; older streams carry only the system memory
            // size, and the other three are zeroed.
            if (ResourceManager.PROTOCOL_VERSION >= 1)
            {
                iSysMemSize = r.ReadUInt32();
                iGPUMemSize = r.ReadUInt32();
                iDependentSysMemSize = r.ReadUInt32();
                iDependentGPUMemSize = r.ReadUInt32();
            }
            else
            {
                iSysMemSize = r.ReadUInt32();
                iDependentSysMemSize = iDependentGPUMemSize = iGPUMemSize = 0;
            }

            fLastUsed = r.ReadSingle();
            iAdditional = r.ReadInt32();

            // A length larger than the remaining bytes throws InvalidDataException before any
            // chars are read; a zero or negative length gives an empty string.
            if (iAdditional > BytesLeft(r))
                throw new InvalidDataException("Additional info length exceeds the record data.");

            if (iAdditional > 0)
                additionalInfo = new string(r.ReadChars(iAdditional));
            else
                additionalInfo = "";

            // The count is always read so the stream stays aligned, even when dependents are
            // skipped.
            iDependentCount = r.ReadInt32();

            if (bReadDependent)
            {
                // Each dependent is an 8-byte ID, so 3 dependents need at least 24 bytes left; the
                // long cast keeps the product from overflowing int.
                if (iDependentCount < 0 || (long)iDependentCount * sizeof(ulong) > BytesLeft(r))
                    throw new InvalidDataException("Dependent resource count exceeds the record data.");

                // A new array is made only when the count changes; an array of the right size is
                // overwritten in place.
                if (iDependentCount != DependentResourceCount)
                {
                    if (iDependentCount == 0)
                        dependentResources = null;
                    else
                        dependentResources = new ResourceInfo[iDependentCount];
                }

                for (int i = 0; i < iDependentCount; i++ )
                {
                    ulong iDependentID = r.ReadUInt64();
                    // The array holds record references looked up at read time, not the IDs
                    // themselves.
                    dependentResources[i] = ResourceManager.GlobalFindResourceByID(iDependentID);
                }
            }
        }

        /// <summary>
        /// Uses Length and Position, so the base stream must support seeking.
        /// </summary>
        private static long BytesLeft(BinaryReader r)
        {
            return r.BaseStream.Length - r.BaseStream.Position;
        }

        /// <summary>
        /// One scratch buffer shared by all callers, sized to the whole stream so any string inside
        /// it fits.
        /// </summary>
        static char[] tempStringArray = null;

        /// <summary>
        /// Reads bytes up to and including a zero terminator, turning each byte into one char with
        /// no multi-byte decoding; a lone terminator gives "".
        /// </summary>
        public static String HelperReadString(BinaryReader r)
        {
            // check if we need to resize the temporary array
            if (tempStringArray == null || tempStringArray.Length < r.BaseStream.Length)
            {
                tempStringArray = new char[r.BaseStream.Length];
            }

            int i = 0;

            while (true)
            {
                tempStringArray[i] = (char)r.ReadByte();
                if (tempStringArray[i] == 0)
                    break;
                i++;
            }

            if (i == 0)
                return "";

            return new string(tempStringArray, 0, i);
        }

        #endregion

        #region Properties
        public String Name
        {
            // Null or empty stored names read as "<no name>"; _name keeps the raw value and is
            // what the Alive setter clears.
            get { return (_name == null || _name.Length == 0) ? "<no name>" : _name; }
            set { _name = value; }
        }

        public String Status
        {
            get { return eStatus.ToString(); }
        }
    
        public String RefCount
        {
            get { return iRefCount.ToString(); }
        }

        public String SysMemorySize
        { 
            // "N0" uses the current culture's group separator, so 1234567 shows as "1,234,567"
            // under en-US.
            get { return iSysMemSize.ToString("N0"); }
        }

        public String GPUMemorySize
        {
            get { return iGPUMemSize.ToString("N0"); }
        }

        public String DependentSysMemorySize
        {
            get { return iDependentSysMemSize.ToString("N0"); }
        }

        public String DependentGPUMemorySize
        {
            get { return iDependentGPUMemSize.ToString("N0"); }
        }

        public String LastUsed
        {
            // Shows age, not a timestamp: GlobalTime 12.5 with fLastUsed 10.0 gives "2.50".
            get { return (ResourceManager.GlobalTime-fLastUsed).ToString("F2"); }
        }

        public bool Loaded
        {
            get { return eStatus == ResourceStatus.Loaded; }
        }

        public bool Alive
        {
            get { return bAlive; }
            set
            {
                // Acts only on a change. Turning it on resets nothing, because ReadFromStream or
                // Set overwrite the fields afterwards.
                if (bAlive == value) return;
                bAlive = value;

                // Clearing the links means a pooled record keeps no manager, dependents or list
                // item pointing back at it.
                if (!bAlive)
                {
                    // cleanup
                    resourceID = 0;
                    ParentManager = null;
                    additionalInfo = null;
                    dependentResources = null;
                    // Detaches the list item from this record, but this record's ListItem field is
                    // kept.
                    if (ListItem!=null) ListItem.Info = null;
                    _name = null;
                }
            }
        }

        public bool ShowDetailedInfo
        {
            set
            {
                bool bSet = value;
                // The request is forced off unless the record is loaded, alive and has a nonzero
                // ID; asking for On on an unloaded record therefore sends Off if detail was on, or
                // nothing otherwise.
                if (!Loaded || !Alive || resourceID==0) bSet = false;
                if (bShowDetailedInfo == bSet) return;

                bShowDetailedInfo = bSet;

                // tell the host to start or stop sending resource updates

                String action = "QueryResourceInfo 0x" + resourceID.ToString("X") + (bShowDetailedInfo ? " On" : " Off");
                // Kept out of the command history, and asks for an immediate viewer update after
                // it.
                vResourceViewerBase80.Classes.ActionConsole.SendActionString(action, false, true);

                // Reassigning the same value raises OnSelectedResourceChanged, so the detail view
                // picks up the new state.
                if (CurrentResource==this) CurrentResource = CurrentResource;
            }

            get { return bShowDetailedInfo; }
        }
        #endregion

        #region Info cache
        /// <summary>
        /// Takes the most recently returned record, or allocates one when the pool is empty, and
        /// marks it alive before handing it out.
        /// </summary>
        public static ResourceInfo CreateInfoInstance()
        {
            ResourceInfo info;

            if (_globalInfoCache.Count == 0)
                info = new ResourceInfo();
            else
            {
                info = (ResourceInfo) _globalInfoCache[_globalInfoCache.Count-1];
                _globalInfoCache.RemoveAt(_globalInfoCache.Count-1);
            }

            info.Alive = true;
            return info;
        }

        public static void RemoveInfoInstance(ResourceInfo info)
        {
            // Turning Alive off clears the record's links before it is pushed back for reuse.
            info.Alive = false;
            _globalInfoCache.Add(info);
        }
        #endregion
    }
}
