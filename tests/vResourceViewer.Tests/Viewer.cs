using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using vResourceViewer.Classes;
using vResourceViewerBase80.Classes;
using vResourceViewerBase80.Controls;

// The viewer keeps static state (managers, current resource, protocol version).
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace vResourceViewer.Tests
{
  /// <summary>
  /// Opens the main window as the program does and drives it: engine blocks go to the window's
  /// message handling, timers tick, events are raised as the user's input raises them.
  /// </summary>
  sealed class Viewer : IDisposable
  {
    const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

    public readonly MainForm Form;
    public readonly MasterPanel Panel;

    public Viewer()
    {
      ResourceManager.Manager.Clear();
      ResourceManager.PROTOCOL_VERSION = 0;
      ResourceInfo.CurrentResource = null;
      Form = new MainForm();
      Form.Show();
      Application.DoEvents();
      Panel = (MasterPanel)Form.Controls["masterPanel"];
    }

    public void Dispose()
    {
      Form.Close();
      Form.Dispose();
    }

    /// <summary>A WM_COPYDATA block, handed to the main window as an engine sends it.</summary>
    public void Send(int blockType, byte[] data)
    {
      COPYDATASTRUCT block;
      block.iBlockType = new IntPtr(blockType);
      block.iDataSize = data.Length;
      block.iDataPtr = Marshal.AllocHGlobal(data.Length + 1);
      Marshal.Copy(data, 0, block.iDataPtr, data.Length);
      IntPtr blockPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COPYDATASTRUCT)));
      Marshal.StructureToPtr(block, blockPtr, false);
      try
      {
        Message m = Message.Create(Form.Handle, ActionConsole.WM_COPYDATA, IntPtr.Zero, blockPtr);
        Call(Form, "WndProc", m);
      }
      finally
      {
        Marshal.FreeHGlobal(blockPtr);
        Marshal.FreeHGlobal(block.iDataPtr);
      }
    }

    public void Log(string text)
    {
      Send(ActionConsole.DATABLOCKTYPE_LOGWIN, Encoding.ASCII.GetBytes(text));
    }

    /// <summary>Delivers a snapshot written in the target stand-in's text format.</summary>
    public void Snapshot(params string[] lines)
    {
      Send(ActionConsole.DATABLOCKTYPE_RESOURCES, TargetStandIn.Snapshot.Build(lines));
    }

    /// <summary>Delivers a snapshot and lets the update timer show it.</summary>
    public void Show(params string[] lines)
    {
      Snapshot(lines);
      Tick();
    }

    public void Tick(string timer = "timerViewUpdate")
    {
      Call(Get<Timer>(Panel, timer), "OnTick", EventArgs.Empty);
      Application.DoEvents();
    }

    public TabPage Tab(string text)
    {
      return Panel.tabControl.TabPages.Cast<TabPage>().FirstOrDefault(page => page.Text == text);
    }

    public T Control<T>(string name) where T : Control
    {
      return (T)Panel.Controls.Find(name, true).Single();
    }

    public T Item<T>(string name) where T : ToolStripItem
    {
      return Get<T>(Panel, name);
    }

    public static T Get<T>(object owner, string field)
    {
      return (T)owner.GetType().GetField(field, Hidden).GetValue(owner);
    }

    /// <summary>Calls a method that is not public, such as the On... method that raises an event.</summary>
    public static object Call(object owner, string method, params object[] args)
    {
      return owner.GetType().GetMethods(Hidden).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(owner, args);
    }
  }
}
