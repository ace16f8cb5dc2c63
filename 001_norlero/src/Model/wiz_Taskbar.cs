/*
 * Reads the Windows taskbar's screen edge, bounds and auto-hide and always-on-top flags once, in
 * the constructor. It finds the Shell_TrayWnd window and sends it two SHAppBarMessage queries. The
 * values never change afterwards, so a new instance is needed to see later changes.
 */
using System;
using System.Drawing;
using norlero.WizardLibrary.NativeMethods;
using static norlero.WizardLibrary.NativeMethods.Shell32;

namespace norlero.Model
{
    public sealed class wiz_Taskbar
    {
        const string ClassName = "Shell_TrayWnd";

        public Rectangle Bounds { get; private set; }

        public TaskbarPosition Position { get; private set; }

        public Point Location
        {
            get { return Bounds.Location; }
        }

        public Size Size
        {
            get { return Bounds.Size; }
        }

        public bool AlwaysOnTop { get; private set; }

        public bool AutoHide { get; private set; }

        public wiz_Taskbar()
        {
            try
            {
                var taskbarHandle = User32.FindWindow(ClassName, null);

                var data = new APPBARDATA();
                data.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(APPBARDATA));
                data.hWnd = taskbarHandle;
                // A zero return means the position query failed, and throwing here sends that case
                // into the catch below.
                var result = Shell32.SHAppBarMessage((ABM.GetTaskbarPos), ref data);
                if (result == IntPtr.Zero)
                {
                    throw new InvalidOperationException();
                }

                Position = (TaskbarPosition)data.uEdge;
                Bounds = Rectangle.FromLTRB(data.rc.left, data.rc.top, data.rc.right, data.rc.bottom);
                // cbSize is set again because the state query reuses the same struct the position
                // query just filled.
                data.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(APPBARDATA));
                result = Shell32.SHAppBarMessage((ABM.GetState), ref data);
                // The state result is a bit set. For example, a value with both ABS flag bits set
                // makes AlwaysOnTop and AutoHide both true.
                var state = result.ToInt32();
                AlwaysOnTop = ((state & (int)ABS.ALWAYSONTOP) == (int)ABS.ALWAYSONTOP);
                AutoHide = ((state & (int)ABS.AUTOHIDE) == (int)ABS.AUTOHIDE);
            }
            catch(Exception)
            {
                // On any failure only Position is marked Unknown. Anything not yet assigned keeps
                // its default (empty Bounds, false flags), so callers should check Position first.
                Position = TaskbarPosition.Unknown;
            }
        }
    }
}
