using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// The program's label.
    /// </summary>
    public class AALabel : Label
    {
    }
}
