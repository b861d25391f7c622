/*
 * Shows ToastMessage entries from helpLauncher in entryList, where each row's Tag is its message,
 * and keeps the rows ordered newest first. Small context classes pair the form with a connection,
 * event args or item so that one parameterless method can rebuild the list, add a row, rewrite a
 * row's columns or remove a row. Rows are always found by reference equality on Tag. The other
 * members refresh the items with logged errors, show start, stop and error prompts, set the
 * refresh link's state and open a details dialog for the selected row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Fenrorix;
using Fenrorix.Ui;
using Fenrorix.Util;


namespace App
{
    public partial class ConnectionForm : Form
    {
        #region Nested Types

        /// <summary>
        /// Sorts rows by their message Timestamp, newest first, because the CompareTo result is
        /// negated: with timestamps 10 and 20, CompareTo gives a negative value, the negation makes
        /// it positive, and the row with 20 sorts first. Every row's Tag must be a ToastMessage, or
        /// the casts throw InvalidCastException.
        /// </summary>
        private class ListItemSorter : IComparer
        {
            public int Compare( object x, object y )
            {
                ToastMessage xMessage = (ToastMessage)( (ListViewItem)x ).Tag;
                ToastMessage yMessage = (ToastMessage)( (ListViewItem)y ).Tag;
                return -xMessage.Timestamp.CompareTo( yMessage.Timestamp );
            }
        }

        private sealed class ConnectContext
        {
            public EreConnection Connection;
            public ConnectionForm Form;

            /// <summary>
            /// Rebuilds the list from the launcher's current messages, then sets the login flags
            /// and schedules a UI refresh.
            /// </summary>
            internal void Populate()
            {
                // Clearing first means a repeat call replaces the rows instead of adding a second
                // copy of them.
                Form.entryList.Items.Clear();
                foreach ( ToastMessage message in Form.helpLauncher.GetMessages() )
                {
                    Form.AddListItem( message );
                }
                // A single sort after the loop orders all new rows at once instead of re-sorting
                // after each add.
                Form.entryList.Sort();
                // The pending state comes from comparing the connection's LoginState, read as an
                // int, with a table value.
                Form.loginPending = (int)Connection.LoginState == ConstantTable.GetConstant( 25132 );
                Form.logOffRequested = ConstantTable.GetConstant( 25136 ) != 0;
                // Runs after both flags are set, so the refresh sees their new values.
                Form.ScheduleUiRefresh();
            }
        }

        private sealed class MessageContext
        {
            public DownloadEventArgs Args;
            public ConnectionForm Form;

            /// <summary>
            /// Re-sorts after the add so the new row moves to its place in the list.
            /// </summary>
            internal void AddMessage()
            {
                Form.AddListItem( Args.Message );
                Form.entryList.Sort();
            }
        }

        private sealed class StatusContext
        {
            public object Item;
            public ConnectionForm Form;

            /// <summary>
            /// Item is typed as object and cast to ToastMessage, so any other type throws here.
            /// </summary>
            internal void UpdateStatus()
            {
                ToastMessage message = (ToastMessage)Item;
                ListViewItem found = null;
                // Linear search. Casting to object forces a reference comparison, so only the row
                // holding this exact message instance matches. If no row matches, found stays null
                // and nothing is updated.
                foreach ( ListViewItem listItem in Form.entryList.Items )
                {
                    if ( listItem.Tag == (object)message )
                    {
                        found = listItem;
                        break;
                    }
                }

                if ( found != null )
                {
                    // A null FilePath gives a null FullName, Path.GetFileName(null) returns null,
                    // and the ?? turns that into an empty column.
                    found.SubItems[ ConstantTable.GetConstant( 25140 ) ].Text = Path.GetFileName( message.FilePath?.FullName ) ?? "";
                    found.SubItems[ ConstantTable.GetConstant( 25144 ) ].Text = message.IsActive ? ResourceStrings.GetString( 6287 ) : ResourceStrings.GetString( 77157 );

                    Tier tier = message.Kind;
                    string status = "";
                    // A Tier with no case here leaves status empty, which blanks the status
                    // column.
                    switch ( tier )
                    {
                        case Tier.Alpha:
                            status = ResourceStrings.GetString( 77176 );
                            break;
                        case Tier.Beta:
                            // Amount is scaled by a table factor, truncated to long, and formatted
                            // as a size with two table-driven flags.
                            status = string.Format( ResourceStrings.GetString( 47434 ), FormatUtil.FormatSize( (long)( message.Amount * ConstantTable.GetDouble( 25148 ) ), ConstantTable.GetConstant( 25152 ) != 0, ConstantTable.GetConstant( 25156 ) != 0 ) );
                            break;
                        case Tier.Gamma:
                            status = string.Format( ResourceStrings.GetString( 77217 ), (int)( message.Amount * ConstantTable.GetDouble( 25160 ) ) );
                            break;
                        case Tier.Zeta:
                            status = ResourceStrings.GetString( 13850 );
                            // A count suffix is added only when Count exceeds a table threshold.
                            // Its wording depends on whether Count equals another table value.
                            // Iota and Kappa follow the same pattern.
                            if ( message.Count > ConstantTable.GetConstant( 25164 ) )
                                status += string.Format( ResourceStrings.GetString( 77252 ), message.Count, message.Count == ConstantTable.GetConstant( 25168 ) ? ResourceStrings.GetString( 4884 ) : ResourceStrings.GetString( 4871 ) );
                            break;
                        case Tier.Iota:
                            status = ResourceStrings.GetString( 47688 );
                            if ( message.Count > ConstantTable.GetConstant( 25172 ) )
                                status += string.Format( ResourceStrings.GetString( 77252 ), message.Count, message.Count == ConstantTable.GetConstant( 25176 ) ? ResourceStrings.GetString( 4884 ) : ResourceStrings.GetString( 4871 ) );
                            break;
                        case Tier.Kappa:
                            status = ResourceStrings.GetString( 47725 );
                            if ( message.Count > ConstantTable.GetConstant( 25180 ) )
                                status += string.Format( ResourceStrings.GetString( 77252 ), message.Count, message.Count == ConstantTable.GetConstant( 25184 ) ? ResourceStrings.GetString( 4884 ) : ResourceStrings.GetString( 4871 ) );
                            break;
                        case Tier.Delta:
                            status = ResourceStrings.GetString( 47762 );
                            break;
                        case Tier.Eta:
                            status = ResourceStrings.GetString( 333 );
                            break;
                        case Tier.Theta:
                            // The second format argument is an extra string only when MatchCount
                            // differs from a table value, and empty otherwise.
                            status = string.Format( ResourceStrings.GetString( 77273 ), message.MatchCount, message.MatchCount != ConstantTable.GetConstant( 25188 ) ? ResourceStrings.GetString( 46792 ) : "" );
                            break;
                    }
                    found.SubItems[ ConstantTable.GetConstant( 25192 ) ].Text = status;
                }
            }
        }

        private sealed class ErrorContext
        {
            public DownloadEventArgs Args;
            public ConnectionForm Form;

            internal void RemoveItem()
            {
                ToastMessage message = Args.Message;
                // Unsubscribing before removing the row stops later Changed events for this
                // message from reaching the form. A new delegate instance still removes the
                // handler, because delegates compare equal when their target and method match.
                message.Changed -= new EventHandler( Form.OnItemPropertyChanged );

                ListViewItem found = null;
                foreach ( ListViewItem listItem in Form.entryList.Items )
                {
                    if ( listItem.Tag == (object)message )
                    {
                        found = listItem;
                        break;
                    }
                }

                // A message that has no row is skipped without error.
                if ( found != null )
                    Form.entryList.Items.Remove( found );
            }
        }

        private sealed partial class LoginWorker
        {
            public Callback Completion;
            public ConnectionForm Owner;
        }

        #endregion


        #region RefreshItems

        /// <summary>
        /// Exceptions from UpdateItems are logged and swallowed. Unlike RefreshWithErrorHandling,
        /// the user sees nothing.
        /// </summary>
        private void RefreshItems()
        {
            try
            {
                helpLauncher.UpdateItems();
            }
            catch ( Exception ex )
            {
                Fenrorix.Common.Logger.LogException( ex, ConstantTable.GetConstant( 11720 ) != 0 );
            }
        }

        #endregion


        #region OnSelectionChanged

        private void OnSelectionChanged( object sender, ConnectionEventArgs e )
        {
            ApplyConnection( e.Connection );
        }

        #endregion


        #region ScheduleRefresh

        private void ScheduleRefresh()
        {
            // Invoke runs RefreshCore on the thread that owns the form's handle and blocks the
            // caller until ConfirmClose returns.
            Invoke( new InvokeDelegate( RefreshCore ) );
        }

        private void RefreshCore()
        {
            ConfirmClose();
        }

        #endregion


        #region Start / Stop Prompts

        private void ShowStartPrompt()
        {
            // The prompt text depends only on whether a saved login token exists.
            if ( LoginSession.HasSavedToken )
            {
                MessageBox.Show( this, ResourceStrings.GetString( 35013 ) );
            }
            else
            {
                MessageBox.Show( this, ResourceStrings.GetString( 35335 ) );
            }
        }

        private void ShowStopPrompt()
        {
            if ( LoginSession.HasSavedToken )
            {
                MessageBox.Show( this, ResourceStrings.GetString( 35559 ) );
            }
            else
            {
                MessageBox.Show( this, ResourceStrings.GetString( 35915 ) );
            }
        }

        #endregion


        #region DisposeConnection

        private void DisposeConnection()
        {
            connection.Dispose();
        }

        #endregion


        #region UpdateToggleLink

        private void UpdateToggleLink()
        {
            // The link text follows InUse. The link is enabled only when InUse, read as 0 or 1,
            // equals a table value.
            bool inUse = helpLauncher.InUse;
            refreshLink.Text = inUse ? ResourceStrings.GetString( 36913 ) : ResourceStrings.GetString( 33698 );
            refreshLink.Enabled = ( inUse ? 1 : 0 ) == ConstantTable.GetConstant( 11888 );
        }

        #endregion


        #region RefreshWithErrorHandling

        private void RefreshWithErrorHandling()
        {
            try
            {
                helpLauncher.UpdateItems();
            }
            catch ( Exception ex )
            {
                Fenrorix.Common.Logger.LogException( ex, ConstantTable.GetConstant( 11892 ) != 0 );
                // After logging, the error box is shown through Invoke so that it runs on the
                // form's thread even when this method is called from another thread.
                Invoke( new InvokeDelegate( ShowErrorMessage ) );
            }
        }

        private void ShowErrorMessage()
        {
            MessageBox.Show( this, ResourceStrings.GetString( 36934 ), ResourceStrings.GetString( 1597 ), (MessageBoxButtons)ConstantTable.GetConstant( 11896 ), (MessageBoxIcon)ConstantTable.GetConstant( 11900 ) );
        }

        #endregion


        #region OpenItemDialog

        private void OpenItemDialog( object sender, EventArgs e )
        {
            // Needs at least one selected row, or the SelectedItems indexer throws. The using
            // block disposes the dialog once ShowDialog returns.
            using ( ItemDetailsForm detailsForm = new ItemDetailsForm( (ToastMessage)entryList.SelectedItems[ ConstantTable.GetConstant( 11904 ) ].Tag ) )
            {
                detailsForm.ShowDialog( this );
            }
        }

        #endregion
    }
}
