// Stand-in for the Windows shell's system-wide hotkeys (user32 RegisterHotKey/UnregisterHotKey).
// It keeps the registrations of this program's windows (one key combination per owner and id)
// and refuses a combination that is already registered; a window that no longer exists loses its
// hotkeys. No key press from other programs reaches it under Mono, so it watches the program's
// own windows: a key pressed in one of them that makes a registered combination is taken from
// that window and handed to the owner's thread as WM_HOTKEY (wParam the id, lParam the modifiers
// and the key), run through the message filters as its message loop would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Shell
{
    internal static class GlobalHotkeys
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_HOTKEY = 0x312;

        private static readonly Dictionary<Tuple<IntPtr, int>, Tuple<int, int>> registered = new Dictionary<Tuple<IntPtr, int>, Tuple<int, int>>();
        private static KeyWatcher watcher;

        public static bool Register(IntPtr handle, int id, int modifiers, int key)
        {
            lock (registered)
            {
                foreach (Tuple<IntPtr, int> gone in registered.Keys.Where(k => Control.FromHandle(k.Item1) == null).ToList())
                {
                    registered.Remove(gone);
                }
                Tuple<int, int> combination = Tuple.Create(modifiers, key);
                if (registered.ContainsValue(combination) || registered.ContainsKey(Tuple.Create(handle, id)))
                {
                    return false;
                }
                registered[Tuple.Create(handle, id)] = combination;
                if (watcher == null)
                {
                    watcher = new KeyWatcher();
                    Application.AddMessageFilter(watcher);
                }
                return true;
            }
        }

        public static void Unregister(IntPtr handle, int id)
        {
            lock (registered)
            {
                registered.Remove(Tuple.Create(handle, id));
            }
        }

        /// <summary>
        /// Sees the key presses of the program's windows.
        /// </summary>
        private class KeyWatcher : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                {
                    return false;
                }
                Keys pressed = Control.ModifierKeys;
                int modifiers = ((pressed & Keys.Alt) != 0 ? 1 : 0) | ((pressed & Keys.Control) != 0 ? 2 : 0) | ((pressed & Keys.Shift) != 0 ? 4 : 0);
                int key = m.WParam.ToInt32() & 0xFFFF;
                Tuple<IntPtr, int> hotkey;
                lock (registered)
                {
                    hotkey = registered.Where(r => r.Value.Equals(Tuple.Create(modifiers, key))).Select(r => r.Key).FirstOrDefault();
                }
                Control owner = hotkey == null ? null : Control.FromHandle(hotkey.Item1);
                if (owner == null)
                {
                    return false;
                }
                IntPtr lParam = (IntPtr)(modifiers | (key << 16));
                MethodInvoker post = () =>
                {
                    Message message = Message.Create(hotkey.Item1, WM_HOTKEY, (IntPtr)hotkey.Item2, lParam);
                    Application.FilterMessage(ref message);
                };
                if (owner.InvokeRequired)
                {
                    owner.BeginInvoke(post);
                }
                else
                {
                    post();
                }
                return true;
            }
        }
    }
}
