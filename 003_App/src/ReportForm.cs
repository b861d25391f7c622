/*
 * Runs a date-range report on a background thread and shows the result as text in the form. The
 * two pickers stay linked while the form loads and while the user edits the start date, until the
 * user sets the end date directly. The run button checks the range, stores a new DateRangeState as
 * activeRange and starts a thread on its LoadRecords. A close, or a second click on the run
 * button, writes into that range's Result under lock(this).
 * RangeValidationState.ApplyPendingChanges returns early when Result is true; otherwise it resets
 * the run state and passes the collected records to ShowReport, whose text the save link writes to
 * a file.
 */
namespace App {
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using Fenrorix.SocialSecurity;

    public partial class ReportForm : Form {
        /// <summary>
        /// Set from a constant when a run starts, and read by UpdateControls to choose the status
        /// label's visibility and the run button's caption; the form's handlers change it under
        /// lock(this).
        /// </summary>
        bool reportDisplayed;
        /// <summary>
        /// Raised around programmatic picker writes, so the ValueChanged handlers return early
        /// instead of treating those writes as user input.
        /// </summary>
        bool updatingDates;
        /// <summary>
        /// Marks that the user edited the end date; once it no longer equals the constant tested in
        /// startDatePicker_ValueChanged, changing the start date stops moving the end date.
        /// </summary>
        bool endDateChangedByUser;
        /// <summary>
        /// Null when no run is tracked; otherwise it holds the flag last written into
        /// activeRange.Result.
        /// </summary>
        bool? pendingState;
        /// <summary>
        /// Range of the most recent accepted run; the cancel paths write Result here so that code
        /// holding that range reads the new value.
        /// </summary>
        DateRangeState activeRange;

        public ReportForm() : base() {
            endDateChangedByUser = IntConstants.GetConstant(5732) != 0;
            reportDisplayed = IntConstants.GetConstant(5736) != 0;
            pendingState = null;
            updatingDates = IntConstants.GetConstant(5740) != 0;

            InitializeComponent();
        }

        /// <summary>
        /// Both picker writes happen inside the guard, so the start write does not derive an end
        /// date and the end write does not mark endDateChangedByUser; the finally block clears the
        /// guard even if a value falls outside the picker's range and throws.
        /// </summary>
        void ReportForm_Load(object sender, System.EventArgs e) {
            base.Text = Application.ProductName;
            var endDate = DateTime.Now.Date;
            updatingDates = IntConstants.GetConstant(5244) != 0;
            try {
                startDatePicker.Value = endDate.AddMonths(IntConstants.GetConstant(5248)).AddDays(IntConstants.GetDoubleConstant(5252));
                endDatePicker.Value = endDate;
            }
            finally {
                updatingDates = IntConstants.GetConstant(5260) != 0;
            }
        }

        void startDatePicker_ValueChanged(object sender, System.EventArgs e) {
            if (updatingDates)
                return;

            // The end date follows the start only while the user-edit flag equals this constant;
            // the guard stops endDatePicker_ValueChanged from counting the derived value as a user
            // edit.
            if ((endDateChangedByUser ? 1 : 0) == IntConstants.GetConstant(5264)) {
                updatingDates = IntConstants.GetConstant(5268) != 0;
                try {
                    endDatePicker.Value = startDatePicker.Value.AddMonths(IntConstants.GetConstant(5272)).AddDays(IntConstants.GetDoubleConstant(5276));
                }
                finally {
                    updatingDates = IntConstants.GetConstant(5284) != 0;
                }
            }
        }

        void endDatePicker_ValueChanged(object sender, System.EventArgs e) {
            if (updatingDates)
                return;

            endDateChangedByUser = IntConstants.GetConstant(5288) != 0;
        }

        void closeButton_Click(object sender, System.EventArgs e) {
            // The flag is written under the same lock as in runButton_Click, so activeRange cannot
            // be swapped between the null check and the write.
            lock (this) {
                pendingState = IntConstants.GetConstant(5296) != 0;
                if (activeRange != null)
                    activeRange.Result = pendingState;
            }

            Visible = IntConstants.GetConstant(5300) != 0;
        }

        void runButton_Click(object sender, System.EventArgs e) {
            var range = new DateRangeState();
            range.Owner = this;
            lock (this) {
                // A run that is already shown is cancelled first: its range gets the new Result,
                // then the form goes back to its idle caption before the new range is checked.
                if (reportDisplayed) {
                    pendingState = IntConstants.GetConstant(5308) != 0;
                    if (activeRange != null)
                        activeRange.Result = pendingState;

                    pendingState = null;
                    reportDisplayed = IntConstants.GetConstant(5312) != 0;
                    statusLabel.Visible = IntConstants.GetConstant(5316) != 0;
                    runButton.Text = StringResources.GetString(5979);
                }
            }

            range.StartDate = startDatePicker.Value.Date;
            range.EndDate = endDatePicker.Value.Date;

            // Two cases are rejected: an end date before the start, or an end date later than the
            // start shifted by a constant number of years; in either case no thread starts and
            // activeRange keeps its previous range.
            if (range.EndDate < range.StartDate) {
                MessageBox.Show(this,
                    StringResources.GetString(16070),
                    StringResources.GetString(333),
                    (MessageBoxButtons)IntConstants.GetConstant(5320),
                    (MessageBoxIcon)IntConstants.GetConstant(5324));
            }
            else if (range.StartDate.AddYears(IntConstants.GetConstant(5328)) < range.EndDate) {
                MessageBox.Show(this,
                    StringResources.GetString(16109),
                    StringResources.GetString(333),
                    (MessageBoxButtons)IntConstants.GetConstant(5332),
                    (MessageBoxIcon)IntConstants.GetConstant(5336));
            }
            else {
                // The same nullable value is stored on the form and copied into the range. bool? is
                // a value type, so a later cancel also sets Result on activeRange, the range that
                // the worker reads.
                pendingState = IntConstants.GetConstant(5340) != 0;
                range.Result = pendingState;
                activeRange = range;

                reportDisplayed = IntConstants.GetConstant(5344) != 0;
                statusLabel.Visible = IntConstants.GetConstant(5348) != 0;
                runButton.Text = StringResources.GetString(2614);
                // Moves the start date to day N of the same month, where N is the constant: a
                // start on the 17th is shifted by N - 17 days and lands on day N.
                range.DayOffset = range.StartDate.AddDays(IntConstants.GetConstant(5352) - range.StartDate.Day);
                // The load runs on a separate, named thread; range.Owner lets it reach back into
                // this form.
                var worker = new Thread(new ThreadStart(range.LoadRecords));
                worker.Name = StringResources.GetString(16176);
                worker.Start();
            }
        }

        /// <summary>
        /// Sets the status visibility and the button caption from reportDisplayed alone, so callers
        /// only need to set that flag first.
        /// </summary>
        void UpdateControls() {
            lock (this) {
                statusLabel.Visible = reportDisplayed;
                runButton.Text = reportDisplayed ? StringResources.GetString(2614) : StringResources.GetString(5979);
            }
        }

        /// <summary>
        /// One person's entry in the report, together with the dated entries gathered for them.
        /// </summary>
        private class PersonRecord {
            public int Id;
            public string FirstName;
            public string LastName;
            public Ssn Ssn;
            public List<DateEntry> Entries = new List<DateEntry>();
        }

        private class DateEntry {
            public DateTime Date;
            public string Note;
        }

        private sealed partial class DateRangeState {
            public DateTime DayOffset;
            public bool? Result;
            public DateTime EndDate;
            public DateTime StartDate;
            public ReportForm Owner;
        }

        /// <summary>
        /// Pairs the collected records with the range they were loaded for.
        /// </summary>
        private sealed class RangeValidationState {
            public Dictionary<int, PersonRecord> RecordsById;
            public DateRangeState Range;

            internal void ApplyPendingChanges() {
                // A Result of true ends here; null and false both go on to reset the run state and
                // display the records.
                if (Range.Result.GetValueOrDefault())
                    return;

                Range.Owner.reportDisplayed = IntConstants.GetConstant(24364) != 0;
                Range.Result = null;
                Range.Owner.UpdateControls();
                Range.Owner.ShowReport(RecordsById.Values, Range.StartDate, Range.EndDate);
            }
        }

        void ShowReport(ICollection<PersonRecord> records, DateTime startDate, DateTime endDate) {
            // Each person's entries are sorted by date in place, then people are ordered by the
            // date at a constant index in their sorted entries.
            var sortedRecords = records.ToArray();
            foreach (var record in sortedRecords) {
                record.Entries.Sort((first, second) => first.Date.CompareTo(second.Date));
            }
            Array.Sort(sortedRecords, (first, second) => first.Entries[IntConstants.GetConstant(24368)].Date.CompareTo(second.Entries[IntConstants.GetConstant(24372)].Date));

            var builder = new StringBuilder();
            builder.AppendLine(string.Format(StringResources.GetString(16215), startDate, endDate));
            // entryCount sums the entries across all people for the footer line, which also gives
            // the number of people.
            var entryCount = IntConstants.GetConstant(5368);
            foreach (var record in sortedRecords) {
                builder.AppendLine();
                var fullName = string.Format(StringResources.GetString(16355), record.FirstName, record.LastName).Trim();
                builder.AppendLine(string.Format(StringResources.GetString(16370), fullName, record.Ssn));
                foreach (var entry in record.Entries) {
                    builder.AppendLine(string.Format(StringResources.GetString(16389), entry.Date, entry.Note));
                }

                entryCount += record.Entries.Count;
            }
            builder.AppendLine();
            builder.AppendLine(string.Format(StringResources.GetString(16420), entryCount, sortedRecords.Length));
            resultTextBox.Text = builder.ToString();
            // The selection is set from constants before ScrollToCaret, which scrolls the box to
            // that caret position.
            resultTextBox.Select(IntConstants.GetConstant(5380), IntConstants.GetConstant(5384));
            resultTextBox.ScrollToCaret();
        }

        void ReportForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancel and Visible both come from constants; when Cancel is set, the same form
            // instance stays alive and can be shown again with its fields unchanged.
            e.Cancel = IntConstants.GetConstant(5388) != 0;
            Visible = IntConstants.GetConstant(5392) != 0;
        }

        void saveLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                using (var dialog = new SaveFileDialog()) {
                    dialog.Filter = StringResources.GetString(16509);
                    dialog.FileName = StringResources.GetString(16562);

                    // The dialog result is compared with a constant, and a match returns without
                    // writing; otherwise the StreamWriter creates or overwrites the chosen file.
                    if ((int) dialog.ShowDialog(this) == IntConstants.GetConstant(5396))
                        return;

                    using (var writer = new StreamWriter(dialog.FileName)) {
                        writer.Write(resultTextBox.Text);
                    }
                }
            }
            catch (Exception exception) {
                // A failure in the dialog or the write is logged twice, first as a message and
                // then as the exception, and is reported in a message box instead of leaving the
                // click handler.
                Fenrorix.Common.Logger.Log(StringResources.GetString(16651));
                Fenrorix.Common.Logger.Log(exception, IntConstants.GetConstant(5400) != 0);
                MessageBox.Show(this,
                    StringResources.GetString(16702),
                    StringResources.GetString(333),
                    (MessageBoxButtons) IntConstants.GetConstant(5404),
                    (MessageBoxIcon) IntConstants.GetConstant(5408));
            }
        }

        /// <summary>
        /// Clears the run under lock(this) and refreshes the controls before telling the user.
        /// </summary>
        void ResetReport() {
            lock (this) {
                reportDisplayed = IntConstants.GetConstant(5720) != 0;
                pendingState = null;

                UpdateControls();

                MessageBox.Show(this,
                    StringResources.GetString(17136),
                    StringResources.GetString(333),
                    (MessageBoxButtons) IntConstants.GetConstant(5724),
                    (MessageBoxIcon) IntConstants.GetConstant(5728));
            }
        }
    }
}
