using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// The program's check box.
    /// </summary>
    public class AACheckBox : CheckBox
    {
    }
}
