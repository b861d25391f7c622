/*
 * Handles the end of the background document load while the lookup form is in its init state. It
 * first restores the form's idle UI and consumes the busy flag, then branches on the load task's
 * error type, with each branch prompting, warning or resetting. When there is no error, the
 * result's root element decides whether to show a message, close the form or build a document
 * index. A built index is passed, along with export and path settings, to an AppController, and a
 * PdfIndexForm is then opened on the UI thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Fenrorix;
using Fenrorix.Event;
using Fenrorix.Ui;
using Fenrorix.Misc;

namespace App
{
    partial class SsnLookupForm : Form
    {
        private sealed partial class InitState
        {
            internal void OnDocumentLoaded(XmlDocument document)
            {
                Owner.DoReady();
                Owner.SetControlsEnabled(ConstantTable.GetConstant(25068) != 0);
                Owner.statusText.Text = ResourceStrings.GetString(25819);
                Owner.detailStatus.Text = "";

                // The flag is checked and cleared under a lock on the form. The finally block
                // nulls it on both the early return and the continue path, so it is consumed once
                // per load.
                lock (Owner)
                {
                    try
                    {
                        if (Owner.busyFlag.Value) return;
                    }
                    finally
                    {
                        Owner.busyFlag = null;
                    }
                }

                // Default for whether every entry is indexed; the no-conversions prompt below can
                // replace it.
                bool indexAll = ConstantTable.GetConstant(25076) != 0;

                if (DocumentTask.Error != null)
                {
                    if (DocumentTask.Error is NoConversionsAvailableException)
                    {
                        // Modal choice: one action runs the dialog task instead, another continues
                        // loading with indexAll taken from a different constant, and any other
                        // choice abandons the load. Conversion usage is refreshed in every case.
                        InputForm inputForm = new InputForm();
                        inputForm.ShowDialog(Owner);
                        try
                        {
                            if ((int)inputForm.SelectedAction == ConstantTable.GetConstant(25080))
                            {
                                Owner.RunDialogTask();
                                return;
                            }
                            if ((int)inputForm.SelectedAction == ConstantTable.GetConstant(25084))
                                indexAll = ConstantTable.GetConstant(25088) != 0;
                            else
                                return;
                        }
                        finally
                        {
                            Program.Services.UpdateConversionUsageNow();
                        }
                    }
                    else if (DocumentTask.Error is FenrorixServicesUserException)
                    {
                        // Control.Invoke runs the handler on the form's UI thread and blocks until
                        // it returns.
                        Owner.Invoke(new InvokeDelegate(ShowServiceError));
                        return;
                    }
                    else if (DocumentTask.Error is FenrorixTransformException)
                    {
                        // Unlike the generic branch below, a transform failure also resets the
                        // form after the warning is shown.
                        Owner.Invoke(new InvokeDelegate(Owner.ShowWarning));
                        Owner.ResetAfterFailedLoad();
                        return;
                    }
                    else
                    {
                        Owner.Invoke(new InvokeDelegate(Owner.ShowNotice));
                        return;
                    }
                }

                XmlElement root = DocumentTask.Result.DocumentElement;
                if (root.Name == ResourceStrings.GetString(4884))
                {
                    // Caption and text come from the root's attributes when present, otherwise
                    // from default resource strings; no index is built for this root.
                    string caption = root.HasAttribute(ResourceStrings.GetString(75854))
                        ? root.Attributes[ResourceStrings.GetString(75854)].Value
                        : ResourceStrings.GetString(333);
                    string text = root.HasAttribute(ResourceStrings.GetString(75839))
                        ? root.Attributes[ResourceStrings.GetString(75839)].Value
                        : ResourceStrings.GetString(76617);
                    MessageBox.Show(Owner, text, caption,
                        (MessageBoxButtons)ConstantTable.GetConstant(25096),
                        (MessageBoxIcon)ConstantTable.GetConstant(25100));
                }
                else if (root.Name == ResourceStrings.GetString(75865))
                {
                    MessageBox.Show(ResourceStrings.GetString(333), ResourceStrings.GetString(76799));
                    // This root type ends the session by closing the form once the message box is
                    // dismissed.
                    Owner.Close();
                }
                else
                {
                    try
                    {
                        Owner.documentIndex = FenrorixUtil.ConstructIndex(DocumentTask.Result, Source, ConstantTable.GetConstant(25104) != 0, null);
                        // A null index means nothing usable was built, so the user is told, the
                        // form is reset and no controller is created.
                        if (Owner.documentIndex == null)
                        {
                            MessageBox.Show(Owner, ResourceStrings.GetString(76617), ResourceStrings.GetString(333),
                                (MessageBoxButtons)ConstantTable.GetConstant(25108),
                                (MessageBoxIcon)ConstantTable.GetConstant(25112));
                            Owner.ResetAfterFailedLoad();
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A construction exception shows its message on the UI thread and aborts
                        // the load; the form is not reset here.
                        Owner.Invoke(new InvokeDelegate(() =>
                            MessageBox.Show(Owner, ex.Message, ResourceStrings.GetString(333),
                                (MessageBoxButtons)ConstantTable.GetConstant(25116),
                                (MessageBoxIcon)ConstantTable.GetConstant(25120))));
                        return;
                    }

                    // The controller is assembled and the index form shown on the UI thread. Unset
                    // paths fall back from fallbackPath to savedFilePath and from folderPath to
                    // initialFolder.
                    Owner.Invoke(new InvokeDelegate(() =>
                        {
                            AppController controller = new AppController();
                            controller.Source = Source;
                            controller.ExportPath = Owner.exportPathTextBox.Text;
                            controller.Document = DocumentTask.Result;
                            controller.Index = Owner.documentIndex;
                            controller.Settings.Add(ResourceStrings.GetString(25828), Path.GetFileName(Owner.exportPathTextBox.Text));
                            controller.Settings.Add(ResourceStrings.GetString(25859), Owner.fallbackPath ?? "");
                            // Message goes to one of two settings depending on IsEnabled, and the
                            // other setting gets an empty string.
                            controller.Settings.Add(ResourceStrings.GetString(25882), !IsEnabled && Message != null ? Message : "");
                            controller.Settings.Add(ResourceStrings.GetString(25911), IsEnabled ? Message : "");
                            controller.Settings.Add(ResourceStrings.GetString(25938), Owner.fallbackPath ?? Owner.savedFilePath);
                            controller.Settings.Add(ResourceStrings.GetString(25961), Owner.folderPath ?? Owner.initialFolder);

                            PdfIndexForm indexForm = new PdfIndexForm(Owner, controller, indexAll);
                            indexForm.Location = Owner.Location;
                            // The index form sits over the lookup form's location, and both forms'
                            // visibility comes from constants.
                            indexForm.Visible = ConstantTable.GetConstant(25124) != 0;
                            Owner.Visible = ConstantTable.GetConstant(25128) != 0;
                        }));
                }
            }

            /// <summary>
            /// Run on the UI thread for service errors: shows the task's error message, then resets
            /// the form.
            /// </summary>
            internal void ShowServiceError()
            {
                MessageBox.Show(Owner, DocumentTask.Error.Message, ResourceStrings.GetString(333));
                Owner.ResetAfterFailedLoad();
            }
        }
    }
}
