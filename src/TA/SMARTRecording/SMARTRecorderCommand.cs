using Automation.Core.TaskModel.CommandModel;
using Automation.ObjectModel;
using System;

namespace TA.SMARTRecording
{
    /// <summary>
    /// The object a SMART-recorded command acts on, as far as its command keeps it.
    /// </summary>
    internal class AASmartObject
    {
        public AAOABTechnologyType Technology { get; set; }
    }

    /// <summary>
    /// A SMART-recorded command: MyCommand is loaded into the recorded object it acts on.
    /// </summary>
    internal class SMARTRecorderCommand
    {
        /// <summary>
        /// The command parameter that keeps the recorded object's technology.
        /// </summary>
        public const string TechnologyParameter = "Technology";

        public SMARTRecorderCommand()
        {
            AASmartObject = new AASmartObject();
        }

        public ICommand MyCommand { get; set; }

        public AASmartObject AASmartObject { get; private set; }

        /// <summary>
        /// Reads the recorded object from MyCommand's parameters; a command that keeps no (or an
        /// unknown) technology is taken as recorded in a Windows Forms window.
        /// </summary>
        public void LoadCommand()
        {
            AAOABTechnologyType technology;
            string text = Convert.ToString(MyCommand.GetParameter(TechnologyParameter));
            AASmartObject = new AASmartObject
            {
                Technology = Enum.TryParse(text, true, out technology) ? technology : AAOABTechnologyType.WINFORM
            };
        }
    }
}
