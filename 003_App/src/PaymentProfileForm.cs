/*
 * Shows the user's saved card payment profiles and lets them add or delete one through the service
 * calls on Program.Services. Each service call gets its own small state object that holds the task
 * and the form, and the task's completion callback is a method on that object. Add and Remove stay
 * disabled until the first load succeeds. While an add or delete is pending, the list and all
 * buttons are disabled, and the callback enables them again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.Ui;
using Fenrorix.Event;

using Fenrorix.FenrorixBusinessServices;

namespace App
{
    public partial class PaymentProfileForm : Form
    {
        public PaymentProfileForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a new array on each read from the list box items, in display order, so it
        /// includes additions and removals made in this session. Every item must be a ProfileItem,
        /// or the foreach cast throws.
        /// </summary>
        public CreditCardPaymentProfileInformation[] ProfilesInList
        {
            get
            {
                var items = new List<CreditCardPaymentProfileInformation>();

                foreach (ProfileItem item in profileListBox.Items)
                    items.Add(item.Profile);

                return items.ToArray();
            }
        }

        private void PaymentProfileForm_Load(object sender, EventArgs e)
        {
            // The state object carries the form and the task into the completion callback, since
            // the callback is a method on that object.
            ProfileLoadState state = new ProfileLoadState();
            state.form = this;

            statusStrip1.Renderer = new ToolStripBorderRenderer();
            statusLabel.Text = StringResources.GetTranslatedValue(57353);
            // Add and Remove are enabled only by ApplyLoadedProfiles when the load succeeds. A
            // failed load never lets the user change the list.
            addButton.Enabled = false;
            removeButton.Enabled = false;
            Icon = Properties.Resources.ApplicationIcon;

            // Unlike the add and delete paths, this task is not passed to Synchronize.
            // OnProfilesLoaded therefore moves onto the form's thread with Invoke before any
            // control is touched.
            state.loadTask = Program.Services.GetPaymentMethods();
            state.loadTask.OnCompleted(state.OnProfilesLoaded);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            AddProfileState state = new AddProfileState();
            state.form = this;

            PaymentProfileForm2 profileForm = new PaymentProfileForm2();
            DialogResult result = profileForm.ShowDialog(this);

            // The comparison is turned into 0 or 1 and checked against a constant. Only the chosen
            // dialog outcome starts a service call; any other outcome leaves the form unchanged.
            if ((result == (DialogResult)IntConstants.GetConstant(20528) ? 1 : 0) != IntConstants.GetConstant(20532))
            {
                statusLabel.Text = StringResources.GetTranslatedValue(57426);
                // The controls stay disabled so a second request cannot start while this one is
                // pending. OnProfileAdded enables them again on both success and failure.
                FormUtility.DisableControls(new Control[] { profileListBox, addButton, removeButton, exitButton });

                // The profile built in the dialog is kept in the state object, so a successful add
                // lists this same object rather than anything the service returns.
                state.newProfile = profileForm.Profile;
                state.addTask = Program.Services.AddPaymentMethod(state.newProfile);
                state.addTask.Synchronize(this);
                state.addTask.OnCompleted(state.OnProfileAdded);
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            RemoveProfileState state = new RemoveProfileState();
            state.form = this;

            // The selection is checked here because SelectedItem is cast and dereferenced below.
            if (profileListBox.SelectedIndex < IntConstants.GetConstant(20556))
            {
                MessageBox.Show(this, StringResources.GetTranslatedValue(57469), StringResources.GetTranslatedValue(1597));
                return;
            }

            // Nothing has been disabled or sent yet, so returning at the confirmation prompt
            // leaves the form as it was.
            if (MessageBox.Show(this, StringResources.GetTranslatedValue(57530), StringResources.GetTranslatedValue(57601),
                    (MessageBoxButtons)IntConstants.GetConstant(20560)) == (DialogResult)IntConstants.GetConstant(20564))
                return;

            state.removeTask = Program.Services.DeletePaymentMethod(((ProfileItem)profileListBox.SelectedItem).Profile);
            state.removeTask.Synchronize(this);

            statusLabel.Text = StringResources.GetTranslatedValue(57644);
            // The list box is disabled as well, so the user cannot change the selection before
            // OnProfileRemoved reads SelectedIndex.
            FormUtility.DisableControls(new Control[] { profileListBox, addButton, removeButton, exitButton });

            state.removeTask.OnCompleted(state.OnProfileRemoved);
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it and returns that value to the
            // caller.
            DialogResult = (DialogResult)IntConstants.GetConstant(20588);
        }

        private class ProfileItem
        {
            public readonly CreditCardPaymentProfileInformation Profile;

            public ProfileItem(CreditCardPaymentProfileInformation profile)
            {
                this.Profile = profile;
            }

            /// <summary>
            /// The list box shows each item through ToString. The text is built from the profile
            /// id, the trailing characters of the masked card number and the cardholder's names.
            /// </summary>
            public override string ToString()
            {
                string maskedNumber = this.Profile.cardMaskedNumber;
                // This keeps the last N characters, where N comes from IntConstants. A masked
                // number shorter than N makes Substring throw ArgumentOutOfRangeException.
                string checkDigits = maskedNumber.Substring(maskedNumber.Length - IntConstants.GetConstant(25924));

                return String.Format(StringResources.GetTranslatedValue(82454),
                    this.Profile.customerPaymentProfileId, checkDigits, this.Profile.cardFirstName, this.Profile.cardLastName);
            }
        }

        private sealed class ProfileLoadState
        {
            public Task<CreditCardPaymentProfileInformation[]> loadTask;
            public PaymentProfileForm form;

            internal void OnProfilesLoaded(CreditCardPaymentProfileInformation[] result)
            {
                // Invoke runs ApplyLoadedProfiles on the form's thread and blocks until it
                // finishes. The result parameter is not used; the outcome is read from loadTask
                // instead.
                form.Invoke(new InvokeDelegate(ApplyLoadedProfiles));
            }

            internal void ApplyLoadedProfiles()
            {
                if ((loadTask.Failed ? 1 : 0) == IntConstants.GetConstant(25948))
                {
                    // Only a FenrorixServicesUserException shows its own message. Any other error
                    // is replaced by a fixed translated text, so internal details are not shown.
                    string message = loadTask.Error is FenrorixServicesUserException
                        ? loadTask.Error.Message
                        : StringResources.GetTranslatedValue(82517);
                    MessageBox.Show(form, message, StringResources.GetTranslatedValue(333),
                        (MessageBoxButtons)IntConstants.GetConstant(25952), (MessageBoxIcon)IntConstants.GetConstant(25956));
                    // Setting the dialog result closes the form, so a failed load never leaves an
                    // empty list open for editing.
                    form.DialogResult = (DialogResult)IntConstants.GetConstant(25960);
                }
                else
                {
                    CreditCardPaymentProfileInformation[] profiles = loadTask.Result;
                    foreach (CreditCardPaymentProfileInformation profile in profiles)
                        form.profileListBox.Items.Add(new ProfileItem(profile));

                    // This puts back the status text set in the designer, replacing the loading
                    // text from PaymentProfileForm_Load.
                    form.statusLabel.Text = StringResources.GetTranslatedValue(25819);
                    form.addButton.Enabled = true;
                    form.removeButton.Enabled = true;
                }
            }
        }

        private sealed class AddProfileState
        {
            public Task addTask;
            public CreditCardPaymentProfileInformation newProfile;
            public PaymentProfileForm form;

            internal void OnProfileAdded(NoTaskResult result)
            {
                form.statusLabel.Text = StringResources.GetTranslatedValue(25819);
                // The controls are enabled before checking the outcome, so the form becomes usable
                // again after success or failure alike.
                FormUtility.EnableControls(new Control[] { form.profileListBox, form.addButton, form.removeButton, form.exitButton });

                if ((addTask.Failed ? 1 : 0) == IntConstants.GetConstant(26000))
                {
                    string message = addTask.Error is FenrorixServicesUserException
                        ? addTask.Error.Message
                        : StringResources.GetTranslatedValue(82707);
                    MessageBox.Show(form, message, StringResources.GetTranslatedValue(333),
                        (MessageBoxButtons)IntConstants.GetConstant(26004), (MessageBoxIcon)IntConstants.GetConstant(26008));
                }
                else
                {
                    MessageBox.Show(form, StringResources.GetTranslatedValue(82857), StringResources.GetTranslatedValue(1597));
                    // The new item is appended only after the success message is closed, because
                    // MessageBox.Show blocks until the user dismisses it.
                    form.profileListBox.Items.Add(new ProfileItem(newProfile));
                }
            }
        }

        private sealed class RemoveProfileState
        {
            public Task removeTask;
            public PaymentProfileForm form;

            internal void OnProfileRemoved(NoTaskResult result)
            {
                form.statusLabel.Text = StringResources.GetTranslatedValue(25819);
                // The controls are enabled again before the list is changed; SelectedIndex is
                // still the same because the list box was disabled while the request ran.
                FormUtility.EnableControls(new Control[] { form.profileListBox, form.addButton, form.removeButton, form.exitButton });

                if ((removeTask.Failed ? 1 : 0) == IntConstants.GetConstant(26012))
                {
                    string message = removeTask.Error is FenrorixServicesUserException
                        ? removeTask.Error.Message
                        : StringResources.GetTranslatedValue(82926);
                    MessageBox.Show(form, message, StringResources.GetTranslatedValue(333),
                        (MessageBoxButtons)IntConstants.GetConstant(26016), (MessageBoxIcon)IntConstants.GetConstant(26020));
                }
                else
                {
                    // This removes the row at the current SelectedIndex. It matches the deleted
                    // profile only because the selection could not change while the controls were
                    // disabled.
                    form.profileListBox.Items.RemoveAt(form.profileListBox.SelectedIndex);
                }
            }
        }
    }
}
