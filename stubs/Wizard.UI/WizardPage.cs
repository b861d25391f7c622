// Stand-in for the outside library "Wizard.UI" (wizard pages), which no registry serves.
// Written from the project's callers (002 Fenrorix/Ui/ProgressWizardPage*.cs, 003 *WizardPage*.cs,
// *Page.cs): only the members they use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    /// <summary>The sheet buttons a page asks for. Cancel is always enabled; Help has no button.</summary>
    [Flags]
    public enum WizardButtons
    {
        Back = 1,
        Next = 2,
        Finish = 4,
        Cancel = 8,
        Help = 16
    }

    /// <summary>Arguments of the Next/Back/Finish calls; Cancel keeps the sheet on the page.</summary>
    public class WizardPageEventArgs : CancelEventArgs
    {
    }

    /// <summary>A page shown by a <see cref="WizardSheet"/>.</summary>
    public class WizardPage : UserControl
    {
        /// <summary>Raised by OnSetActive when the page is about to be shown.</summary>
        public event CancelEventHandler SetActive;

        /// <summary>Raised by OnWizardNext before the sheet moves to the next page.</summary>
        public event CancelEventHandler BeforeMovingNext;

        /// <summary>The sheet that hosts this page.</summary>
        public WizardSheet Wizard
        {
            get { return FindForm() as WizardSheet; }
        }

        protected void SetWizardButtons(WizardButtons buttons)
        {
            Wizard.SetWizardButtons(buttons);
        }

        /// <summary>Enables the given sheet buttons and disables the others (as SetWizardButtons).</summary>
        protected void EnableControlButtons(WizardButtons buttons)
        {
            Wizard.SetWizardButtons(buttons);
        }

        public virtual void OnSetActive(CancelEventArgs e)
        {
            SetActive?.Invoke(this, e);
        }

        public virtual void OnWizardNext(WizardPageEventArgs e)
        {
            BeforeMovingNext?.Invoke(this, e);
        }

        public virtual void OnWizardBack(WizardPageEventArgs e)
        {
        }

        public virtual void OnWizardFinish(WizardPageEventArgs e)
        {
        }

        public virtual void OnQueryCancel(CancelEventArgs e)
        {
        }
    }

    /// <summary>A page inside the wizard, with a banner at the top.</summary>
    public class InternalWizardPage : WizardPage
    {
        public InternalWizardPage()
        {
            Banner = new Banner();
            Banner.Dock = DockStyle.Top;
            Controls.Add(Banner);
        }

        public Banner Banner { get; }
    }

    /// <summary>A first or last page, with a picture at the left.</summary>
    public class ExternalWizardPage : WizardPage
    {
        public ExternalWizardPage()
        {
            Sidebar = new PictureBox();
            Sidebar.Dock = DockStyle.Left;
            Sidebar.Width = 164;
            Controls.Add(Sidebar);
        }

        public PictureBox Sidebar { get; }
    }

    /// <summary>The strip at the top of an internal page: a bold title over a subtitle.</summary>
    public class Banner : UserControl
    {
        private string title = "";
        private string subtitle = "";

        public Banner()
        {
            BackColor = Color.White;
            Height = 64;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public string Title
        {
            get { return title; }
            set { title = value ?? ""; Invalidate(); }
        }

        public string Subtitle
        {
            get { return subtitle; }
            set { subtitle = value ?? ""; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, title, bold, new Point(12, 10), ForeColor);
                var rest = new Rectangle(24, 12 + bold.Height, Width - 36, Height - bold.Height - 14);
                TextRenderer.DrawText(e.Graphics, subtitle, Font, rest, ForeColor, TextFormatFlags.WordBreak);
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }
    }
}
