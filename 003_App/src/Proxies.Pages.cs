// Proxy classes of the pages and forms (CredentialsDialog, PasscodePage, ConnectionForm,
// SsnLookupForm). Each forwards to the member that its name gives, as the call site and the
// readable twin show. A class called under several names
// (Call, Invoke, Apply, InvokeVirtual) has one method doing the work; the others forward to it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Wizard.UI;

namespace App
{
    internal static class SetFormStartPosition
    {
        public static void Invoke(Form form, FormStartPosition value) { form.StartPosition = value; }
    }

    internal static class ResourcesPasscodeBanner
    {
        public static Image Invoke() { return Properties.Resources.PasscodeBanner; }
    }

    internal static class SetFormIcon
    {
        public static void Invoke(Form form, Icon icon) { form.Icon = icon; }
        public static void Call(Form form, Icon icon) { Invoke(form, icon); }
    }

    internal static class SetFormClientSize
    {
        public static void Invoke(Form form, Size value) { form.ClientSize = value; }
    }

    internal static class SetOpenFileDialogCheckFileExists
    {
        public static void Call(OpenFileDialog dialog, bool value) { dialog.CheckFileExists = value; }
    }

    internal static class SetFormCancelButton
    {
        public static void Invoke(Form form, IButtonControl button) { form.CancelButton = button; }
    }

    internal static class SetContainerControlAutoScaleMode
    {
        public static void Invoke(ContainerControl control, AutoScaleMode value) { control.AutoScaleMode = value; }
    }

    internal static class TextBoxClear
    {
        public static void Call(TextBox box) { box.Clear(); }
    }

    internal static class SetControlAnchor
    {
        public static void Call(Control control, AnchorStyles value) { control.Anchor = value; }
        public static void InvokeVirtual(Control control, AnchorStyles value) { Call(control, value); }
    }

    internal static class SetToolStripItemAutoSize
    {
        public static void Invoke(ToolStripItem item, bool value) { item.AutoSize = value; }
    }

    internal static class SetControlName
    {
        public static void Call(Control control, string value) { control.Name = value; }
        public static void Invoke(Control control, string value) { Call(control, value); }
        public static void Apply(Control control, string value) { Call(control, value); }
        public static void InvokeVirtual(Control control, string value) { Call(control, value); }
    }

    internal static class SetToolStripItemBackColor
    {
        public static void Invoke(ToolStripItem item, Color value) { item.BackColor = value; }
    }

    internal static class MonitorExit
    {
        public static void Invoke(object target) { Monitor.Exit(target); }
        public static void Call(object target) { Invoke(target); }
    }

    internal static class NewListViewItem
    {
        public static ListViewItem Call(string text) { return new ListViewItem(text); }
    }

    internal static class SetButtonDialogResult
    {
        public static void Call(Button button, DialogResult value) { button.DialogResult = value; }
        public static void InvokeVirtual(Button button, DialogResult value) { Call(button, value); }
    }

    internal static class SetOpenFileDialogTitle
    {
        public static void Call(OpenFileDialog dialog, string value) { dialog.Title = value; }
    }

    internal static class SetContainerControlAutoScaleDimensions
    {
        public static void Invoke(ContainerControl control, SizeF value) { control.AutoScaleDimensions = value; }
    }

    internal static class SetHtmlPanelBaseStylesheet
    {
        public static void Call(HtmlRenderer.HtmlPanel panel, string value) { panel.BaseStylesheet = value; }
    }

    internal static class SetListViewListViewItemSorter
    {
        public static void Invoke(ListView list, IComparer sorter) { list.ListViewItemSorter = sorter; }
    }

    internal static class ControlCollectionAdd
    {
        public static void Call(Control.ControlCollection controls, Control control) { controls.Add(control); }
        public static void Apply(Control.ControlCollection controls, Control control) { Call(controls, control); }
        public static void InvokeVirtual(Control.ControlCollection controls, Control control) { Call(controls, control); }
    }

    internal static class SetControlLocation
    {
        public static void Call(Control control, Point value) { control.Location = value; }
        public static void Apply(Control control, Point value) { Call(control, value); }
        public static void InvokeVirtual(Control control, Point value) { Call(control, value); }
    }

    internal static class SetHtmlPanelAutoScroll
    {
        public static void Call(HtmlRenderer.HtmlPanel panel, bool value) { panel.AutoScroll = value; }
    }

    internal static class SetToolStripItemText
    {
        public static void Invoke(ToolStripItem item, string value) { item.Text = value; }
        public static void Call(ToolStripItem item, string value) { Invoke(item, value); }
    }

    internal static class ListViewItemSubItems
    {
        public static ListViewItem.ListViewSubItemCollection Invoke(ListViewItem item) { return item.SubItems; }
    }

    internal static class ControlText
    {
        public static string Apply(Control control) { return control.Text; }
    }

    internal static class ListViewSubItemCollectionAdd
    {
        public static ListViewItem.ListViewSubItem Invoke(ListViewItem.ListViewSubItemCollection items, string text) { return items.Add(text); }
    }

    internal static class CallbackInvoke
    {
        public static void Invoke(Fenrorix.Util.Callback callback) { callback(); }
    }

    internal static class XmlElementHasAttribute
    {
        public static bool Call(XmlElement element, string name) { return element.HasAttribute(name); }
    }

    internal static class SetListViewItemTag
    {
        public static void Invoke(ListViewItem item, object value) { item.Tag = value; }
    }

    internal static class SetControlTabIndex
    {
        public static void Call(Control control, int value) { control.TabIndex = value; }
        public static void Apply(Control control, int value) { Call(control, value); }
        public static void InvokeVirtual(Control control, int value) { Call(control, value); }
    }

    internal static class ControlCollectionSetChildIndex
    {
        public static void Apply(Control.ControlCollection controls, Control control, int index) { controls.SetChildIndex(control, index); }
    }

    internal static class XmlAttributeValue
    {
        public static string Call(XmlAttribute attribute) { return attribute.Value; }
    }

    internal static class ControlInvoke
    {
        public static object Invoke(Control control, Fenrorix.Ui.InvokeDelegate method) { return control.Invoke(method); }
        public static object Call(Control control, Fenrorix.Ui.InvokeDelegate method) { return Invoke(control, method); }
    }

    internal static class NewTextBox
    {
        public static TextBox Invoke() { return new TextBox(); }
    }

    internal static class SetFormDialogResult
    {
        public static void Invoke(Form form, DialogResult value) { form.DialogResult = value; }
    }

    internal static class ProcessStartFileName
    {
        public static Process Invoke(string fileName) { return Process.Start(fileName); }
    }

    internal static class SetPictureBoxErrorImage
    {
        public static void Apply(PictureBox box, Image value) { box.ErrorImage = value; }
    }

    internal static class SetHtmlPanelAutoScrollMinSize
    {
        public static void Call(HtmlRenderer.HtmlPanel panel, Size value) { panel.AutoScrollMinSize = value; }
    }

    internal static class ProcessStartFileNameWithArguments
    {
        public static Process Invoke(string fileName, string arguments) { return Process.Start(fileName, arguments); }
    }

    internal static class ControlResumeLayout
    {
        public static void Invoke(Control control, bool performLayout) { control.ResumeLayout(performLayout); }
    }

    internal static class SetPictureBoxImage
    {
        public static void Apply(PictureBox box, Image value) { box.Image = value; }
    }

    internal static class XmlElementAttributes
    {
        public static XmlAttributeCollection Call(XmlElement element) { return element.Attributes; }
    }

    internal static class ObjectToString
    {
        public static string Call(object value) { return value.ToString(); }
    }

    internal static class SetPictureBoxTabStop
    {
        public static void Apply(PictureBox box, bool value) { box.TabStop = value; }
    }

    internal static class XmlAttributeCollectionItemOf
    {
        public static XmlAttribute Call(XmlAttributeCollection attributes, string name) { return attributes[name]; }
    }

    internal static class SetButtonBaseUseVisualStyleBackColor
    {
        public static void Call(ButtonBase button, bool value) { button.UseVisualStyleBackColor = value; }
        public static void InvokeVirtual(ButtonBase button, bool value) { Call(button, value); }
    }

    internal static class SetControlCursor
    {
        public static void Call(Control control, Cursor value) { control.Cursor = value; }
    }

    internal static class ISupportInitializeEndInit
    {
        public static void Apply(ISupportInitialize component) { component.EndInit(); }
    }

    internal static class SetHtmlPanelAvoidImagesLateLoading
    {
        public static void Call(HtmlRenderer.HtmlPanel panel, bool value) { panel.AvoidImagesLateLoading = value; }
    }

    internal static class AddWizardPageSetActiveHandler
    {
        public static void Invoke(WizardPage page, CancelEventHandler handler) { page.SetActive += handler; }
    }

    internal static class SetOpenFileDialogRestoreDirectory
    {
        public static void Call(OpenFileDialog dialog, bool value) { dialog.RestoreDirectory = value; }
    }

    internal static class FormShowDialog
    {
        public static DialogResult Call(Form form, IWin32Window owner) { return form.ShowDialog(owner); }
    }

    internal static class SetControlSize
    {
        public static void Call(Control control, Size value) { control.Size = value; }
        public static void Invoke(Control control, Size value) { Call(control, value); }
        public static void Apply(Control control, Size value) { Call(control, value); }
        public static void InvokeVirtual(Control control, Size value) { Call(control, value); }
    }

    internal static class SetCheckBoxChecked
    {
        public static void Invoke(CheckBox box, bool value) { box.Checked = value; }
    }

    internal static class SetCancelEventArgsCancel
    {
        public static void Invoke(CancelEventArgs e, bool value) { e.Cancel = value; }
        public static void Apply(CancelEventArgs e, bool value) { Invoke(e, value); }
    }

    internal static class NewHtmlPanel
    {
        public static HtmlRenderer.HtmlPanel Invoke() { return new HtmlRenderer.HtmlPanel(); }
    }

    internal static class ProcessStartWithStartInfo
    {
        public static Process Invoke(ProcessStartInfo info) { return Process.Start(info); }
    }

    internal static class SetControlVisible
    {
        public static void Invoke(Control control, bool value) { control.Visible = value; }
        public static void Call(Control control, bool value) { Invoke(control, value); }
    }

    internal static class NewPictureBox
    {
        public static PictureBox Invoke() { return new PictureBox(); }
    }

    internal static class TextBoxFocus
    {
        public static void Call(TextBox box) { box.Focus(); }
    }

    internal static class NewButton
    {
        public static Button Invoke() { return new Button(); }
    }

    internal static class CheckBoxChecked
    {
        public static bool Invoke(CheckBox box) { return box.Checked; }
    }

    internal static class ProcessDispose
    {
        public static void Call(Process process) { process.Dispose(); }
        public static void InvokeVirtual(Process process) { Call(process); }
    }

    internal static class XmlDocumentDocumentElement
    {
        public static XmlElement Call(XmlDocument document) { return document.DocumentElement; }
    }

    internal static class ExceptionInnerException
    {
        public static Exception Call(Exception exception) { return exception.InnerException; }
    }

    internal static class GlobalStaticMembersEnableControlsForWizardPage
    {
        public static void Invoke(WizardPage page, WizardButtons buttons) { GlobalStaticMembers.EnableControlsForWizardPage(page, buttons); }
    }

    internal static class SetFormMinimizeBox
    {
        public static void Invoke(Form form, bool value) { form.MinimizeBox = value; }
    }

    internal static class ISupportInitializeBeginInit
    {
        public static void Apply(ISupportInitialize component) { component.BeginInit(); }
    }

    internal static class SetControlText
    {
        public static void Call(Control control, string value) { control.Text = value; }
        public static void Apply(Control control, string value) { Call(control, value); }
        public static void InvokeVirtual(Control control, string value) { Call(control, value); }
    }

    internal static class ControlHandle
    {
        public static IntPtr Invoke(Control control) { return control.Handle; }
        public static IntPtr Call(Control control) { return Invoke(control); }
    }

    internal static class ControlControls
    {
        public static Control.ControlCollection Invoke(Control control) { return control.Controls; }
    }

    internal static class SetControlBackColor
    {
        public static void Call(Control control, Color value) { control.BackColor = value; }
        public static void Invoke(Control control, Color value) { Call(control, value); }
    }

    internal static class MessageBoxShowText
    {
        public static DialogResult Call(string text) { return MessageBox.Show(text); }
    }

    internal static class SetFormFormBorderStyle
    {
        public static void Invoke(Form form, FormBorderStyle value) { form.FormBorderStyle = value; }
    }

    internal static class StringConcat
    {
        public static string Call(string a, string b) { return string.Concat(a, b); }
    }

    internal static class AddFormLoadHandler
    {
        public static void Invoke(Form form, EventHandler handler) { form.Load += handler; }
    }

    internal static class SetPictureBoxSizeMode
    {
        public static void Apply(PictureBox box, PictureBoxSizeMode value) { box.SizeMode = value; }
    }

    internal static class CursorsIBeam
    {
        public static Cursor Invoke() { return Cursors.IBeam; }
    }

    internal static class ControlSuspendLayout
    {
        public static void Invoke(Control control) { control.SuspendLayout(); }
    }

    internal static class SetFormShowInTaskbar
    {
        public static void Invoke(Form form, bool value) { form.ShowInTaskbar = value; }
    }

    internal static class XmlElementName
    {
        public static string Call(XmlElement element) { return element.Name; }
    }

    internal static class SetControlEnabled
    {
        public static void Invoke(Control control, bool value) { control.Enabled = value; }
        public static void Call(Control control, bool value) { Invoke(control, value); }
        public static void InvokeVirtual(Control control, bool value) { Invoke(control, value); }
    }

    internal static class MessageBoxShowWithCaptionButtonsAndIcon
    {
        public static DialogResult Invoke(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    internal static class NewProcessStartInfoWithFileName
    {
        public static ProcessStartInfo Invoke(string fileName) { return new ProcessStartInfo(fileName); }
    }

    internal static class ListViewItems
    {
        public static ListView.ListViewItemCollection Invoke(ListView list) { return list.Items; }
    }

    internal static class MonitorEnter
    {
        public static void Invoke(object target, ref bool lockTaken) { Monitor.Enter(target, ref lockTaken); }
        public static void Call(object target, ref bool lockTaken) { Invoke(target, ref lockTaken); }
    }

    internal static class SetPictureBoxInitialImage
    {
        public static void Apply(PictureBox box, Image value) { box.InitialImage = value; }
    }

    internal static class SetHtmlPanelAvoidGeometryAntialias
    {
        public static void Call(HtmlRenderer.HtmlPanel panel, bool value) { panel.AvoidGeometryAntialias = value; }
    }

    internal static class AddControlClickHandler
    {
        public static void Call(Control control, EventHandler handler) { control.Click += handler; }
        public static void InvokeVirtual(Control control, EventHandler handler) { Call(control, handler); }
    }

    internal static class ListViewItemCollectionAdd
    {
        public static ListViewItem Invoke(ListView.ListViewItemCollection items, ListViewItem item) { return items.Add(item); }
    }

    internal static class SetFormMaximizeBox
    {
        public static void Invoke(Form form, bool value) { form.MaximizeBox = value; }
        public static void Call(Form form, bool value) { Invoke(form, value); }
    }

    internal static class FileIsNull
    {
        public static bool Invoke(ref Fenrorix.IO.File file) { return file.IsNull; }
    }

    internal static class RegistrySettingsGetBooleanWithDefault
    {
        public static bool Invoke(Fenrorix.RegistrySettings settings, string name, bool defaultValue) { return settings.Get(name, defaultValue); }
    }

    internal static class FileExists
    {
        public static bool Invoke(ref Fenrorix.IO.File file) { return file.Exists; }
        public static bool Call(ref Fenrorix.IO.File file) { return Invoke(ref file); }
    }

    internal static class UtilStartThread
    {
        public static void Invoke(string name, ThreadStart body) { Fenrorix.Util.Util.StartThread(name, body); }
        public static void Call(string name, ThreadStart body) { Invoke(name, body); }
    }

    internal static class LoggerLogMessage
    {
        public static void Call(Fenrorix.IO.Logger logger, string text) { logger.LogMessage(text); }
        public static void Invoke(Fenrorix.IO.Logger logger, string text) { Call(logger, text); }
    }

    internal static class SsnToString
    {
        public static string Call(Fenrorix.SocialSecurity.Ssn ssn) { return ssn.ToString(); }
    }

    internal static class ListOfSsnCount
    {
        public static int Call(System.Collections.Generic.List<Fenrorix.SocialSecurity.Ssn> list) { return list.Count; }
    }

    internal static class FileFullName
    {
        public static string Invoke(ref Fenrorix.IO.File file) { return file.FullName; }
        public static string Call(ref Fenrorix.IO.File file) { return Invoke(ref file); }
    }

    internal static class NewZipEdibSource
    {
        public static Fenrorix.EdibSource Invoke(string sourceZip) { return new Fenrorix.ZipEdibSource(sourceZip); }
    }

    internal static class TaskOfXmlDocumentResult
    {
        public static XmlDocument Call(Fenrorix.Event.Task<XmlDocument> task) { return task.Result; }
    }

    internal static class TaskOfXmlDocumentException
    {
        public static Exception Call(Fenrorix.Event.Task<XmlDocument> task) { return task.Exception; }
    }

    internal static class FenrorixSettingsAutoUpdate
    {
        public static bool Invoke() { return Fenrorix.FenrorixSettings.AutoUpdate; }
    }

    internal static class RegistrySettingsGetString
    {
        public static string Invoke(Fenrorix.RegistrySettings settings, string name) { return settings.Get(name); }
    }

    internal static class ShowErrorDialog
    {
        public static void Invoke(IWin32Window owner, Version version, string message, string title, Exception error, string details)
        {
            using (var dialog = new Fenrorix.Ui.ErrorDialog(version, message, title, error, details))
                dialog.ShowDialog(owner);
        }
    }

    internal static class NewRefOfBool
    {
        public static Fenrorix.Util.Ref<bool> Invoke(bool value) { return new Fenrorix.Util.Ref<bool>(value); }
    }

    internal static class FenrorixUtilLoadIndexXml
    {
        public static XmlDocument Invoke(Fenrorix.EdibSource source) { return Fenrorix.FenrorixUtil.LoadIndexXml(source); }
    }

    internal static class TaskOfXmlDocumentFailed
    {
        public static bool Call(Fenrorix.Event.Task<XmlDocument> task) { return task.Failed; }
    }

    internal static class ResourcesApplicationIcon
    {
        public static System.Drawing.Icon Invoke() { return Properties.Resources.ApplicationIcon; }
        public static System.Drawing.Icon Call() { return Invoke(); }
    }

    internal static class LoggedOffEventArgsException
    {
        public static Exception Invoke(Fenrorix.LoggedOffEventArgs e) { return e.Exception; }
    }

    internal static class NewInvalidSSIndexException
    {
        public static Exception Invoke() { return new Fenrorix.InvalidSSIndexException(); }
    }
}
