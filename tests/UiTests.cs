using System;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.Gmail;
using Fenrorix.SocialSecurity;
using Fenrorix.Ui;
using Microsoft.Win32;
using Xunit;

// Demo masking, user settings, case-file packages, IMAP replies, toasts, progress, ErrorTracker.
public class UiTests
{
    // ---- helpers ----

    static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "uitests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static void InDirectory(string dir, Action action)
    {
        string old = Environment.CurrentDirectory;
        Environment.CurrentDirectory = dir;
        try { action(); }
        finally { Environment.CurrentDirectory = old; }
    }

    // Runs the UI thread's messages until the condition holds.
    static void Pump(Func<bool> until, int timeoutMs = 5000)
    {
        int end = Environment.TickCount + timeoutMs;
        while (!until() && Environment.TickCount < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(until());
    }

    static T Child<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }

    // ---- 1. demo-mode masking ----

    [Fact]
    public void DemoMasking_MapsSsnsAndNamesFromTheCsvFiles()
    {
        string dir = TempDir();
        File.WriteAllText(Path.Combine(dir, "SsnMap.csv"), "901-11-1111,902-22-2222,903-33-3333,904-44-4444\n");
        File.WriteAllText(Path.Combine(dir, "NameMap.csv"), "Jane Real,Demo Person\n");
        InDirectory(dir, Common.LoadSsnMappings);

        Assert.Equal("902-22-2222", Common.MapToDemoSsn(new Ssn("901111111")).ToString());
        Assert.Equal("904-44-4444", Common.MapToRealSsn(new Ssn("903-33-3333")).ToString());
        Assert.Equal("Demo Person", Common.MapToDemoClaimantName("Jane Real"));
        // Values without an entry come back unchanged.
        Assert.Equal("905-55-5555", Common.MapToDemoSsn(new Ssn("905-55-5555")).ToString());
        Assert.Equal("Other", Common.MapToDemoClaimantName("Other"));
    }

    // ---- 2. user settings ----

    // Mono reads HOME once, at process start (a change made in the process is not seen), so this
    // test uses the user's registry as it is, under a key of its own, and removes what it added.
    [Fact]
    public void Settings_LoadAndSaveThroughTheRegistry_OverrideFileWins()
    {
        string name = "UiTests" + Guid.NewGuid().ToString("N");
        bool existed = Registry.CurrentUser.OpenSubKey(@"Software\Fenrorix") != null;
        RegistryKey fenrorix = Registry.CurrentUser.CreateSubKey(@"Software\Fenrorix");
        object oldActive = fenrorix.GetValue("ActiveRegistrySubKey");
        fenrorix.SetValue("ActiveRegistrySubKey", name);
        string dir = TempDir();
        try
        {
            // Not a first run, so Load creates no folders under Documents.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Fenrorix\" + name))
            {
                key.SetValue("_AutoconvertSavedZips", "False");
                key.SetValue("_AutoconvertZipDirectory", Path.Combine(dir, "zips"));
                key.SetValue("_PdfSaveDirectory", Path.Combine(dir, "pdfs"));
                key.SetValue("CodeValidationService", "from-registry");
            }
            File.WriteAllText(Path.Combine(dir, "advanced_settings_override.txt"),
                "; a comment\nCodeValidationService=http://127.0.0.1:1/a=b\n");

            InDirectory(dir, FenrorixSettings.Load);
            Assert.False(FenrorixSettings.OutputIndex);
            FenrorixSettings.OutputIndex = true;
            FenrorixSettings.AcceptedEulaVersion = new Version(1, 2);
            FenrorixSettings.Save();

            InDirectory(dir, FenrorixSettings.Load);
            Assert.True(FenrorixSettings.OutputIndex);
            Assert.Equal(new Version(1, 2), FenrorixSettings.AcceptedEulaVersion);
            Assert.Equal(Path.Combine(dir, "pdfs"), FenrorixSettings.PdfSaveDirectory.FullName);
            using (RegistrySettings settings = FenrorixSettings.CurrentExplorerRegistryObject)
            {
                Assert.Equal("True", settings.Get("_iMonitorPaused"));
                Assert.Equal("http://127.0.0.1:1/a=b", FenrorixSettings.GetSettingsString(settings, "CodeValidationService"));
                Assert.Equal("True", FenrorixSettings.GetSettingsString(settings, "_iMonitorPaused"));
            }
            Assert.False(FenrorixSettings.HasOverride("; a comment"));
            // The code's own rule: the Explorer integration is Windows-only, so it reports false here.
            Assert.False(FenrorixSettings.IsWindows);
            Assert.False(FenrorixSettings.ChangeExplorerIntegration(true));
        }
        finally
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Fenrorix\" + name, false);
            if (oldActive == null)
                fenrorix.DeleteValue("ActiveRegistrySubKey", false);
            else
                fenrorix.SetValue("ActiveRegistrySubKey", oldActive);
            fenrorix.Close();
            if (!existed)
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Fenrorix", false);
            FenrorixSettings.overrideSettings = null;
        }
    }

    // DebugSettings reads the "fenrorix" key under HKCU\Software once per process.
    [Fact]
    public void DebugSettings_ToastLogNeedsTheEnableFlag()
    {
        bool existed = Registry.CurrentUser.OpenSubKey(@"Software\fenrorix") != null;
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\fenrorix"))
        {
            key.SetValue("enable_toast_log", "True");
            key.SetValue("toast_log", "/tmp/toast.log");
            key.SetValue("disable_https", "1");
        }
        try
        {
            Assert.True(Fenrorix.Misc.DebugSettings.EnableToastLog);
            Assert.Equal("/tmp/toast.log", Fenrorix.Misc.DebugSettings.ToastLogLocation);
            Assert.True(Fenrorix.Misc.DebugSettings.DisableHttps);
        }
        finally
        {
            if (existed)
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\fenrorix", true))
                    foreach (string name in new[] { "enable_toast_log", "toast_log", "disable_https" })
                        key.DeleteValue(name, false);
            else
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\fenrorix", false);
        }
    }

    // ---- 3. case-file packages ----

    const string IndexPage =
        "<filing type=\"{0}\" id=\"A-1\" ssn=\"123-45-6789\" name=\"Jos&eacute; Mart&#237;nez\" submissiondate=\"2026-01-02\" oid=\"77\" disbursementdate=\"{1}\">\n" +
        "<doc name=\"Notice&nbsp;of&#160;Hearing\"><pages><page>src</page><page>Source</page><page>date</page><page>Date</page></pages>\n" +
        "<entries><entry name=\"b2\" displayname=\"docs/b2.pdf\"><items><item>Cl\u00ednica & Co</item><item>2025-12-01</item></items></entry>\n" +
        "<entry name=\"a1\" displayname=\"docs/a1.pdf\"><items><item>Hospital</item><item>2025-11-01</item></items></entry></entries>\n" +
        "</doc></filing>\n";

    static string MakePackage(string type, string disbursementDate)
    {
        string dir = TempDir();
        Directory.CreateDirectory(Path.Combine(dir, "docs"));
        File.WriteAllText(Path.Combine(dir, "index.html"), string.Format(IndexPage, type, disbursementDate));
        File.WriteAllText(Path.Combine(dir, "docs", "a1.pdf"), "%PDF-a1");
        return dir;
    }

    [Fact]
    public void Packages_ListAndOpenFiles_TidyTheIndexAndBuildIt()
    {
        string dir = MakePackage("exhibits", "2026-02-03");
        string zip = dir + ".zip";
        new ICSharpCode.SharpZipLib.Zip.FastZip().CreateZip(zip, dir, true, null);

        using (EdibSource folder = new DirectoryEdibSource(dir, false))
        using (EdibSource archive = new ZipEdibSource(zip))
        {
            Assert.Equal(new[] { "docs" + Path.DirectorySeparatorChar + "a1.pdf" }, folder.ListFilesOfType("pdf"));
            Assert.Equal(new[] { "docs/a1.pdf" }, archive.ListFilesOfType("pdf"));
            using (StreamReader r = new StreamReader(archive.OpenStream(@"\docs/a1.pdf")))
                Assert.Equal("%PDF-a1", r.ReadToEnd());
            using (StreamReader r = new StreamReader(folder.OpenStream("docs/a1.pdf")))
                Assert.Equal("%PDF-a1", r.ReadToEnd());

            System.Xml.XmlDocument xml = FenrorixUtil.LoadIndexXml(archive);
            SSDocumentIndex index = FenrorixUtil.ConstructIndex(xml, archive, false);

            Assert.Equal("A-1", index.Id);
            Assert.Equal("123-45-6789", index.Ssn.ToString());
            // Characters given as entities and as UTF-8 text both come through.
            Assert.Equal("Jos\u00e9 Mart\u00ednez", index.Name);
            SSDocumentSection section = index.Sections.Single();
            Assert.Equal("Notice\u00a0of\u00a0Hearing", section.Title);
            // Outside the context format the file order is kept.
            Assert.Equal(new[] { "b2", "a1" }, section.Entries.Select(e => e.Uri));
            Assert.Equal("Cl\u00ednica & Co", section.Entries[0].Fields["Source"]);
            Assert.Equal("2025-11-01", section.Entries[1].Fields["date"]);
            Assert.Equal("docs/a1.pdf", section.Entries[1].DisplayName);
        }
    }

    [Fact]
    public void Packages_ContextIndexSortsEntries_MissingHeaderGivesNoSections()
    {
        using (EdibSource context = new DirectoryEdibSource(MakePackage("context", "2026-02-03"), false))
            Assert.Equal(new[] { "a1", "b2" },
                FenrorixUtil.ConstructIndex(FenrorixUtil.LoadIndexXml(context), context, false).Sections[0].Entries.Select(e => e.Uri));
        using (EdibSource partial = new DirectoryEdibSource(MakePackage("exhibits", ""), false))
            Assert.Empty(FenrorixUtil.ConstructIndex(FenrorixUtil.LoadIndexXml(partial), partial, false).Sections);
    }

    // ---- 4. IMAP replies ----

    [Fact]
    public void Imap_ParsesAtomsQuotedAndLiteralStringsListsAndBrackets()
    {
        var lines = new ImapParser().Parse("* OK [UIDVALIDITY 3] Ready\r\n\r\nA1 FETCH (BODY {5}\r\nhello \"say \\\"hi\\\"\")\n");

        Assert.Equal(2, lines.Count);
        Assert.Equal(new[] { ImapToken.Atom, ImapToken.Space, ImapToken.Atom, ImapToken.Space, ImapToken.OpenB, ImapToken.Atom,
            ImapToken.Space, ImapToken.Atom, ImapToken.CloseB, ImapToken.Space, ImapToken.Atom }, lines[0].Tokens.ToArray());
        Assert.Equal("*   OK   [ UIDVALIDITY   3 ]   Ready", lines[0].ToString());
        Assert.Equal(new[] { "A1", " ", "FETCH", " ", "(", "BODY", " ", "hello", " ", "say \"hi\"", ")" }, lines[1].Values);
        Assert.Equal(ImapToken.OpenL, lines[1].Tokens[4]);
        Assert.Equal(ImapToken.CloseL, lines[1].Tokens[10]);
    }

    [Fact]
    public void Imap_MalformedReplyGivesImapParseException()
    {
        var parser = new ImapParser();
        Assert.Equal(1, Assert.Throws<ImapParseException>(() => parser.Parse("a\rb")).Location);
        Assert.Throws<ImapParseException>(() => parser.Parse("* \"open"));
        Assert.Throws<ImapParseException>(() => parser.Parse("* {9}\r\nshort"));
        Assert.Throws<ImapParseException>(() => parser.Parse("* {x}"));
    }

    // ---- 5. toasts ----

    class Toast : Form, IToastWindow
    {
        public int Completed;
        public IToastManager ToastManager { get; set; }
        public void OnToastStart() { }
        public void OnToastComplete() { Completed++; }
        public Toast() { FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; StartPosition = FormStartPosition.Manual; Size = new Size(200, 60); }
    }

    [Fact]
    public void Toasts_StackBottomRight_FadeHoldAndRelease()
    {
        using (Form host = new Form())
        {
            host.Show();
            UiThread.Initialize();
            var manager = new ToastWindowManager();
            Toast first = new Toast(), second = new Toast();
            manager.AddWindow(first, 0.1, 0.1, 0);
            manager.AddWindow(second, 0.1, 0.1, 0);
            Rectangle area = SystemInformation.WorkingArea;

            Pump(() => first.Visible && second.Visible && first.Opacity == 1 && second.Opacity == 1);
            Assert.Equal(new Point(area.Width - 206, area.Height - 66), first.Location);
            Assert.Equal(new Point(area.Width - 206, area.Height - 132), second.Location);

            // The lower window fades out and completes; the one above slides down into its place.
            first.ToastManager.Deactivate();
            Pump(() => first.Completed == 1);
            Pump(() => second.Location.Y == area.Height - 66);

            // A held window stays after deactivation; released, it fades out and completes.
            second.ToastManager.Hold();
            second.ToastManager.Deactivate();
            Thread.Sleep(300);
            Application.DoEvents();
            Assert.Equal(0, second.Completed);
            Assert.Equal(1.0, second.Opacity);
            second.ToastManager.Release();
            Pump(() => second.Completed == 1);

            // FreeWindow takes a window off the stack and disposes it.
            Toast third = new Toast();
            manager.AddWindow(third);
            Pump(() => third.Visible);
            third.ToastManager.FreeWindow(third);
            Pump(() => third.IsDisposed);
            Assert.Equal(0, third.Completed);

            // Without a fade-in a deactivated window still lingers for its display time.
            Toast fourth = new Toast();
            manager.AddWindow(fourth, double.NaN, double.NaN, 1);
            Pump(() => fourth.Visible);
            fourth.ToastManager.Deactivate();
            Thread.Sleep(300);
            Application.DoEvents();
            Assert.Equal(0, fourth.Completed);
            Pump(() => fourth.Completed == 1);
        }
    }

    [Fact]
    public void ToastWindow_ShowsAPdfResultWithViewAndSaveAs()
    {
        string pdf = Path.Combine(TempDir(), "result.pdf");
        File.WriteAllText(pdf, "%PDF");
        using (Form host = new Form())
        using (var toast = new Fenrorix.Ui.ToastWindow(new Fenrorix.IO.File(pdf), "Converted result.pdf", false))
        using (var error = new Fenrorix.Ui.ToastWindow(Fenrorix.IO.File.Null, "Conversion failed", true))
        {
            host.Show();
            toast.Show();
            error.Show();
            Pump(() => toast.Opacity > 0);
            Assert.Equal("Converted result.pdf", Child<Label>(toast, "_messageLabel").Text);
            Assert.True(Child<LinkLabel>(toast, "_viewPdfLinkLabel").Visible);
            Assert.True(Child<LinkLabel>(toast, "_saveAsLinkLabel").Visible);
            Assert.NotNull(toast.BackgroundImage);
            Assert.Equal(SystemInformation.WorkingArea.Width - toast.Width - 20, toast.Left);
            // An error has nothing to view or save.
            Assert.False(Child<LinkLabel>(error, "_viewPdfLinkLabel").Visible);
            Assert.False(Child<LinkLabel>(error, "_saveAsLinkLabel").Visible);

            // The pointer rests on the window, then leaves it straight from a link: the fade resumes.
            MethodInfo enter = typeof(Control).GetMethod("OnMouseEnter", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo leave = typeof(Control).GetMethod("OnMouseLeave", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo hovering = typeof(Fenrorix.Ui.ToastWindow).GetField("_isMouseHovering", BindingFlags.Instance | BindingFlags.NonPublic);
            enter.Invoke(toast, new object[] { EventArgs.Empty });
            Assert.True((bool)hovering.GetValue(toast));
            Cursor.Position = new Point(toast.Left - 50, toast.Top - 50);
            leave.Invoke(Child<LinkLabel>(toast, "_closeLinkLabel"), new object[] { EventArgs.Empty });
            Assert.False((bool)hovering.GetValue(toast));
        }
    }

    // ---- 6. progress ----

    class Operation : IProgressOperation, IProgressWizardPageOperation
    {
        public float Progress { get; set; }
        public bool Complete { get; set; }
        public bool Cancelled { get; set; }
        public Exception Error { get; set; }
        public bool Cancelable = true;
        public void Cancel() { Cancelled = Cancelable; Raise(); }
        public event ProgressOperationEventHandler ProgressChanged;
        ProgressWizardPageOperationEventHandler wizardHandler;
        event ProgressWizardPageOperationEventHandler IProgressWizardPageOperation.ProgressChanged
        {
            add { wizardHandler += value; }
            remove { wizardHandler -= value; }
        }
        public void Raise()
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                ProgressChanged?.Invoke(this, EventArgs.Empty);
                wizardHandler?.Invoke(this, EventArgs.Empty);
            });
        }
    }

    // Runs step on the UI thread once the dialog is up, then returns the dialog's result.
    static DialogResult ShowDialog(Form dialog, Action step)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += delegate { if (dialog.Visible) { timer.Stop(); step(); } };
        timer.Start();
        return dialog.ShowDialog();
    }

    [Fact]
    public void ProgressDialog_ShowsProgressAndClosesOnCompleteOrCancel()
    {
        var op = new Operation();
        using (var dialog = new ProgressDialog(op, "Converting", "Please wait", true))
        {
            ProgressBar bar = Child<ProgressBar>(dialog, "m_progress");
            DialogResult result = ShowDialog(dialog, delegate
            {
                op.Progress = 0.42f;
                op.Raise();
                Pump(() => bar.Value == 42);
                op.Complete = true;
                op.Raise();
            });
            Assert.Equal(DialogResult.OK, result);
        }

        op = new Operation();
        using (var dialog = new ProgressDialog(op, "Converting", "Please wait", true))
            Assert.Equal(DialogResult.Cancel, ShowDialog(dialog, delegate { Child<Button>(dialog, "m_cancel").PerformClick(); }));
    }

    [Fact]
    public void ProgressDialog_OverATask_ClosesWhenTheTaskIsDone()
    {
        var task = new Fenrorix.Event.Task("convert", false);
        using (var dialog = new ProgressDialog(task, "Converting", "Please wait"))
        {
            Assert.False(Child<Button>(dialog, "m_cancel").Visible);
            Assert.Equal(ProgressBarStyle.Marquee, Child<ProgressBar>(dialog, "m_progress").Style);
            Assert.Equal(DialogResult.OK, ShowDialog(dialog, delegate { ThreadPool.QueueUserWorkItem(_ => task.Done()); }));
        }

        // A task already done when the dialog is made raises nothing more, yet the dialog closes.
        task = new Fenrorix.Event.Task("convert", false);
        task.Done();
        using (var dialog = new ProgressDialog(task, "Converting", "Please wait"))
        using (var giveUp = new System.Windows.Forms.Timer { Interval = 2000 })
        {
            giveUp.Tick += delegate { giveUp.Stop(); dialog.DialogResult = DialogResult.Ignore; };
            giveUp.Start();
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
        }
    }

    [Fact]
    public void ProgressWizardPage_RunsAnOperationOnAWizardSheet()
    {
        var op = new Operation();
        using (var sheet = new Wizard.UI.WizardSheet())
        {
            var page = new ProgressWizardPage();
            sheet.Pages.Add(new Wizard.UI.InternalWizardPage());
            sheet.Pages.Add(page);
            sheet.Show();
            Button next = Buttons(sheet).Single(b => b.Text == "&Next >");
            page.Initialize("Registering", "Creating your account", "Please wait", op);
            next.PerformClick();
            Assert.True(page.Visible);
            Assert.Equal("Registering", page.Banner.Title);
            ProgressBar bar = Child<ProgressBar>(page, "m_Progress");

            op.Progress = 0.5f;
            op.Raise();
            Pump(() => bar.Value == 500);
            Assert.False(next.Enabled);
            // Back while an operation that cannot be cancelled runs leaves the page where it is.
            op.Cancelable = false;
            for (int i = 0; i < 2; i++)
                Buttons(sheet).Single(b => b.Text == "< &Back").PerformClick();
            Assert.True(page.Visible);
            op.Complete = true;
            op.Raise();
            Pump(() => next.Enabled);
        }
    }

    static System.Collections.Generic.IEnumerable<Button> Buttons(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            if (c is Button)
                yield return (Button)c;
            foreach (Button b in Buttons(c))
                yield return b;
        }
    }

    // ---- 7. ErrorTracker ----

    [Fact]
    public void ErrorTracker_MarksAnEmptyFieldAndClearsIt()
    {
        using (var provider = new ErrorProvider())
        using (var field = new TextBox())
        {
            var tracker = new ErrorTracker(provider);
            tracker.SetError(field, string.IsNullOrEmpty(field.Text) ? "Required" : null);
            Assert.Equal("Required", provider.GetError(field));
            Assert.Equal(1, tracker.Count);
            tracker.SetError(field, null);
            Assert.Equal("", provider.GetError(field));
            Assert.Equal(0, tracker.Count);
        }
    }
}
