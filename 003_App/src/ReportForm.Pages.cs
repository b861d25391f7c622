using System;
using System.Collections.Generic;
using Fenrorix.FenrorixBusinessServices;
using Fenrorix.SocialSecurity;
using Fenrorix.Ui;

namespace App
{
    // The other half of ReportForm.DateRangeState: the worker that runs the report.
    public partial class ReportForm
    {
        private sealed partial class DateRangeState
        {
            /// <summary>
            /// Runs on the report thread: reads the usage history month by month from DayOffset to
            /// EndDate, groups it by client and hands the records to the form (or resets it after
            /// an error).
            /// </summary>
            internal void LoadRecords()
            {
                RangeValidationState state = new RangeValidationState();
                state.Range = this;
                state.RecordsById = new Dictionary<int, PersonRecord>();
                try
                {
                    for (DateTime month = DayOffset; month <= EndDate; month = month.AddMonths(1))
                    {
                        foreach (VoucherUsageInformation usage in Program.Services.GetUsageHistory(month.Month, month.Year))
                        {
                            ClientDetailInformation client = usage.Client ?? new ClientDetailInformation();
                            int id = (client.Ssnhash ?? "").GetHashCode();
                            PersonRecord record;
                            if (!state.RecordsById.TryGetValue(id, out record))
                            {
                                record = new PersonRecord();
                                record.Id = id;
                                record.FirstName = client.FirstName;
                                record.LastName = client.LastName;
                                record.Ssn = new Ssn(client.Ssnhash ?? "");
                                state.RecordsById.Add(id, record);
                            }
                            DateEntry entry = new DateEntry();
                            entry.Date = month;
                            entry.Note = usage.ProgramName + " (" + usage.Quantity + ")";
                            record.Entries.Add(entry);
                        }
                    }
                    Owner.Invoke(new InvokeDelegate(state.ApplyPendingChanges));
                }
                catch (Exception exception)
                {
                    Fenrorix.Common.Logger.Log(exception, true);
                    Owner.Invoke(new InvokeDelegate(Owner.ResetReport));
                }
            }
        }
    }
}
