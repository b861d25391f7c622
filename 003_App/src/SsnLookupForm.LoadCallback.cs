/*
 * Turns the result of an asynchronous XML document request into what SsnLookupForm does next: show
 * a dialog, retry the request, offer an update, start the lookup, or close the form.
 * LoadCallbackContext pairs the request's Task<XmlDocument> with its owning form. OnDocumentLoaded
 * clears the status text first, then branches on whether the task failed. Failures are sorted by
 * exception type into a plain message, a login retry through RequestDocument, or an error dialog.
 * On success, the root element's name picks the path, and only the first matched name stores
 * pendingValue and calls LookupSocialSecurity.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

using Fenrorix;
using Fenrorix.Event;

namespace App
{
    internal partial class SsnLookupForm : Form
    {
        /// <summary>
        /// Shows one fixed resource message, captioned like the other dialogs here, with the form
        /// as owner, and changes no form state.
        /// </summary>
        void ShowWarning()
        {
            MessageBoxShowWithOwnerAndCaption.Invoke(this, ResourceStrings.Get(26769), ResourceStrings.Get(333));
        }

        /// <summary>
        /// Shows a fixed message and calls ResetAfterFailedLoad only after that call returns, so
        /// the reset comes after the user has seen the notice.
        /// </summary>
        void ShowNotice()
        {
            MessageBoxShowWithOwnerAndCaption.Invoke(this, ResourceStrings.Get(29151), ResourceStrings.Get(333));
            ResetAfterFailedLoad();
        }

        /// <summary>
        /// Both fields are read by OnDocumentLoaded, so DocumentTask and Owner must be assigned
        /// before the callback runs.
        /// </summary>
        private sealed class LoadCallbackContext
        {
            /// <summary>
            /// The task whose outcome, failed or not, decides every branch of OnDocumentLoaded.
            /// </summary>
            public Task<XmlDocument> DocumentTask;
            /// <summary>
            /// The form that owns every dialog, status update, close and retry triggered by the
            /// callback.
            /// </summary>
            public SsnLookupForm Owner;

            /// <summary>
            /// Takes the document from DocumentTask, not from its parameter, and reports failures
            /// by checking the task's exception.
            /// </summary>
            internal void OnDocumentLoaded(XmlDocument document)
            {
                // These three status and link updates run before any branch, so they apply whether
                // the task failed or succeeded.
                SetToolStripItemText.Call(Owner.detailStatus, "");
                SetToolStripItemText.Call(Owner.statusText, ResourceStrings.Get(25819));
                SetControlEnabled.Call(Owner.helpLink, ConstantTable.GetConstant(24944) != 0);
                // Declared here but assigned only in the success branch, where the task result is
                // safe to read.
                XmlElement element;
                // The DocumentTask result is read only when this check fails. When it passes, the
                // task's exception is handled instead, and every path through this block ends in
                // SsnLookupFormClose, a retry, or an early return.
                if (TaskOfXmlDocumentFailed.Call(DocumentTask))
                {
                    // Stays null unless the exception is a FenrorixWebException, and is passed to
                    // ShowErrorDialog either way.
                    string details = null;
                    Exception error = TaskOfXmlDocumentException.Call(DocumentTask);
                    // A user exception is shown by its own message text, and the form closes
                    // without the generic error dialog.
                    if (error is FenrorixServicesUserException)
                    {
                        MessageBoxShowWithCaptionButtonsAndIcon.Invoke(Owner, ExceptionMessage.Invoke(error), ResourceStrings.Get(333), (MessageBoxButtons)ConstantTable.GetConstant(24948), (MessageBoxIcon)ConstantTable.GetConstant(24952));
                        SsnLookupFormClose.Invoke(Owner);
                        return;
                    }
                    else
                    {
                        if (error is FenrorixProxyAuthenticationException)
                        {
                            // The extra message box appears only when a proxy user is already set,
                            // while the login dialog below is shown in both cases.
                            if (FenrorixServicesProxyUser.Invoke() != null)
                            {
                                MessageBoxShowWithCaptionButtonsAndIcon.Invoke(Owner, ResourceStrings.Get(74699), ResourceStrings.Get(74780), (MessageBoxButtons)ConstantTable.GetConstant(24956), (MessageBoxIcon)ConstantTable.GetConstant(24960));
                            }
                            LoginForm3 loginForm = new LoginForm3();
                            // Only the dialog result matching this constant starts a new request.
                            // Any other result, including closing the dialog, hands control to
                            // SsnLookupFormClose.
                            if ((int)FormShowDialog.Call(loginForm, Owner) == ConstantTable.GetConstant(24964))
                            {
                                Owner.RequestDocument();
                            }
                            else
                            {
                                SsnLookupFormClose.Invoke(Owner);
                            }
                            // This return skips the generic error dialog, so a proxy
                            // authentication failure never reaches ShowErrorDialog.
                            return;
                        }
                        if (error is FenrorixWebException)
                        {
                            // describeWebException needs the original FenrorixWebException, so it must
                            // run before the next line replaces error. Swapping the two would
                            // build details from the wrong object.
                            details = MainForm3.describeWebException((FenrorixWebException)error);
                            // From here on, error is the inner exception, and that is what
                            // ShowErrorDialog receives along with details.
                            error = ExceptionInnerException.Call(error);
                        }
                    }
                    // Web exceptions arrive here, and so does any other exception type that is
                    // not a user exception. For a web exception, details holds the description built
                    // from the original exception; otherwise it stays null.
                    ShowErrorDialog.Invoke(Owner, BuildInfo.AssemblyVersion, ResourceStrings.Get(74833), ResourceStrings.Get(333), error, details);
                    // The form closes after the error dialog returns, on both the web-exception
                    // path and the generic path.
                    SsnLookupFormClose.Invoke(Owner);
                }
                else
                {
                    // The proxy user is saved to the registry before the document is examined, so
                    // it is stored whatever the root element turns out to be.
                    if (FenrorixServicesProxyUser.Invoke() != null)
                    {
                        RegistrySettings settings = RegistrySettingsCreateWithFenrorixKey.Invoke();
                        // The try/finally releases settings even if the write throws. The null
                        // check covers a null result from RegistrySettingsCreateWithFenrorixKey.
                        try
                        {
                            RegistrySettingsSetStringValue.Call(settings, ResourceStrings.Get(48094), FenrorixServicesProxyUser.Invoke());
                        }
                        finally
                        {
                            if (settings != null) IDisposableDispose.Call(settings);
                        }
                    }

                    // The root element's name is compared with four resource names in turn, and
                    // the first match decides the path.
                    element = XmlDocumentDocumentElement.Call(TaskOfXmlDocumentResult.Call(DocumentTask));
                    if (StringEquals.Invoke(XmlElementName.Call(element), ResourceStrings.Get(75069)))
                    {
                        // The presence of this attribute decides whether an update prompt appears,
                        // and its value is passed to UpdateForm.
                        if (XmlElementHasAttribute.Call(element, ResourceStrings.Get(75094)))
                        {
                            // The auto-update setting chooses between opening UpdateForm
                            // in-process and starting an external process followed by shutdown.
                            if (FenrorixSettingsAutoUpdate.Invoke())
                            {
                                DialogResult answer = MessageBoxShowWithCaptionButtonsAndIcon.Invoke(
                                    Owner,
                                    ResourceStrings.Get(75121),
                                    ResourceStrings.Get(1597),
                                    (MessageBoxButtons)ConstantTable.GetConstant(24968),
                                    (MessageBoxIcon)ConstantTable.GetConstant(24972));
                                if ((int)answer == ConstantTable.GetConstant(24976))
                                {
                                    ControlShow.Invoke(new UpdateForm(XmlAttributeValue.Call(XmlAttributeCollectionItemOf.Call(XmlElementAttributes.Call(element), ResourceStrings.Get(75094)))));
                                    SetControlVisible.Invoke(Owner, ConstantTable.GetConstant(24980) != 0);
                                    // Returning here skips pendingValue and LookupSocialSecurity,
                                    // so the lookup does not start while the update form is shown.
                                    return;
                                }
                            }
                            else
                            {
                                DialogResult answer = MessageBoxShowWithCaptionButtonsAndIcon.Invoke(
                                    Owner,
                                    ResourceStrings.Get(75489),
                                    ResourceStrings.Get(1597),
                                    (MessageBoxButtons)ConstantTable.GetConstant(24984),
                                    (MessageBoxIcon)ConstantTable.GetConstant(24988));
                                if ((int)answer == ConstantTable.GetConstant(24992))
                                {
                                    ProcessStartInfo startInfo = NewProcessStartInfoWithFileName.Invoke(ResourceStrings.Get(41419));
                                    ProcessStartWithStartInfo.Invoke(startInfo);
                                    Program.Shutdown();
                                }
                            }
                        }
                        // pendingValue comes from an attribute of the root element and is assigned
                        // before LookupSocialSecurity is called. This branch does not close the
                        // form.
                        Owner.pendingValue = XmlAttributeValue.Call(XmlAttributeCollectionItemOf.Call(XmlElementAttributes.Call(element), ResourceStrings.Get(75791)));
                        SetControlEnabled.Call(Owner.helpLink, ConstantTable.GetConstant(24996) != 0);
                        Owner.LookupSocialSecurity();
                    }
                    else if (StringEquals.Invoke(XmlElementName.Call(element), ResourceStrings.Get(75816)))
                    {
                        // Both the message text and the caption come from attributes of the root
                        // element, not from resources.
                        MessageBoxShowWithCaptionButtonsAndIcon.Invoke(
                            Owner,
                            XmlAttributeValue.Call(XmlAttributeCollectionItemOf.Call(XmlElementAttributes.Call(element), ResourceStrings.Get(75839))),
                            XmlAttributeValue.Call(XmlAttributeCollectionItemOf.Call(XmlElementAttributes.Call(element), ResourceStrings.Get(75854))),
                            (MessageBoxButtons)ConstantTable.GetConstant(25000),
                            (MessageBoxIcon)ConstantTable.GetConstant(25004));
                        SsnLookupFormClose.Invoke(Owner);
                    }
                    else if (StringEquals.Invoke(XmlElementName.Call(element), ResourceStrings.Get(75865)))
                    {
                        // Holds the answer to the final prompt in this branch, which decides
                        // whether a process is started.
                        DialogResult result;
                        if (XmlElementHasAttribute.Call(element, ResourceStrings.Get(75094)))
                        {
                            if (FenrorixSettingsAutoUpdate.Invoke())
                            {
                                DialogResult answer = MessageBoxShowWithCaptionButtonsAndIcon.Invoke(
                                    Owner,
                                    ResourceStrings.Get(75894),
                                    ResourceStrings.Get(1597),
                                    (MessageBoxButtons)ConstantTable.GetConstant(25008),
                                    (MessageBoxIcon)ConstantTable.GetConstant(25012));
                                if ((int)answer == ConstantTable.GetConstant(25016))
                                {
                                    // Makes the new UpdateForm visible and sets the owner's
                                    // visibility from a constant, then returns before the closing
                                    // prompt.
                                    SetControlVisible.Invoke(new UpdateForm(XmlAttributeValue.Call(XmlAttributeCollectionItemOf.Call(XmlElementAttributes.Call(element), ResourceStrings.Get(75094)))), ConstantTable.GetConstant(25020) != 0);
                                    SetControlVisible.Invoke(Owner, ConstantTable.GetConstant(25024) != 0);
                                    return;
                                }
                                Program.Shutdown();
                            }
                            else
                            {
                                DialogResult answer = MessageBoxShowWithCaptionButtonsAndIcon.Invoke(
                                    Owner,
                                    ResourceStrings.Get(76306),
                                    ResourceStrings.Get(1597),
                                    (MessageBoxButtons)ConstantTable.GetConstant(25028),
                                    (MessageBoxIcon)ConstantTable.GetConstant(25032));
                                if ((int)answer == ConstantTable.GetConstant(25036))
                                {
                                    ProcessStartInfo startInfo = NewProcessStartInfoWithFileName.Invoke(ResourceStrings.Get(41419));
                                    ProcessStartWithStartInfo.Invoke(startInfo);
                                }
                                Program.Shutdown();
                            }
                        }
                        // This prompt uses the same attribute pair for text and caption as the
                        // second and fourth branches, and then the form closes whatever the
                        // answer.
                        result = MessageBoxShowWithCaptionButtonsAndIcon.Invoke(
                            Owner,
                            XmlAttributeValue.Call(XmlAttributeCollectionItemOf.Call(XmlElementAttributes.Call(element), ResourceStrings.Get(75839))),
                            XmlAttributeValue.Call(XmlAttributeCollectionItemOf.Call(XmlElementAttributes.Call(element), ResourceStrings.Get(75854))),
                            (MessageBoxButtons)ConstantTable.GetConstant(25040),
                            (MessageBoxIcon)ConstantTable.GetConstant(25044));
                        // The value passed to ProcessStartFileName is taken only when the user gives
                        // the matching answer.
                        if ((int)result == ConstantTable.GetConstant(25048))
                        {
                            // The process target is taken from another attribute of the root
                            // element, so it is read only on this path.
                            ProcessStartFileName.Invoke(XmlAttributeValue.Call(XmlAttributeCollectionItemOf.Call(XmlElementAttributes.Call(element), ResourceStrings.Get(76584))));
                        }
                        SsnLookupFormClose.Invoke(Owner);
                    }
                    else if (StringEquals.Invoke(XmlElementName.Call(element), ResourceStrings.Get(4884)))
                    {
                        // This branch has the same shape as the second one, with its own button
                        // and icon constants, and closes the form after the dialog.
                        MessageBoxShowWithCaptionButtonsAndIcon.Invoke(
                            Owner,
                            XmlAttributeValue.Call(XmlAttributeCollectionItemOf.Call(XmlElementAttributes.Call(element), ResourceStrings.Get(75839))),
                            XmlAttributeValue.Call(XmlAttributeCollectionItemOf.Call(XmlElementAttributes.Call(element), ResourceStrings.Get(75854))),
                            (MessageBoxButtons)ConstantTable.GetConstant(25052),
                            (MessageBoxIcon)ConstantTable.GetConstant(25056));
                        SsnLookupFormClose.Invoke(Owner);
                    }
                    else
                    {
                        // This is the fallback for an element name that matches none of the four
                        // handled names. It shows a fixed message and continues through
                        // SsnLookupFormClose.
                        MessageBoxShowWithCaptionButtonsAndIcon.Invoke(
                            Owner,
                            ResourceStrings.Get(25157),
                            ResourceStrings.Get(333),
                            (MessageBoxButtons)ConstantTable.GetConstant(25060),
                            (MessageBoxIcon)ConstantTable.GetConstant(25064));
                        SsnLookupFormClose.Invoke(Owner);
                    }
                }
            }
        }

        private sealed partial class InitState
        {
            /// <summary>
            /// Holds a document task and owner, like LoadCallbackContext, along with a source, an
            /// enabled flag and a message. The class is declared partial.
            /// </summary>
            public Task<XmlDocument> DocumentTask;
            public EdibSource Source;
            public bool IsEnabled;
            public string Message;
            public SsnLookupForm Owner;
        }
    }
}
