// Stand-in for the engine maker's RCHostManaged library (not served by any registry): the window
// message and data block identifiers the viewer handles, valued as ActionConsole's constants.
namespace RCHostManaged
{
  public enum RCMessageID
  {
    WM_COPYDATA = 0x004A,
    LOG_CONTENT = 0x0000EE32,
    RESOURCEVIEWER_INFORMATION = 0x00024EE7
  }
}
