/*
 * Shows player HTML in a browser that fills a fixed tool window, so the player can be viewed at a
 * chosen size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TubeBox {
  public partial class frmPreview : Form {

    #region Constructor
    public frmPreview(string playerHtml, Size size, string title) {

      Font = SystemFonts.MessageBoxFont;
      InitializeComponent();

      // Set after InitializeComponent, so it replaces the designer's 288x262 size.
      Size = size;
      Text = title;

      // wrap html for normalization
      wbrPreview.DocumentText = Util.WrapHtml(playerHtml, 0, 0);

    } // frmPreview
    #endregion

    #region Events
    private void frmPreview_Resize(object sender, EventArgs e) {
      // Each resize replaces the given title with the outer size, e.g. {Width=300, Height=250}.
      Text = Size.ToString();
    } // frmPreview_Resize
    #endregion

  } // frmPreview
} // TubeBox
