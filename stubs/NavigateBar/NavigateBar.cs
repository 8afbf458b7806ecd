// Stand-in for the third-party navigation pane MT.WindowsUI.NavigationPane, which no package
// registry serves. Only the members frmMain calls, working: a strip of buttons at the bottom of
// the bar; a click (or PerformClick) selects a button, shows its related control above the
// strip, hides the other related controls and raises the button's MouseClick.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MT.WindowsUI.NavigationPane
{
    public class NavigateBar : Control
    {
        private int _displayedButtonCount;
        private NavigateBarButton _selectedButton;

        public NavigateBar()
        {
            NavigateBarButtons = new NavigateBarButtonCollection(this);
            NavigateBarColorTable = NavigateBarColorTable.SystemColor;
            NavigateBarButtonHeight = 32;
            BackColor = SystemColors.Control;
        }

        public bool IsCollapsible { get; set; }

        public int NavigateBarButtonHeight { get; set; }

        public int OverFlowPanelHeight { get; set; }

        public NavigateBarColorTable NavigateBarColorTable { get; set; }

        public NavigateBarButtonCollection NavigateBarButtons { get; private set; }

        public int DisplayedButtonCount
        {
            get { return _displayedButtonCount; }
            set
            {
                _displayedButtonCount = Math.Max(0, Math.Min(value, NavigateBarButtons.Count));
                PerformLayout();
            }
        }

        internal NavigateBarButton SelectedButton
        {
            get { return _selectedButton; }
        }

        internal void ButtonAdded(NavigateBarButton button)
        {
            button.Owner = this;
            Controls.Add(button);
            if (button.RelatedControl != null && !Controls.Contains(button.RelatedControl))
            {
                Controls.Add(button.RelatedControl);
            }
            if (_selectedButton == null)
            {
                Select(button);
            }
            else if (button.RelatedControl != null && button.RelatedControl != _selectedButton.RelatedControl)
            {
                button.RelatedControl.Hide();
            }
            PerformLayout();
        }

        internal void Select(NavigateBarButton button)
        {
            _selectedButton = button;
            foreach (NavigateBarButton b in NavigateBarButtons)
            {
                if (b.RelatedControl != null && b.RelatedControl != button.RelatedControl)
                {
                    b.RelatedControl.Hide();
                }
                b.Invalidate();
            }
            if (button.RelatedControl != null)
            {
                button.RelatedControl.Show();
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int shown = _displayedButtonCount > 0 ? _displayedButtonCount : NavigateBarButtons.Count;
            int stripTop = Height - NavigateBarButtonHeight - 1;
            int width = shown > 0 ? (Width - 2) / shown : 0;
            for (int i = 0; i < NavigateBarButtons.Count; i++)
            {
                NavigateBarButton b = NavigateBarButtons[i];
                b.Visible = i < shown || b.IsAlwaysDisplayed;
                b.SetBounds(1 + Math.Min(i, shown - 1) * width, stripTop, width, NavigateBarButtonHeight);
            }
            if (_selectedButton != null && _selectedButton.RelatedControl != null)
            {
                _selectedButton.RelatedControl.SetBounds(1, 1, Width - 2, stripTop - OverFlowPanelHeight - 1);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    public class NavigateBarButtonCollection : Collection<NavigateBarButton>
    {
        private readonly NavigateBar _owner;

        internal NavigateBarButtonCollection(NavigateBar owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, NavigateBarButton item)
        {
            base.InsertItem(index, item);
            _owner.ButtonAdded(item);
        }
    }

    public class NavigateBarButton : Control
    {
        private string _caption;
        private readonly ToolTip _toolTip = new ToolTip();

        public NavigateBarButton(string caption, Image image, Control relatedControl)
        {
            Image = image;
            RelatedControl = relatedControl;
            Caption = caption;
            Cursor = Cursors.Hand;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public new event EventHandler MouseClick;

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                Text = value;
                _toolTip.SetToolTip(this, value);
                Invalidate();
            }
        }

        private Image Image { get; set; }

        internal Control RelatedControl { get; private set; }

        public bool IsAlwaysDisplayed { get; set; }

        public bool IsShowCaption { get; set; }

        internal NavigateBar Owner { get; set; }

        private bool IsSelected
        {
            get { return Owner != null && Owner.SelectedButton == this; }
        }

        public void PerformClick()
        {
            if (Owner != null)
            {
                Owner.Select(this);
            }
            if (MouseClick != null)
            {
                MouseClick(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            PerformClick();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            NavigateBarColorTable colors = Owner != null ? Owner.NavigateBarColorTable : NavigateBarColorTable.SystemColor;
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(r,
                IsSelected ? colors.SelectedBegin : colors.ButtonBegin,
                IsSelected ? colors.SelectedEnd : colors.ButtonEnd, colors.PaintAngle))
            {
                brush.SetBlendTriangularShape(colors.PaintRatio);
                e.Graphics.FillRectangle(brush, r);
            }
            ControlPaint.DrawBorder(e.Graphics, r, colors.Border, ButtonBorderStyle.Solid);

            int x = (Width - (Image != null ? Image.Width : 0)) / 2;
            if (IsShowCaption && !string.IsNullOrEmpty(Caption))
            {
                x = 4;
                TextRenderer.DrawText(e.Graphics, Caption, Font, new Rectangle(x + 28, 0, Width - x - 28, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, x, (Height - Image.Height) / 2, Image.Width, Image.Height);
            }
        }
    }

    public class NavigateBarColorTable
    {
        public static NavigateBarColorTable SystemColor
        {
            get
            {
                return new NavigateBarColorTable
                {
                    ButtonBegin = SystemColors.ControlLightLight,
                    ButtonEnd = SystemColors.Control,
                    SelectedBegin = SystemColors.GradientInactiveCaption,
                    SelectedEnd = SystemColors.GradientActiveCaption,
                    Border = SystemColors.ControlDark,
                    PaintAngle = 90,
                    PaintRatio = 0.5f
                };
            }
        }

        public Color ButtonBegin { get; set; }
        public Color ButtonEnd { get; set; }
        public Color SelectedBegin { get; set; }
        public Color SelectedEnd { get; set; }
        public Color Border { get; set; }
        public float PaintAngle { get; set; }
        public float PaintRatio { get; set; }
    }
}
