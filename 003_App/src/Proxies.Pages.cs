// Proxy classes of the pages and forms (CredentialsDialog, PasscodePage, ConnectionForm,
// SsnLookupForm). Each forwards to the member named in shared/gaps/proxies.md, worked out from the
// call site and the readable twin where that table is unsure. A class called under several names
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
    internal static class BastionHolder
    {
        public static void Invoke(Form form, FormStartPosition value) { form.StartPosition = value; }
    }

    internal static class DefaultHolder097
    {
        public static DialogResult Invoke(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
    }

    internal static class DefaultHolder098
    {
        public static Image Invoke() { return Properties.Resources.PasscodeBanner; }
    }

    internal static class DefaultHolder111
    {
        public static void Invoke(Form form, Icon icon) { form.Icon = icon; }
        public static void Call(Form form, Icon icon) { Invoke(form, icon); }
    }

    internal static class DeltaHolder
    {
        public static void Invoke(Form form, Size value) { form.ClientSize = value; }
    }

    internal static class ExportWriter
    {
        public static void Call(OpenFileDialog dialog, bool value) { dialog.CheckFileExists = value; }
    }

    internal static class FenHolder
    {
        public static void Invoke(Form form, IButtonControl button) { form.CancelButton = button; }
    }

    internal static class GaleHolder
    {
        public static void Invoke(ContainerControl control, AutoScaleMode value) { control.AutoScaleMode = value; }
    }

    internal static class Holder007
    {
        public static void Call(TextBox box) { box.Clear(); }
    }

    internal static class Holder030
    {
        public static void Call(Control control, AnchorStyles value) { control.Anchor = value; }
        public static void InvokeVirtual(Control control, AnchorStyles value) { Call(control, value); }
    }

    internal static class Holder033
    {
        public static void Invoke(ToolStripItem item, bool value) { item.AutoSize = value; }
    }

    internal static class Holder046
    {
        public static void Apply(PictureBox box, int value) { box.TabIndex = value; }
    }

    internal static class Holder096
    {
        public static void Call(Control control, string value) { control.Name = value; }
        public static void Invoke(Control control, string value) { Call(control, value); }
        public static void Apply(Control control, string value) { Call(control, value); }
        public static void InvokeVirtual(Control control, string value) { Call(control, value); }
    }

    internal static class Holder114
    {
        public static void Invoke(ToolStripItem item, Color value) { item.BackColor = value; }
    }

    internal static class InstanceHolder010
    {
        public static void Invoke(object target) { Monitor.Exit(target); }
        public static void Call(object target) { Invoke(target); }
    }

    internal static class InstanceHolder0110
    {
        public static ListViewItem Call(string text) { return new ListViewItem(text); }
    }

    internal static class InstanceHolder015
    {
        public static void Call(Button button, DialogResult value) { button.DialogResult = value; }
        public static void InvokeVirtual(Button button, DialogResult value) { Call(button, value); }
    }

    internal static class InstanceHolder021
    {
        public static void Call(OpenFileDialog dialog, string value) { dialog.Title = value; }
    }

    internal static class InstanceHolder0210
    {
        public static void Invoke(ContainerControl control, SizeF value) { control.AutoScaleDimensions = value; }
    }

    internal static class InstanceHolder0242
    {
        public static void Call(HtmlRenderer.HtmlPanel panel, string value) { panel.BaseStylesheet = value; }
    }

    internal static class InstanceHolder0462
    {
        public static void Invoke(ListView list, IComparer sorter) { list.ListViewItemSorter = sorter; }
    }

    internal static class InstanceHolder049
    {
        public static void Call(Control.ControlCollection controls, Control control) { controls.Add(control); }
        public static void Apply(Control.ControlCollection controls, Control control) { Call(controls, control); }
        public static void InvokeVirtual(Control.ControlCollection controls, Control control) { Call(controls, control); }
    }

    internal static class InstanceHolder0522
    {
        public static void Call(Control control, Point value) { control.Location = value; }
        public static void Apply(Control control, Point value) { Call(control, value); }
        public static void InvokeVirtual(Control control, Point value) { Call(control, value); }
    }

    internal static class InstanceHolder082
    {
        public static void Call(HtmlRenderer.HtmlPanel panel, bool value) { panel.AutoScroll = value; }
    }

    internal static class InstanceHolder092
    {
        public static void Invoke(ToolStripItem item, string value) { item.Text = value; }
        public static void Call(ToolStripItem item, string value) { Invoke(item, value); }
    }

    internal static class InstanceHolder0962
    {
        public static ListViewItem.ListViewSubItemCollection Invoke(ListViewItem item) { return item.SubItems; }
    }

    internal static class InstanceHolder1042
    {
        public static string Apply(Control control) { return control.Text; }
    }

    internal static class InstanceHolder1052
    {
        public static ListViewItem.ListViewSubItem Invoke(ListViewItem.ListViewSubItemCollection items, string text) { return items.Add(text); }
    }

    internal static class InstanceHolder107
    {
        public static void Invoke(Fenrorix.Util.Callback callback) { callback(); }
    }

    internal static class InstanceHolder112
    {
        public static bool Call(XmlElement element, string name) { return element.HasAttribute(name); }
    }

    internal static class InstanceHolder1122
    {
        public static void Invoke(ListViewItem item, object value) { item.Tag = value; }
    }

    internal static class InstanceHolder1142
    {
        public static void Call(Control control, int value) { control.TabIndex = value; }
        public static void Apply(Control control, int value) { Call(control, value); }
        public static void InvokeVirtual(Control control, int value) { Call(control, value); }
    }

    internal static class InstanceHolder124
    {
        public static void Apply(Control.ControlCollection controls, Control control, int index) { controls.SetChildIndex(control, index); }
    }

    internal static class InstanceHolder1382
    {
        public static string Call(XmlAttribute attribute) { return attribute.Value; }
    }

    internal static class InstanceHolder143
    {
        public static object Invoke(Control control, Fenrorix.Ui.InvokeDelegate method) { return control.Invoke(method); }
        public static object Call(Control control, Fenrorix.Ui.InvokeDelegate method) { return Invoke(control, method); }
    }

    internal static class InstanceHolder202
    {
        public static TextBox Invoke() { return new TextBox(); }
    }

    internal static class InstanceHolder232
    {
        public static void Invoke(Form form, DialogResult value) { form.DialogResult = value; }
    }

    internal static class InstanceHolder272
    {
        public static Process Invoke(string fileName) { return Process.Start(fileName); }
    }

    internal static class InstanceHolder35
    {
        public static void Apply(PictureBox box, Image value) { box.ErrorImage = value; }
    }

    internal static class InstanceHolder39
    {
        public static void Call(HtmlRenderer.HtmlPanel panel, Size value) { panel.AutoScrollMinSize = value; }
    }

    internal static class InstanceHolder44
    {
        public static string Invoke(string format, object arg) { return string.Format(format, arg); }
    }

    internal static class LoginToken
    {
        public static Process Invoke(string fileName, string arguments) { return Process.Start(fileName, arguments); }
    }

    internal static class MetricGauge
    {
        public static void Invoke(Control control, bool performLayout) { control.ResumeLayout(performLayout); }
    }

    internal static class OpalHolder
    {
        public static void Apply(PictureBox box, Image value) { box.Image = value; }
    }

    internal static class ProtectedInstanceHolder10
    {
        public static XmlAttributeCollection Call(XmlElement element) { return element.Attributes; }
    }

    internal static class ProtectedInstanceHolder18
    {
        public static string Call(object value) { return value.ToString(); }
    }

    internal static class ProtectedInstanceHolder19
    {
        public static void Apply(PictureBox box, bool value) { box.TabStop = value; }
    }

    internal static class ProtectedInstanceHolder24
    {
        public static XmlAttribute Call(XmlAttributeCollection attributes, string name) { return attributes[name]; }
    }

    internal static class ProtectedInstanceHolder44
    {
        public static void Call(ButtonBase button, bool value) { button.UseVisualStyleBackColor = value; }
        public static void InvokeVirtual(ButtonBase button, bool value) { Call(button, value); }
    }

    internal static class ProtectedInstanceHolder56
    {
        public static void Call(Control control, Cursor value) { control.Cursor = value; }
    }

    internal static class ProtectedInstanceHolder75
    {
        public static void Apply(ISupportInitialize component) { component.EndInit(); }
    }

    internal static class ProtectedInstanceHolder78
    {
        public static void Call(HtmlRenderer.HtmlPanel panel, bool value) { panel.AvoidImagesLateLoading = value; }
    }

    internal static class RegionMap
    {
        public static void Invoke(WizardPage page, CancelEventHandler handler) { page.SetActive += handler; }
    }

    internal static class RivetHolder
    {
        public static void Call(OpenFileDialog dialog, bool value) { dialog.RestoreDirectory = value; }
    }

    internal static class SharedHolder038
    {
        public static DialogResult Call(Form form, IWin32Window owner) { return form.ShowDialog(owner); }
    }

    internal static class SharedHolder110
    {
        public static void Call(Control control, Size value) { control.Size = value; }
        public static void Invoke(Control control, Size value) { Call(control, value); }
        public static void Apply(Control control, Size value) { Call(control, value); }
        public static void InvokeVirtual(Control control, Size value) { Call(control, value); }
    }

    internal static class ShippingRate
    {
        public static void Invoke(CheckBox box, bool value) { box.Checked = value; }
    }

    internal static class SingletonHolder008
    {
        public static void Invoke(CancelEventArgs e, bool value) { e.Cancel = value; }
        public static void Apply(CancelEventArgs e, bool value) { Invoke(e, value); }
    }

    internal static class SingletonHolder033
    {
        public static HtmlRenderer.HtmlPanel Invoke() { return new HtmlRenderer.HtmlPanel(); }
    }

    internal static class SingletonHolder034
    {
        public static Process Invoke(ProcessStartInfo info) { return Process.Start(info); }
    }

    internal static class SingletonHolder041
    {
        public static void Invoke(Control control, bool value) { control.Visible = value; }
        public static void Call(Control control, bool value) { Invoke(control, value); }
    }

    internal static class SingletonHolder045
    {
        public static PictureBox Invoke() { return new PictureBox(); }
    }

    internal static class SingletonHolder047
    {
        public static void Call(TextBox box) { box.Focus(); }
    }

    internal static class SingletonHolder056
    {
        public static Button Invoke() { return new Button(); }
    }

    internal static class SingletonHolder057
    {
        public static bool Invoke(CheckBox box) { return box.Checked; }
    }

    internal static class SingletonHolder092
    {
        public static void Call(Process process) { process.Dispose(); }
        public static void InvokeVirtual(Process process) { Call(process); }
    }

    internal static class SingletonHolder1
    {
        public static XmlElement Call(XmlDocument document) { return document.DocumentElement; }
    }

    internal static class SingletonHolder1042
    {
        public static Exception Call(Exception exception) { return exception.InnerException; }
    }

    internal static class SingletonHolder116
    {
        public static void Invoke(WizardPage page, WizardButtons buttons) { GlobalStaticMembers.EnableControlsForWizardPage(page, buttons); }
    }

    internal static class SingletonHolder1232
    {
        public static void Invoke(Form form, bool value) { form.MinimizeBox = value; }
    }

    internal static class SingletonHolder1422
    {
        public static void Apply(ISupportInitialize component) { component.BeginInit(); }
    }

    internal static class SingletonHolder26
    {
        public static void Call(Control control, string value) { control.Text = value; }
        public static void Apply(Control control, string value) { Call(control, value); }
        public static void InvokeVirtual(Control control, string value) { Call(control, value); }
    }

    internal static class SingletonHolder34
    {
        public static IntPtr Invoke(Control control) { return control.Handle; }
        public static IntPtr Call(Control control) { return Invoke(control); }
    }

    internal static class SingletonHolder60
    {
        public static Control.ControlCollection Invoke(Control control) { return control.Controls; }
    }

    internal static class SlateHolder
    {
        public static void Call(Control control, Color value) { control.BackColor = value; }
        public static void Invoke(Control control, Color value) { Call(control, value); }
    }

    internal static class StaticHolder010
    {
        public static DialogResult Call(string text) { return MessageBox.Show(text); }
    }

    internal static class StaticHolder011
    {
        public static Color Invoke() { return SystemColors.Window; }
    }

    internal static class StaticHolder024
    {
        public static void Invoke(Form form, FormBorderStyle value) { form.FormBorderStyle = value; }
    }

    internal static class StaticHolder038
    {
        public static string Call(string a, string b) { return string.Concat(a, b); }
    }

    internal static class StaticHolder039
    {
        public static void Invoke(Form form, EventHandler handler) { form.Load += handler; }
    }

    internal static class StaticHolder043
    {
        public static void Apply(PictureBox box, PictureBoxSizeMode value) { box.SizeMode = value; }
    }

    internal static class StaticHolder065
    {
        public static Cursor Invoke() { return Cursors.IBeam; }
    }

    internal static class StaticHolder069
    {
        public static void Invoke(Control control) { control.SuspendLayout(); }
    }

    internal static class StaticHolder088
    {
        public static void Invoke(Form form, bool value) { form.ShowInTaskbar = value; }
    }

    internal static class StaticHolder098
    {
        public static string Call(XmlElement element) { return element.Name; }
    }

    internal static class StaticHolder118
    {
        public static void Invoke(Control control, bool value) { control.Enabled = value; }
        public static void Call(Control control, bool value) { Invoke(control, value); }
        public static void InvokeVirtual(Control control, bool value) { Invoke(control, value); }
    }

    internal static class StaticHolder122
    {
        public static DialogResult Invoke(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    internal static class StaticHolder125
    {
        public static ProcessStartInfo Invoke(string fileName) { return new ProcessStartInfo(fileName); }
    }

    internal static class SurveyForm
    {
        public static ListView.ListViewItemCollection Invoke(ListView list) { return list.Items; }
    }

    internal static class TabStrip
    {
        public static void Invoke(object target, ref bool lockTaken) { Monitor.Enter(target, ref lockTaken); }
        public static void Call(object target, ref bool lockTaken) { Invoke(target, ref lockTaken); }
    }

    internal static class TaxSchedule
    {
        public static void Apply(PictureBox box, Image value) { box.InitialImage = value; }
    }

    internal static class TimeSheet
    {
        public static void Call(HtmlRenderer.HtmlPanel panel, bool value) { panel.AvoidGeometryAntialias = value; }
    }

    internal static class UnitConverter
    {
        public static void Call(Control control, EventHandler handler) { control.Click += handler; }
        public static void InvokeVirtual(Control control, EventHandler handler) { Call(control, handler); }
    }

    internal static class WrenHolder
    {
        public static ListViewItem Invoke(ListView.ListViewItemCollection items, ListViewItem item) { return items.Add(item); }
    }

    internal static class XmlExporter
    {
        public static void Invoke(Form form, bool value) { form.MaximizeBox = value; }
        public static void Call(Form form, bool value) { Invoke(form, value); }
    }

    internal static class EddyHolder
    {
        public static bool Invoke(ref Fenrorix.IO.File file) { return file.IsNull; }
    }

    internal static class GalleryGrid
    {
        public static bool Invoke(Fenrorix.RegistrySettings settings, string name, bool defaultValue) { return settings.Get(name, defaultValue); }
    }

    internal static class InstanceHolder042
    {
        public static bool Invoke(ref Fenrorix.IO.File file) { return file.Exists; }
        public static bool Call(ref Fenrorix.IO.File file) { return Invoke(ref file); }
    }

    internal static class InstanceHolder068
    {
        public static void Invoke(string name, ThreadStart body) { Fenrorix.Util.Util.StartThread(name, body); }
        public static void Call(string name, ThreadStart body) { Invoke(name, body); }
    }

    internal static class InstanceHolder136
    {
        public static void Call(Fenrorix.IO.Logger logger, string text) { logger.LogMessage(text); }
        public static void Invoke(Fenrorix.IO.Logger logger, string text) { Call(logger, text); }
    }

    internal static class InstanceHolder352
    {
        public static string Call(Fenrorix.SocialSecurity.Ssn ssn) { return ssn.ToString(); }
    }

    internal static class InstanceHolder582
    {
        public static void Invoke(Form owner, string text) { MessageBox.Show(owner, text); }
        public static void Call(Form owner, string text) { Invoke(owner, text); }
    }

    internal static class SingletonHolder055
    {
        public static int Call(System.Collections.Generic.List<Fenrorix.SocialSecurity.Ssn> list) { return list.Count; }
    }

    internal static class SubscriptionPlan
    {
        public static string Invoke(ref Fenrorix.IO.File file) { return file.FullName; }
        public static string Call(ref Fenrorix.IO.File file) { return Invoke(ref file); }
    }

    internal static class CinderHolder
    {
        public static Fenrorix.EdibSource Invoke(string sourceZip) { return new Fenrorix.ZipEdibSource(sourceZip); }
    }

    internal static class Holder062
    {
        public static XmlDocument Call(Fenrorix.Event.Task<XmlDocument> task) { return task.Result; }
    }

    internal static class InstanceHolder061
    {
        public static Exception Call(Fenrorix.Event.Task<XmlDocument> task) { return task.Exception; }
    }

    internal static class InstanceHolder26
    {
        public static bool Invoke() { return Fenrorix.FenrorixSettings.AutoUpdate; }
    }

    internal static class PriceQuote
    {
        public static string Invoke(Fenrorix.RegistrySettings settings, string name) { return settings.Get(name); }
    }

    internal static class RidgeHolder
    {
        public static void Invoke(IWin32Window owner, Version version, string message, string title, Exception error, string details)
        {
            using (var dialog = new Fenrorix.Ui.ErrorDialog(version, message, title, error, details))
                dialog.ShowDialog(owner);
        }
    }

    internal static class SingletonHolder1012
    {
        public static Fenrorix.Util.Ref<bool> Invoke(bool value) { return new Fenrorix.Util.Ref<bool>(value); }
    }

    internal static class StaticHolder018
    {
        public static XmlDocument Invoke(Fenrorix.EdibSource source) { return Fenrorix.FenrorixUtil.LoadIndexXml(source); }
    }

    internal static class StaticHolder083
    {
        public static bool Call(Fenrorix.Event.Task<XmlDocument> task) { return task.Failed; }
    }

    internal static class DeliveryWindow
    {
        public static System.Drawing.Icon Invoke() { return Properties.Resources.ApplicationIcon; }
        public static System.Drawing.Icon Call() { return Invoke(); }
    }

    internal static class InstanceHolder145
    {
        public static void Call(Fenrorix.Ui.InvokeDelegate method) { Fenrorix.Ui.UiThread.Invoke(method); }
    }

    internal static class ProtectedInstanceHolder82
    {
        public static Exception Invoke(Fenrorix.LoggedOffEventArgs e) { return e.Exception; }
    }

    internal static class EmailOutbox
    {
        public static Exception Invoke() { return new Fenrorix.InvalidSSIndexException(); }
    }
}
