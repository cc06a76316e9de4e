/*
 * Value-type record of a tracker's address, user name and password, exposed through plain get/set
 * properties. SystemType always reports IMSType.Jira, the kind that code working through typeInfo
 * can read.
 */
using System.Net.NetworkInformation;
using System.Windows.Forms;
namespace TA.Main
{
    /// <summary>
    /// As a struct, assignment copies all three fields, so changing a property on a copy leaves the
    /// original unchanged. A default instance has all three strings null.
    /// </summary>
    public struct JiraInfo : typeInfo
    {
        private string url;
        private string username;
        private string password;
        public string URL
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        /// <summary>
        /// Read-only with a fixed value, so every instance reports the same type regardless of its
        /// field contents.
        /// </summary>
        public IMSType SystemType
        {
            get
            {
                return IMSType.Jira;
            }
        }
    }
}
