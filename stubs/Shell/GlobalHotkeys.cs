// Stand-in for the Windows shell's system-wide hotkeys (user32 RegisterHotKey/UnregisterHotKey).
// It keeps the registrations of this program's windows (one key combination per owner, once)
// and refuses a combination that is already registered; no key press reaches it under Mono, so
// a registered hotkey never fires.
using System;
using System.Collections.Generic;

namespace Shell
{
    internal static class GlobalHotkeys
    {
        private static readonly Dictionary<Tuple<IntPtr, int>, Tuple<int, int>> registered = new Dictionary<Tuple<IntPtr, int>, Tuple<int, int>>();

        public static bool Register(IntPtr handle, int id, int modifiers, int key)
        {
            lock (registered)
            {
                Tuple<int, int> combination = Tuple.Create(modifiers, key);
                if (registered.ContainsValue(combination) || registered.ContainsKey(Tuple.Create(handle, id)))
                {
                    return false;
                }
                registered[Tuple.Create(handle, id)] = combination;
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
    }
}
