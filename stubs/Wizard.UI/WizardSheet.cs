// Stand-in for the outside library "Wizard.UI" (the wizard sheet), which no registry serves.
// Written from the project's callers: pages call Wizard.SetWizardButtons and expect the sheet to
// call OnSetActive / OnWizardNext / OnWizardBack / OnWizardFinish / OnQueryCancel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    /// <summary>A form that shows its Pages one at a time, with Back, Next, Finish and Cancel.</summary>
    public class WizardSheet : Form
    {
        private readonly Panel pagePanel = new Panel();
        private readonly FlowLayoutPanel buttonBar = new FlowLayoutPanel();
        private readonly Button backButton;
        private readonly Button nextButton;
        private readonly Button finishButton;
        private readonly Button cancelButton;
        private int current = -1;

        public WizardSheet()
        {
            backButton = AddButton("< &Back", OnBack);
            nextButton = AddButton("&Next >", OnNext);
            finishButton = AddButton("&Finish", OnFinish);
            cancelButton = AddButton("Cancel", OnCancel);
            buttonBar.Dock = DockStyle.Bottom;
            buttonBar.FlowDirection = FlowDirection.RightToLeft;
            buttonBar.Height = 40;
            buttonBar.Padding = new Padding(6);
            buttonBar.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, backButton });
            pagePanel.Dock = DockStyle.Fill;
            Controls.Add(pagePanel);
            Controls.Add(buttonBar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
        }

        public List<WizardPage> Pages { get; } = new List<WizardPage>();

        public void SetWizardButtons(WizardButtons buttons)
        {
            backButton.Enabled = (buttons & WizardButtons.Back) != 0;
            nextButton.Enabled = (buttons & WizardButtons.Next) != 0;
            finishButton.Enabled = (buttons & WizardButtons.Finish) != 0;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var size = new Size();
            foreach (WizardPage page in Pages)
            {
                size = new Size(Math.Max(size.Width, page.Width), Math.Max(size.Height, page.Height));
                page.Visible = false;
                page.Dock = DockStyle.Fill;
                pagePanel.Controls.Add(page);
            }
            ClientSize = new Size(size.Width, size.Height + buttonBar.Height);
            MoveTo(0, 1);
        }

        /// <summary>Shows the page at index, or the first one after it (in step's direction) whose
        /// OnSetActive does not cancel.</summary>
        private void MoveTo(int index, int step)
        {
            for (; index >= 0 && index < Pages.Count; index += step)
            {
                var e = new CancelEventArgs();
                Pages[index].OnSetActive(e);
                if (e.Cancel)
                    continue;
                if (current >= 0)
                    Pages[current].Visible = false;
                current = index;
                Pages[current].Visible = true;
                return;
            }
        }

        private Button AddButton(string text, EventHandler click)
        {
            var button = new Button();
            button.Text = text;
            button.Size = new Size(80, 26);
            button.Click += click;
            return button;
        }

        private void OnBack(object sender, EventArgs args)
        {
            var e = new WizardPageEventArgs();
            Pages[current].OnWizardBack(e);
            if (!e.Cancel)
                MoveTo(current - 1, -1);
        }

        private void OnNext(object sender, EventArgs args)
        {
            var e = new WizardPageEventArgs();
            Pages[current].OnWizardNext(e);
            if (!e.Cancel)
                MoveTo(current + 1, 1);
        }

        private void OnFinish(object sender, EventArgs args)
        {
            var e = new WizardPageEventArgs();
            Pages[current].OnWizardFinish(e);
            if (e.Cancel)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancel(object sender, EventArgs args)
        {
            var e = new CancelEventArgs();
            Pages[current].OnQueryCancel(e);
            if (e.Cancel)
                return;
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
