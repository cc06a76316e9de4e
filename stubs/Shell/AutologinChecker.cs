// Stand-in for the Windows station checks of the auto-login (whether the program was started on
// a locked station by the bot agent). No station can be locked here; the details file in the
// application data folder names the user and machine the agent last ran as, and a match is a run
// by that same user on that same machine.
using Automation.Common;
using System;
using System.IO;

namespace TA.Main
{
    internal class AutologinChecker
    {
        private static string DetailsFilePath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), "BotAgentDetails.txt"); }
        }

        private static string CurrentAgent
        {
            get { return Environment.MachineName + "\\" + Environment.UserName; }
        }

        /// <summary>
        /// Whether the station this runs on is locked (never here).
        /// </summary>
        public bool BOTAgentNameExistInLockedStation()
        {
            return false;
        }

        /// <summary>
        /// Writes the details file for the current user and machine.
        /// </summary>
        public void BOTAgentDetailFile()
        {
            File.WriteAllText(DetailsFilePath, CurrentAgent);
        }

        public bool BOTAgentMatchFromDetailsFile()
        {
            return File.Exists(DetailsFilePath) && File.ReadAllText(DetailsFilePath).Trim() == CurrentAgent;
        }
    }
}
