using System.Drawing;
using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// The F2 key mark shown beside the tip that F2 parameterizes a value.
    /// </summary>
    public class AAF2Tip : Label
    {
        public AAF2Tip()
        {
            Text = "F2";
            BorderStyle = BorderStyle.FixedSingle;
            TextAlign = ContentAlignment.MiddleCenter;
            Font = new Font(Font, FontStyle.Bold);
        }
    }
}
