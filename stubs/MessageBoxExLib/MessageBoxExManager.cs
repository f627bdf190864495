// Stand-in for MessageBoxExManager of the third-party library Utils.MessageBoxExLib, written from
// KeepInSync's calls: named message boxes created, found and deleted by name.
using System;
using System.Collections.Generic;

namespace Utils.MessageBoxExLib
{
    public static class MessageBoxExManager
    {
        private static readonly Dictionary<string, MessageBoxEx> _boxes = new Dictionary<string, MessageBoxEx>();

        /// <summary>Creates a box under a name; throws if a box of that name exists.</summary>
        public static MessageBoxEx CreateMessageBox(string name)
        {
            lock (_boxes)
            {
                if (_boxes.ContainsKey(name)) throw new ArgumentException(String.Format("A message box named {0} already exists.", name), "name");
                MessageBoxEx box = new MessageBoxEx(name);
                _boxes.Add(name, box);
                return box;
            }
        }

        /// <summary>The box of that name, or null.</summary>
        public static MessageBoxEx GetMessageBox(string name)
        {
            lock (_boxes)
            {
                MessageBoxEx box;
                return _boxes.TryGetValue(name, out box) ? box : null;
            }
        }

        /// <summary>Forgets the box of that name, so the name can be used again.</summary>
        public static void DeleteMessageBox(string name)
        {
            lock (_boxes)
            {
                _boxes.Remove(name);
            }
        }
    }
}
