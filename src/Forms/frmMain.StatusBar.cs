using System.Threading;
using System.Windows.Forms;

using MT.WindowsUI.NavigationPane;
using TubeBox.ConfigurationComponent;
using TubeBox.Language;
using TubeBox.Properties;

namespace TubeBox.Forms
{
    public partial class frmMain
    {
        /// <summary>Sets the text of the status line.</summary>
        /// <remarks>Can be used from an arbitrary thread.</remarks>
        private void SetStatusStripInfoText(string text)
        {
            //Post statusstripchange to Ui-Thread
            _syncCtx.Send(unusedObject =>
            {
                // Send blocks the calling thread until the label is set on the UI thread.
                tsslInfo.Text = text;
            }, null);
        }
        
        /// <summary>Enables/Disables the progressar on the status line.</summary>
        /// <remarks>Can be used from an arbitrary thread.</remarks>
        private void SetStatusStripProgressBarState(bool enabled)
        {
            //Post statusstripchange to Ui-Thread
            _syncCtx.Send(unusedObject =>
            {
                if (enabled)
                {
                    // Marquee style is set before the bar becomes visible, and Blocks only after
                    // it is hidden, so the switch is never visible.
                    tspbProgress.Style = ProgressBarStyle.Marquee;
                    tspbProgress.Visible = true;
                }
                else
                {
                    tspbProgress.Visible = false;
                    tspbProgress.Style = ProgressBarStyle.Blocks;
                }

            }, null);
        }
    }
}
