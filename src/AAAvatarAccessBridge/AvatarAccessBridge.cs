using Automation.Core.CommonFiles.Avatar;
using System.Collections.Generic;
using System.Drawing;

namespace AAAvatarAccessBridge
{
    /// <summary>
    /// Reads and changes a task's picture store. Changes are kept apart until SaveAvatarFile
    /// writes them into the store.
    /// </summary>
    public class AvatarAccessBridge
    {
        private readonly Avatar avatar;
        private readonly Dictionary<string, Image> pending = new Dictionary<string, Image>();

        public AvatarAccessBridge(Avatar avatar)
        {
            this.avatar = avatar;
        }

        public void UpdateAvatarImage(string avatarId, Bitmap image)
        {
            pending[avatarId ?? string.Empty] = image;
        }

        public void SaveAvatarFile()
        {
            foreach (KeyValuePair<string, Image> entry in pending)
            {
                avatar.Images[entry.Key] = entry.Value;
            }
            pending.Clear();
        }

        /// <summary>
        /// The picture stored for the object's avatar, or null when there is none.
        /// </summary>
        public Image GetObjectImageFromObjectID(string avatarId, string objectId)
        {
            Image image;
            return avatar.Images.TryGetValue(avatarId ?? string.Empty, out image) ? image : null;
        }
    }
}
