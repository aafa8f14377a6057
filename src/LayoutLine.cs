using System.Windows.Forms;

namespace MMOEctypeEditor
{
    /// <summary>
    /// A connection drawn on the panel from one layout button to another; Drawing while it
    /// follows the mouse, Finished once its end button is clicked.
    /// </summary>
    public class LayoutLine
    {
        public enum LineState
        {
            Drawing,
            Finished
        }

        public Button start;

        public Button to;

        public LineState state;
    }
}
