using System.Collections.Generic;
using System.Drawing;

namespace Automation.Core.CommonFiles.Avatar
{
    /// <summary>
    /// A task's picture store ("avatar"): the pictures of the windows and objects its commands act
    /// on, by avatar id.
    /// </summary>
    public class Avatar
    {
        /// <summary>
        /// How an avatar's window is found again: by its window handle, or by its process.
        /// </summary>
        public enum AvatarTypes
        {
            Hwnd,
            Process
        }

        public Avatar()
        {
            Images = new Dictionary<string, Image>();
        }

        public Dictionary<string, Image> Images { get; }
    }
}
