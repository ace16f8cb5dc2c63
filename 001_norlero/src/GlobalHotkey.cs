using System;
using System.Security.Permissions;
using System.Windows.Forms;
using norlero.WizardLibrary;
using NativeMethods = norlero.WizardLibrary.NativeMethods;

namespace norlero {
    internal class GlobalHotkey : IMessageFilter {
        public enum KeyModifiers : int {
            NOMOD = 0,
            ALT = 1,
            CTRL = 2,
            SHIFT = 4,
            WIN = 8
        }
        public const int WM_HOTKEY_MSG_ID = 0x0312;
        private KeyModifiers _modifier;
        private Keys _key;
        private IntPtr _hWnd;
        private int _id;
        public event EventHandler HotKeyPressed;

        public GlobalHotkey(KeyModifiers modifier, Keys key, IntPtr handle) {
            _modifier = modifier;
            _key = key;
            _hWnd = handle;
            
            _id = this.GetHashCode();
            Register();
            Application.AddMessageFilter(this);
        }

        ~GlobalHotkey() {
            //After the object is destroyed
            //Clean Up
            Application.RemoveMessageFilter(this);
            Unregister();
        }


        // Implement the method from IMessageFilter interface
#pragma warning disable RCS1046
        public bool PreFilterMessage(ref Message m)
#pragma warning restore RCS1046
        {
            if (m.Msg == WM_HOTKEY_MSG_ID && m.WParam.ToInt32() == _id) {
                //fire event
                HotKeyPressed?.Invoke(this, new EventArgs());
                return true;
            }
            return false;        
        }


        // register our hotkey
        public void Register() {
            //VK_0 - VK_9 and VK_A - VK_Z match their ASCII counterparts
            if (_key == Keys.None) {
                return;
            }

            int modifier = (int)_modifier;
            int key = (int)_key;

            try {
                if (!NativeMethods.User32.RegisterHotKey(_hWnd, _id, modifier, key)) {
                    throw new ApplicationException("Hotkey allready in use");
                }
            } catch (Exception ex) {
                Database.InsertEvent("GlobalHotkey.Register: " + ex.Message, "wizard", "me", true);
            }
        }

        // unregister our hotkey
        public void Unregister() {
            //clean up after ourselves
            NativeMethods.User32.UnregisterHotKey(_hWnd, _id);
        }

        // calculate a unique ID for this hotkey object.
        // so that this may be used within a collection object without collisions.
#pragma warning disable RCS1046
        public override int GetHashCode()
#pragma warning restore RCS1046
        {
            //unique id for 2 independand Keys
            return (int)_modifier ^ (int)_key ^ _hWnd.ToInt32();
        }
    }
}
