/*
 * Runs a dialog that turns each queued PDF into a submission packet. The form lists the files and
 * then runs ProcessFiles on a background thread. For each file, BuildSubmission reads its XMP
 * metadata for the SSN, a warnings flag and per-page document codes. It then fetches the
 * claimant's configured document list, downloads the configured documents that the PDF does not
 * already hold, and hands the assembled index to SSPdfWriter. The worker writes progress into
 * shared fields that UpdateLabels draws on the UI thread, and cancellation goes through a flag
 * guarded by lock(this). Static members watch the temp folder for marker files, wait for a short
 * pause in events, and open the dialog for the paths those markers name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using iTextSharp.text.pdf;
using iTextSharp.xmp;

using Fenrorix;
using Fenrorix.IO;
using Fenrorix.SocialSecurity;
using Fenrorix.Ui;

using File = Fenrorix.IO.File;
using PdfReader = iTextSharp.text.pdf.PdfReader;

namespace App
{
	public partial class SubmissionForm : Form
	{
		/// <summary>
		/// The constructor sorts the same array it stores here, so inputs ends up ordered by name
		/// even though the assignment comes before the sort.
		/// </summary>
		private File[] inputs;
		/// <summary>
		/// Holds one entry per input, in list order, so that a status update reaches the list row
		/// of the file being processed.
		/// </summary>
		private List< FileEntry > mIn;
		/// <summary>
		/// Index of the current file; with 4 inputs and a value of 1, UpdateLabels shows 2 of 4 and
		/// sets the total bar to 1 * 100 / 4 = 25.
		/// </summary>
		private int mInEntryNo = 0;
		private EreConnection client;
		/// <summary>
		/// Written by the worker thread and read by UpdateLabels on the UI thread.
		/// </summary>
		private string statusMessage;
		private int pagesTotal;
		private int pagesDone;
		/// <summary>
		/// Chooses which of two constants UpdateLabels adds to the page percentage before dividing
		/// by pagesTotal.
		/// </summary>
		private bool isWritingOutput = false;
		/// <summary>
		/// Set under lock(this) by RequestCancel; the download loop tests it in its condition and
		/// again under the same lock.
		/// </summary>
		private bool cancelled = false;
		/// <summary>
		/// Created anew by each BuildSubmission call; RequestCancel uses it to stop a write that is
		/// in progress.
		/// </summary>
		private SSPdfWriter ssBuildPdfWriter;
		/// <summary>
		/// Once true, the Cancel button closes the form without asking, and UpdateLabels shows the
		/// finished state instead of the counters.
		/// </summary>
		private bool done = false;
		/// <summary>
		/// Set just before CloseForm calls Close, so the FormClosing raised by that call does not
		/// ask the user again.
		/// </summary>
		private bool closed = false;

		/// <summary>
		/// Shared by every instance and created on the UI thread in StartFileWatcher, which must
		/// run before any watcher event restarts it.
		/// </summary>
		private static System.Windows.Forms.Timer refreshTimer ;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Label labelTotalFileCount;
		private System.Windows.Forms.ProgressBar progressBarCurrentPage;
		private System.Windows.Forms.ProgressBar progressBarTotalFile;
		private System.Windows.Forms.Label detailLabel;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.ListView listViewFiles;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label labelHint;
		private System.Windows.Forms.CheckBox checkCloseWhenDone;

		/// <summary>
		/// A struct, so it is copied when passed, but ListItem is a reference and every copy
		/// updates the same list row.
		/// </summary>
		private struct FileEntry
		{
			public File SourceFile ;
			public ListViewItem ListItem ;
		}

		public SubmissionForm( File[] inputs_, EreConnection client_ )
		{
			this.inputs = inputs_;
			this.client = client_ ;
			// Registers one more reference on the shared connection before the form uses it.
			this.client.AddReference() ;
			// Sorting in place also reorders the caller's array, since this.inputs and inputs_ are
			// the same object.
			Array.Sort( inputs_, ( x, y ) => string.Compare( x.Name, y.Name, ( StringComparison )IntConstants.GetConstant( 24148 ) ) ) ;
			InitializeComponent();
		}

		/// <summary>
		/// Fills mIn and the list before starting the worker, so ProcessFiles sees every entry from
		/// its first step.
		/// </summary>
		private void SubmissionForm_Load( object sender, EventArgs e )
		{
			this.Icon = Properties.Resources.ApplicationIcon;
			labelTotalFileCount.Text = StringResources.Get( 12344 );
			mIn = new List<FileEntry>();
			checkCloseWhenDone.Checked = FenrorixSettings.ClosePdfUpdateDialogWhenFinished;

			foreach ( File input in inputs )
			{
				File file = input;
				string[] listItem = new string[]{ file.Name, StringResources.Get( 12389 ) };
				ListViewItem lv = new ListViewItem( listItem ) ;
				listViewFiles.Items.Add( lv ) ;
				mIn.Add(
					new FileEntry() {
						SourceFile = file, ListItem = lv
					}
				) ;
			}
			Program.StartThread( StringResources.Get( 12404 ), new ThreadStart( ProcessFiles ) ) ;
		}

		/// <summary>
		/// using iTextSharp library to read the pdf files
		/// </summary>
		/// <param name="reader_"></param>
		/// <returns></returns>
		private IXmpMeta XmpMeta( PdfReader reader_ )
		{
			// Returns null when the PDF has no document-level metadata stream; otherwise it parses
			// the raw XMP bytes.
			byte[] data = reader_.Metadata ;
			if ( data == null ) return null ;
			return XmpMetaFactory.ParseFromBuffer( data ) ;

		}

		/// <summary>
		/// Marshals to the UI thread and overwrites the second column, which Load filled with the
		/// initial status text.
		/// </summary>
		private void SetItemStatus( FileEntry entry, string message )
		{
			UiThread.Invoke(
				new Fenrorix.Ui.InvokeDelegate( () =>
					entry.ListItem.SubItems[ 1 ].Text = message
				)
			) ;
		}

		/// <summary>
		/// Works in three stages: it counts pages per document code from the input's metadata,
		/// builds a new index from the server's configured list with numbered output names, and
		/// then downloads the missing entries and starts the PDF write. If nothing needs
		/// downloading, it logs and returns without writing a PDF.
		/// </summary>
		private void BuildSubmission( FileEntry entry, File outputFolder )
		{
			File currentFile = entry.SourceFile ;
			bool showWarnings ;
			Ssn ssn ;
			// Pages counted per document code. For page codes A, A, B where only A is marked
			// required, this becomes {A:2, B:1} and then {A:2} after the filter below.
			Dictionary<string, int > documentCounts = new Dictionary<string, int>() ;
			HashSet<string> requiredCodes = new HashSet<string>() ;
			SSDocumentIndex index = default( SSDocumentIndex ), configuredIndex = default( SSDocumentIndex ) ;

			using ( PdfReader reader = new PdfReader( currentFile.FullName ) )
			{
				IXmpMeta meta = XmpMeta( reader ) ;
				// The SSN and the warnings flag come from the document-level metadata, under the
				// same namespace as the per-page properties.
				ssn = new Ssn( meta.GetProperty( StringResources.Get( 12441 ), StringResources.Get( 12563 ) ).Value ) ;
				showWarnings = meta.GetPropertyBoolean( StringResources.Get( 12441 ), StringResources.Get( 12607 ) ) ;
				// j is zero-based; XmpPage adds one because iTextSharp page numbers start at 1.
				for ( int j = 0 ; j < reader.NumberOfPages ; ++j )
				{
					IXmpMeta docMeta = XmpPage( reader, j ) ;
					string kind = docMeta.GetProperty( StringResources.Get( 12441 ), StringResources.Get( 12691 ) ).Value ;
					// Only pages whose kind matches one resource value are counted; other pages
					// are ignored.
					if ( kind == StringResources.Get( 12714 ) )
					{
						string docCode = docMeta.GetProperty( StringResources.Get( 12441 ), StringResources.Get( 12750 ) ).Value ;
						bool required = docMeta.GetPropertyBoolean( StringResources.Get( 12441 ), StringResources.Get( 12771 ) ) ;
						if ( required ) requiredCodes.Add( docCode ) ;
						if ( !documentCounts.ContainsKey( docCode ) ) documentCounts.Add( docCode, 1 ) ;
						else documentCounts[ docCode ] = documentCounts[ docCode ] + 1 ;
					}
				}
			}
			// The keys are copied first because removing from a Dictionary while enumerating its
			// Keys throws InvalidOperationException.
			List< string > docCodes = Enumerable.ToList( documentCounts.Keys ) ;
			foreach( var docCode in docCodes )
			{
				if( !requiredCodes.Contains( docCode ) ) documentCounts.Remove( docCode ) ;
			}
			statusMessage = StringResources.Get( 12788 ) ;
			UpdateProgress();
			// Only configuredIndex is read after this call; it serves as the template for the new
			// index.
			client.GetClaimantDocumentList( ssn, out index, out configuredIndex ) ;
			ssBuildPdfWriter = new SSPdfWriter();
			// One source over the output folder is shared by the new index and all of its entries,
			// so downloaded files and the writer resolve to the same directory.
			EdibSource source = new DirectoryEdibSource( outputFolder.FullName, IntConstants.GetConstant( 3776 ) != 0 ) ;

			SSDocumentIndex newIndex = new SSDocumentIndex( configuredIndex.Name ) ;
			newIndex.Ssn = configuredIndex.Ssn ;
			newIndex.Claimant = configuredIndex.Claimant ;
			newIndex.Representative = configuredIndex.Representative ;
			newIndex.Source = source ;
			newIndex.Office = configuredIndex.Office ;
			newIndex.ClaimType = configuredIndex.ClaimType ;
			newIndex.CaseNumber = configuredIndex.CaseNumber ;
			newIndex.Created = configuredIndex.Created ;

			List< Pair< SSDocumentEntry, Uri > > pairings = new List<Pair<SSDocumentEntry, Uri>>();
			// Numbering runs on across sections, so each entry in the packet gets a distinct file
			// name from the format string.
			int y = IntConstants.GetConstant( 3780 );
			foreach ( SSDocumentSection section in configuredIndex.Sections )
			{
				SSDocumentSection newSection = new SSDocumentSection( section.Title, section.HeaderFields.Clone() ) ;
				foreach ( SSDocumentEntry documentEntry in section.Entries )
				{
					string documentCode = documentEntry.Fields.TryGetValue( StringResources.Get( 7644 ),
																 StringResources.Get( 6132 ),
																 StringResources.Get( 12845 ) );
					File outputFile = new File( outputFolder, string.Format( StringResources.Get( 3719 ), y++ ) ) ;
					Uri configUri = new Uri( documentEntry.Location ) ;
					SSDocumentEntry newEntry = new SSDocumentEntry( newSection, documentEntry.Title, documentEntry.Fields.Clone(),
						outputFile.Name, source, IntConstants.GetConstant( 3804 ) != 0 ) ;

					// A code found among the required pages reuses that page count and is not
					// downloaded. With counts {A:2}, entry A gets Count 2, and entries for every
					// other code are queued with their configured URI.
					if ( !documentCounts.ContainsKey( documentCode ) )
					{
						pairings.Add( new Pair<SSDocumentEntry, Uri>( newEntry, configUri ) );
					}
					else newEntry.Count = documentCounts[ documentCode ] ;
					newSection.Entries.Add( newEntry ) ;
				}
				// Every entry is copied, so a section is dropped here only when the configured
				// section had no entries.
				if ( newSection.Entries.Count > 0 ) newIndex.Sections.Add( newSection ) ;
			}

			// There is nothing to fetch, so the row is marked, a log line is written and no output
			// PDF is produced.
			if ( pairings.Count == 0 )
			{
				SetItemStatus( entry, StringResources.Get( 12860 ) ) ;
				WriteLog( currentFile, StringResources.Get( 12881 ) ) ;
			}
			else
			{
				isWritingOutput = IntConstants.GetConstant( 3820 ) != 0 ;
				pagesDone = IntConstants.GetConstant( 3824 ) ;
				// During downloads, progress counts documents rather than pages.
				pagesTotal = pairings.Count ;
				UpdateProgress();
				StringBuilder downloadLog = new StringBuilder() ;
				int i = 0 ;
				while ( i < pairings.Count && !cancelled )
				{
					var item = pairings[ i ];
					SSDocumentEntry document = item.first ;
					Uri address = item.second ;
					File target = new File( outputFolder, document.Location ) ;
					// The second check under the lock stops the loop before another download
					// starts when cancellation arrives between iterations.
					lock ( this )
					{
						if ( cancelled ) break ;
					}
					statusMessage = string.Format( StringResources.Get( 12906 ), document.DocumentCode, document.Title ) ;
					UpdateProgress();
					EreDownloadMonitor monitor = client.Download( address, target ) ;
					// Both handlers are attached before StartDownload, so events raised during the
					// download reach them. The text they append to downloadLog is passed to
					// OnSubmissionCompleted.
					monitor.Error += ( sender, args ) =>
					{
						Common.Logger.Info( StringResources.Get( 72240 ), new object[]{ document.Location } ) ;
						Common.Logger.Error( args.Exception, IntConstants.GetConstant( 24244 ) != 0 ) ;
						downloadLog.AppendLine( string.Format( StringResources.Get( 72319 ), document.DocumentCode, document.Title ) ) ;
					} ;
					monitor.Completed += ( sender, args ) =>
					{
						Common.Logger.Info( StringResources.Get( 72376 ), new object[]{ document.Location } ) ;
						downloadLog.AppendLine( string.Format( StringResources.Get( 72463 ), document.DocumentCode, document.Title ) ) ;
					} ;
					monitor.StartDownload() ;
					document.Reload() ;
					++i ;
					++pagesDone ;
				}
				// A cancelled packet is not written with documents missing.
				if ( cancelled ) return ;
				UpdateProgress();
				File outputPdf = new File( outputFolder, StringResources.Get( 12949 ) ) ;
				pagesTotal = IntConstants.GetConstant( 3852 ) ;
				pagesDone = IntConstants.GetConstant( 3856 ) ;
				isWritingOutput = IntConstants.GetConstant( 3860 ) != 0 ;
				// Switches progress from download counts to the writer's image counts.
				ssBuildPdfWriter.Progress += new EventHandler( ssBuildPdfWriter_ProgressChanged ) ;
				// Completion is wired before WritePdf, so the handler gets the index, the source
				// file and the accumulated download log.
				ssBuildPdfWriter.Complete += ( sender, args ) =>
					OnSubmissionCompleted( entry, currentFile, outputPdf, newIndex, showWarnings, downloadLog ) ;
				ssBuildPdfWriter.WritePdf( newIndex, outputPdf.FullName, currentFile.FullName, source, showWarnings ) ;
			}
		}

		/// <summary>
		/// Follows the page's metadata entry as an indirect reference and parses the stream it
		/// points to as XMP.
		/// </summary>
		private IXmpMeta XmpPage( PdfReader reader, int i )
		{
			PdfDictionary page = reader.GetPageN( i + 1 ) ;
			PdfIndirectReference md = page.Get( new PdfName( StringResources.Get( 12970 ) ) ) as PdfIndirectReference ;

			PdfStream s = ( PdfStream )reader.GetPdfObject( md.Number ) ;
			return XmpMetaFactory.ParseFromBuffer( PdfReader.GetStreamBytes( ( PrStream )s ) );
		}

		/// <summary>
		/// Uses name, separator and pageCount when a name is given; otherwise it uses the index
		/// plus a constant offset, then the page and pageCount, joined by the same separator.
		/// </summary>
		public string FormatLogMessage( int index, int page, string name, int pageCount )
		{
			if ( name != null ) return string.Concat( name, StringResources.Get( 12987 ), pageCount ) ;

			return string.Concat( new object[] {
				( index + IntConstants.GetConstant( 3876 ) ).ToString(),
				StringResources.Get( 12987 ),
				page,
				StringResources.Get( 12987 ),
				pageCount
			} ) ;
		}

		/// <summary>
		/// Does nothing unless the update-log setting is on. The log sits beside the source file,
		/// is named from the file's name without extension, and gets a blank line first when it
		/// already exists.
		/// </summary>
		private void WriteLog( File file, string message )
		{
			AdvancedSsnSubmissionSettings settings = FenrorixSettings.AdvancedSsnSubmissionSettings ;
			if ( settings.OutputPdfUpdateLog )
			{
				FileStream stream = null ;
				StreamWriter writer = null ;
				try
				{
					File logFile = new File( file.ParentFile, string.Format( StringResources.Get( 12990 ), file.NameWithoutExtension() ) ) ;
					bool exists = logFile.Exists ;
					stream = new FileStream( logFile.FullName, ( FileMode )IntConstants.GetConstant( 3900 ) ) ;
					writer = new StreamWriter( stream ) ;
					if ( exists ) writer.WriteLine() ;
					writer.WriteLine( StringResources.Get( 13005 ), DateTime.Now ) ;
					writer.WriteLine( message ) ;
				}
				finally
				{
					Fenrorix.Util.Util.CloseQuietly( writer ) ;
				}
			}
		}

		/// <summary>
		/// Safe to call from the worker, because the label update is marshalled to the UI thread.
		/// </summary>
		private void UpdateProgress()
		{
			UiThread.Invoke( new Fenrorix.Ui.InvokeDelegate( UpdateLabels ) ) ;
		}

		/// <summary>
		/// Finished forms close at once. Otherwise the user is asked, and only the confirming
		/// answer sets the flag, wakes any thread waiting on this object, stops the writer and
		/// closes the form.
		/// </summary>
		private void RequestCancel()
		{
			if ( done )
			{
				CloseForm() ;
			}
			else
			{
				DialogResult result = MessageBox.Show( this, StringResources.Get( 13048 ), StringResources.Get( 1597 ),
					( MessageBoxButtons )IntConstants.GetConstant( 3904 ) ) ;
				if ( result == ( DialogResult )IntConstants.GetConstant( 3908 ) )
				{
					lock ( this )
					{
						cancelled = true ;
						// PulseAll wakes any thread blocked in Monitor.Wait on this form so that
						// it can see the flag.
						Monitor.PulseAll( this ) ;
					}
					if ( ssBuildPdfWriter != null ) ssBuildPdfWriter.CancelWrite() ;
					CloseForm() ;
				}
			}
		}

		private void buttonCancel_Click( object sender, EventArgs e )
		{
			RequestCancel() ;
		}

		private void SubmissionForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			// When RequestCancel ends in CloseForm, the nested Close raises this handler again;
			// closed is then true, so it passes straight through.
			if ( !closed ) RequestCancel() ;
			// The form stays open when the user declines to cancel.
			e.Cancel = !closed ;
		}

		private void CloseForm()
		{
			// Settings are saved only when the checkbox differs from the stored value.
			if ( checkCloseWhenDone.Checked != FenrorixSettings.ClosePdfUpdateDialogWhenFinished )
			{
				FenrorixSettings.ClosePdfUpdateDialogWhenFinished = checkCloseWhenDone.Checked ;
				FenrorixSettings.Save() ;
			}
			// Close raises FormClosing, which asks nothing more once the closed flag is set.
			if ( !closed )
			{
				closed = true ;
				Close() ;
			}
		}

		/// <summary>
		/// Deletes every file in the temp folder
		/// </summary>
		public static void DeleteTempFiles()
		{
			// A failure on one entry is logged and the loop moves on to the rest.
			File root = User.TempFolder;
			File[] folders = root.GetFiles();
			for ( int i = 0; i < folders.Length; ++i )
			{
				File folder = folders[i];
				try
				{
					folder.Delete();
				}
				catch ( System.Exception exc )
				{
					Common.Logger.Error( exc, IntConstants.GetConstant( 3932 ) != 0 );
				}
			}
		}

		/// <summary>
		/// Deletes the files in the temp folder that were last written too long ago
		/// </summary>
		public static void DeleteOldFiles()
		{
			DateTime now = DateTime.Now;
			File root = User.TempFolder;
			File[] folders = root.GetFiles();
			for ( int i = 0; i < folders.Length; ++i )
			{
				File folder = folders[i];
				try
				{
					// An entry is deleted when its last write is older than a TimeSpan built from
					// three constants as hours, minutes and seconds.
					if ( now - folder.LastWriteTime > new TimeSpan( IntConstants.GetConstant( 3944 ), IntConstants.GetConstant( 3948 ), IntConstants.GetConstant( 3952 ) ) )
					{
						folder.Delete();
					}
				}
				catch ( System.Exception exc )
				{
					Common.Logger.Error( exc, IntConstants.GetConstant( 3956 ) != 0 );
				}
			}
		}

		public static bool HasPendingFiles
		{
			get
			{
				File input = User.TempFolder;
				File[] inputPaths = input.GetFiles();
				// A marker is any temp-folder file whose name ends in one resource suffix.
				return inputPaths.Any( file => file.Name.EndsWith( StringResources.Get( 13091 ) ) ) ;
			}
		}

		public static void ScanAndShowForm( EreConnection connection )
		{
			if ( !HasPendingFiles ) return ;
			File root = User.TempFolder;
			List<File> files = new List<File>();
			File[] markers = root.GetFiles();
			for ( int i = 0; i < markers.Length; ++i )
			{
				File marker = markers[i];
				if ( marker.Name.EndsWith( StringResources.Get( 13091 ) ) )
				{
					string path ;
					// Only the first line of a marker is read, as the path of the PDF to process.
					using ( StreamReader reader = new StreamReader( marker.FullName ) )
					{
						path = reader.ReadLine() ;
					}
					File target = new File( path ) ;
					// The marker is deleted before the existence check, so a marker whose target
					// is gone is dropped for good.
					marker.Delete() ;
					if ( target.Exists ) files.Add( target ) ;
				}
			}
			// The form is built and shown on the UI thread even when this method runs elsewhere.
			UiThread.Invoke(
				new Fenrorix.Ui.InvokeDelegate( () => {
					SubmissionForm form = new SubmissionForm( files.ToArray(), connection );
					form.Show() ;
				} )
			) ;
		}

		/// <summary>
		/// Restarting the timer on each event merges a burst of writes into one tick after the
		/// interval has passed with no new events.
		/// </summary>
		private static void watcher_Changed( object sender, FileSystemEventArgs e )
		{
			UiThread.Invoke(
				new Fenrorix.Ui.InvokeDelegate( () => {
					refreshTimer.Stop() ;
					refreshTimer.Start() ;
				} )
			) ;
		}

		public static void StartFileWatcher()
		{
			// The WinForms timer is created on the UI thread, because it raises Tick through the
			// message loop of the thread that created it.
			UiThread.Invoke(
				new Fenrorix.Ui.InvokeDelegate( () => {
					refreshTimer = new System.Windows.Forms.Timer();
					refreshTimer.Interval = IntConstants.GetConstant( 24152 );
					refreshTimer.Tick += new EventHandler( refreshTimer_Tick );
				} )
			) ;
			File root = User.TempFolder;
			FileSystemWatcher watcher = new FileSystemWatcher( root.FullName );
			watcher.NotifyFilter = ( NotifyFilters )IntConstants.GetConstant( 3976 );
			// Watcher events arrive on pool threads, which is why watcher_Changed marshals its
			// timer calls.
			watcher.Created += new FileSystemEventHandler( watcher_Changed );
			watcher.Changed += new FileSystemEventHandler( watcher_Changed );
			watcher.EnableRaisingEvents = true;
		}

		private static void refreshTimer_Tick( object sender, EventArgs e )
		{
			// Stopping first makes each burst produce exactly one tick.
			refreshTimer.Stop() ;
			// The form shown depends on whether the authenticated state matches a constant flag.
			if ( Program.Services.State.IsAuthenticated == ( IntConstants.GetConstant( 3984 ) != 0 ) )
				MainForm.Show() ;
			else LoginSession.ShowFormsOnUiThread() ;
		}

		private void SubmissionForm_Shown( object sender, EventArgs e )
		{
			NativeMethods.SetForegroundWindow( this.Handle );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose() ;
			}
			base.Dispose( disposing ) ;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.labelTotalFileCount = new System.Windows.Forms.Label();
			this.progressBarCurrentPage = new System.Windows.Forms.ProgressBar();
			this.progressBarTotalFile = new System.Windows.Forms.ProgressBar();
			this.detailLabel = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelStatus = new System.Windows.Forms.Label();
			this.listViewFiles = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.labelHint = new System.Windows.Forms.Label();
			this.checkCloseWhenDone = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.AutoSize = IntConstants.GetConstant( 3992 ) != 0;
			this.messageLabel.Location = new System.Drawing.Point( IntConstants.GetConstant( 3996 ), IntConstants.GetConstant( 4000 ) );
			this.messageLabel.Name = StringResources.Get( 2162 );
			this.messageLabel.Size = new System.Drawing.Size( IntConstants.GetConstant( 4004 ), IntConstants.GetConstant( 4008 ) );
			this.messageLabel.TabIndex = IntConstants.GetConstant( 4012 );
			this.messageLabel.Text = StringResources.Get( 13106 );
			// 
			// labelTotalFileCount
			// 
			this.labelTotalFileCount.AutoSize = IntConstants.GetConstant( 4016 ) != 0;
			this.labelTotalFileCount.Location = new System.Drawing.Point( IntConstants.GetConstant( 4020 ), IntConstants.GetConstant( 4024 ) );
			this.labelTotalFileCount.Name = StringResources.Get( 13187 );
			this.labelTotalFileCount.Size = new System.Drawing.Size( IntConstants.GetConstant( 4028 ), IntConstants.GetConstant( 4032 ) );
			this.labelTotalFileCount.TabIndex = IntConstants.GetConstant( 4036 );
			this.labelTotalFileCount.Text = StringResources.Get( 13226 );
			// 
			// progressBarCurrentPage
			// 
			this.progressBarCurrentPage.Anchor = ( System.Windows.Forms.AnchorStyles )IntConstants.GetConstant( 4040 );
			this.progressBarCurrentPage.Location = new System.Drawing.Point( IntConstants.GetConstant( 4044 ), IntConstants.GetConstant( 4048 ) );
			this.progressBarCurrentPage.Name = StringResources.Get( 13273 );
			this.progressBarCurrentPage.Size = new System.Drawing.Size( IntConstants.GetConstant( 4052 ), IntConstants.GetConstant( 4056 ) );
			this.progressBarCurrentPage.TabIndex = IntConstants.GetConstant( 4060 );
			// 
			// progressBarTotalFile
			// 
			this.progressBarTotalFile.Anchor = ( System.Windows.Forms.AnchorStyles )IntConstants.GetConstant( 4064 );
			this.progressBarTotalFile.Location = new System.Drawing.Point( IntConstants.GetConstant( 4068 ), IntConstants.GetConstant( 4072 ) );
			this.progressBarTotalFile.Name = StringResources.Get( 13318 );
			this.progressBarTotalFile.Size = new System.Drawing.Size( IntConstants.GetConstant( 4076 ), IntConstants.GetConstant( 4080 ) );
			this.progressBarTotalFile.TabIndex = IntConstants.GetConstant( 4084 );
			// 
			// detailLabel
			// 
			this.detailLabel.AutoSize = IntConstants.GetConstant( 4088 ) != 0;
			this.detailLabel.Location = new System.Drawing.Point( IntConstants.GetConstant( 4092 ), IntConstants.GetConstant( 4096 ) );
			this.detailLabel.Name = StringResources.Get( 2448 );
			this.detailLabel.Size = new System.Drawing.Size( IntConstants.GetConstant( 4100 ), IntConstants.GetConstant( 4104 ) );
			this.detailLabel.TabIndex = IntConstants.GetConstant( 4108 );
			this.detailLabel.Text = StringResources.Get( 13355 );
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ( System.Windows.Forms.AnchorStyles )IntConstants.GetConstant( 4112 );
			this.buttonCancel.DialogResult = ( System.Windows.Forms.DialogResult )IntConstants.GetConstant( 4116 );
			this.buttonCancel.Location = new System.Drawing.Point( IntConstants.GetConstant( 4120 ), IntConstants.GetConstant( 4124 ) );
			this.buttonCancel.Name = StringResources.Get( 2589 );
			this.buttonCancel.Size = new System.Drawing.Size( IntConstants.GetConstant( 4128 ), IntConstants.GetConstant( 4132 ) );
			this.buttonCancel.TabIndex = IntConstants.GetConstant( 4136 );
			this.buttonCancel.Text = StringResources.Get( 2614 );
			this.buttonCancel.UseVisualStyleBackColor = IntConstants.GetConstant( 4140 ) != 0;
			this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize = IntConstants.GetConstant( 4144 ) != 0;
			this.labelStatus.Location = new System.Drawing.Point( IntConstants.GetConstant( 4148 ), IntConstants.GetConstant( 4152 ) );
			this.labelStatus.Name = StringResources.Get( 13388 );
			this.labelStatus.Size = new System.Drawing.Size( IntConstants.GetConstant( 4156 ), IntConstants.GetConstant( 4160 ) );
			this.labelStatus.TabIndex = IntConstants.GetConstant( 4164 );
			this.labelStatus.Text = StringResources.Get( 13431 );
			// 
			// listViewFiles
			// 
			this.listViewFiles.Anchor = ( System.Windows.Forms.AnchorStyles )IntConstants.GetConstant( 4168 );
			this.listViewFiles.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader5,
			this.columnHeader2} );
			this.listViewFiles.Location = new System.Drawing.Point( IntConstants.GetConstant( 4184 ), IntConstants.GetConstant( 4188 ) );
			this.listViewFiles.Name = StringResources.Get( 13482 );
			this.listViewFiles.Size = new System.Drawing.Size( IntConstants.GetConstant( 4192 ), IntConstants.GetConstant( 4196 ) );
			this.listViewFiles.TabIndex = IntConstants.GetConstant( 4200 );
			this.listViewFiles.UseCompatibleStateImageBehavior = IntConstants.GetConstant( 4204 ) != 0;
			this.listViewFiles.View = ( System.Windows.Forms.View )IntConstants.GetConstant( 4208 );
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = StringResources.Get( 146 );
			this.columnHeader5.Width = IntConstants.GetConstant( 4212 );
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = StringResources.Get( 13509 );
			this.columnHeader2.Width = IntConstants.GetConstant( 4216 );
			// 
			// labelHint
			// 
			this.labelHint.AutoSize = IntConstants.GetConstant( 4220 ) != 0;
			this.labelHint.Location = new System.Drawing.Point( IntConstants.GetConstant( 4224 ), IntConstants.GetConstant( 4228 ) );
			this.labelHint.Name = StringResources.Get( 2925 );
			this.labelHint.Size = new System.Drawing.Size( IntConstants.GetConstant( 4232 ), IntConstants.GetConstant( 4236 ) );
			this.labelHint.TabIndex = IntConstants.GetConstant( 4240 );
			this.labelHint.Text = StringResources.Get( 13522 );
			// 
			// checkCloseWhenDone
			// 
			this.checkCloseWhenDone.AutoSize = IntConstants.GetConstant( 4244 ) != 0;
			this.checkCloseWhenDone.Checked = IntConstants.GetConstant( 4248 ) != 0;
			this.checkCloseWhenDone.CheckState = ( System.Windows.Forms.CheckState )IntConstants.GetConstant( 4252 );
			this.checkCloseWhenDone.Location = new System.Drawing.Point( IntConstants.GetConstant( 4256 ), IntConstants.GetConstant( 4260 ) );
			this.checkCloseWhenDone.Name = StringResources.Get( 13533 );
			this.checkCloseWhenDone.Size = new System.Drawing.Size( IntConstants.GetConstant( 4264 ), IntConstants.GetConstant( 4268 ) );
			this.checkCloseWhenDone.TabIndex = IntConstants.GetConstant( 4272 );
			this.checkCloseWhenDone.Text = StringResources.Get( 13584 );
			this.checkCloseWhenDone.UseVisualStyleBackColor = IntConstants.GetConstant( 4276 ) != 0;
			// 
			// SubmissionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( IntConstants.GetFloat( 4280 ), IntConstants.GetFloat( 4284 ) );
			this.AutoScaleMode = ( System.Windows.Forms.AutoScaleMode )IntConstants.GetConstant( 4288 );
			this.ClientSize = new System.Drawing.Size( IntConstants.GetConstant( 4292 ), IntConstants.GetConstant( 4296 ) );
			this.Controls.Add( this.checkCloseWhenDone );
			this.Controls.Add( this.labelHint );
			this.Controls.Add( this.listViewFiles );
			this.Controls.Add( this.labelStatus );
			this.Controls.Add( this.buttonCancel );
			this.Controls.Add( this.progressBarTotalFile );
			this.Controls.Add( this.detailLabel );
			this.Controls.Add( this.progressBarCurrentPage );
			this.Controls.Add( this.labelTotalFileCount );
			this.Controls.Add( this.messageLabel );
			this.MaximizeBox = IntConstants.GetConstant( 4300 ) != 0;
			this.Name = StringResources.Get( 13687 );
			this.StartPosition = ( System.Windows.Forms.FormStartPosition )IntConstants.GetConstant( 4304 );
			this.Text = StringResources.Get( 13732 );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.SubmissionForm_FormClosing );
			this.Load += new System.EventHandler( this.SubmissionForm_Load );
			this.Shown += new System.EventHandler( this.SubmissionForm_Shown );
			this.ResumeLayout( IntConstants.GetConstant( 4308 ) != 0 );
			this.PerformLayout();
		}
		#endregion

		private void Cancel()
		{
			RequestCancel() ;
		}

		private void CloseIfRequested()
		{
			// Calling Close here raises FormClosing with closed still false, so RequestCancel
			// decides whether the form actually closes.
			if ( checkCloseWhenDone.Checked ) Close() ;
		}

		private void ssBuildPdfWriter_ProgressChanged( object sender, EventArgs e )
		{
			// Maps the writer's image counters onto the page fields that UpdateLabels draws.
			pagesTotal = ssBuildPdfWriter.TotalImageCount ;
			pagesDone = ssBuildPdfWriter.OverallImageIndex ;
			UpdateProgress() ;
		}

		private void UpdateLabels()
		{
			if ( !done )
			{
				// Math.Min keeps the label from showing 5 of 4 once mInEntryNo reaches the input
				// count.
				labelTotalFileCount.Text = string.Format( StringResources.Get( 13795 ), Math.Min( mInEntryNo + 1, inputs.Length ), inputs.Length ) ;
				// Integer division truncates: entry 1 of 3 gives 33.
				progressBarTotalFile.Value = mInEntryNo * 100 / inputs.Length ;
				labelStatus.Text = statusMessage ;
				// The guard prevents division by zero before any total is known.
				if ( pagesTotal != 0 )
					progressBarCurrentPage.Value = ( pagesDone * IntConstants.GetConstant( 4328 )
						+ ( isWritingOutput ? IntConstants.GetConstant( 4336 ) : IntConstants.GetConstant( 4332 ) ) ) / pagesTotal ;
				else progressBarCurrentPage.Value = IntConstants.GetConstant( 4340 ) ;
				// With files processed, the button text changes only when all of them are done;
				// otherwise a constant decides.
				if ( mInEntryNo > IntConstants.GetConstant( 4344 ) ? mInEntryNo == inputs.Length : IntConstants.GetConstant( 4348 ) != 0 )
					buttonCancel.Text = StringResources.Get( 6441 ) ;
			}
			else
			{
				labelTotalFileCount.Text = StringResources.Get( 13850 ) ;
				labelStatus.Text = "" ;
				progressBarCurrentPage.Value = IntConstants.GetConstant( 4352 ) ;
				progressBarTotalFile.Value = IntConstants.GetConstant( 4356 ) ;
				buttonCancel.Text = StringResources.Get( 6441 ) ;
			}
		}

		/// <summary>
		/// ConfirmReplace, ConfirmSkip and ConfirmDelete share one shape: mark the row, ask about
		/// the source path, and set done on one specific answer.
		/// </summary>
		private void ConfirmReplace( FileEntry entry )
		{
			SetItemStatus( entry, StringResources.Get( 333 ) ) ;
			File source = entry.SourceFile ;
			DialogResult result = MessageBox.Show( this, string.Format( StringResources.Get( 71201 ), source.FullName ), StringResources.Get( 333 ),
				( MessageBoxButtons )IntConstants.GetConstant( 24160 ), ( MessageBoxIcon )IntConstants.GetConstant( 24164 ) ) ;
			if ( result == ( DialogResult )IntConstants.GetConstant( 24168 ) ) done = IntConstants.GetConstant( 24172 ) != 0 ;
		}

		private void ConfirmSkip( FileEntry entry )
		{
			SetItemStatus( entry, StringResources.Get( 333 ) ) ;
			File source = entry.SourceFile ;
			DialogResult result = MessageBox.Show( this, string.Format( StringResources.Get( 71507 ), source.FullName ), StringResources.Get( 333 ),
				( MessageBoxButtons )IntConstants.GetConstant( 24176 ), ( MessageBoxIcon )IntConstants.GetConstant( 24180 ) ) ;
			if ( result == ( DialogResult )IntConstants.GetConstant( 24184 ) ) done = IntConstants.GetConstant( 24188 ) != 0 ;
		}

		private void ConfirmDelete( FileEntry entry )
		{
			SetItemStatus( entry, StringResources.Get( 333 ) ) ;
			File source = entry.SourceFile ;
			DialogResult result = MessageBox.Show( this, string.Format( StringResources.Get( 71735 ), source.FullName ), StringResources.Get( 333 ),
				( MessageBoxButtons )IntConstants.GetConstant( 24192 ), ( MessageBoxIcon )IntConstants.GetConstant( 24196 ) ) ;
			if ( result == ( DialogResult )IntConstants.GetConstant( 24200 ) ) done = IntConstants.GetConstant( 24204 ) != 0 ;
		}

		/// <summary>
		/// Asks about moving on only while more files remain; for the last file it just shows a
		/// notice.
		/// </summary>
		private void ConfirmNextFile( FileEntry entry )
		{
			SetItemStatus( entry, StringResources.Get( 333 ) ) ;
			File source = entry.SourceFile ;
			if ( mInEntryNo < inputs.Length - 1 )
			{
				DialogResult result = MessageBox.Show( this, string.Format( StringResources.Get( 71929 ), source.Name ), StringResources.Get( 1597 ),
					( MessageBoxButtons )IntConstants.GetConstant( 24212 ), ( MessageBoxIcon )IntConstants.GetConstant( 24216 ) ) ;
				if ( result == ( DialogResult )IntConstants.GetConstant( 24220 ) )
				{
					// Setting DialogResult on a modeless form does not close it by itself.
					this.DialogResult = ( DialogResult )IntConstants.GetConstant( 24224 ) ;
				}
			}
			else
			{
				MessageBox.Show( this, string.Format( StringResources.Get( 72139 ), source.Name ), StringResources.Get( 1597 ),
					( MessageBoxButtons )IntConstants.GetConstant( 24228 ), ( MessageBoxIcon )IntConstants.GetConstant( 24232 ) ) ;
			}
		}

		private bool ConfirmOverwrite( File currentFile )
		{
			DialogResult result = MessageBox.Show( this, string.Format( StringResources.Get( 72564 ), currentFile.Name ), StringResources.Get( 333 ),
				( MessageBoxButtons )IntConstants.GetConstant( 24300 ), ( MessageBoxIcon )IntConstants.GetConstant( 24304 ) ) ;
			return result == ( DialogResult )IntConstants.GetConstant( 24308 ) ;
		}

		/// <summary>
		/// Only the error path sends anything: it builds a DownloadRequest from the index and
		/// passes it to the shared ClientService.
		/// </summary>
		private void ReportResult( FileEntry entry, bool isError, File sourceFile, SSDocumentIndex index, bool showWarnings )
		{
			SetItemStatus( entry, !isError ? StringResources.Get( 333 ) : StringResources.Get( 13850 ) ) ;
			if ( isError )
			{
				ClientService service = ClientService.Instance ;
				DownloadRequest request = new DownloadRequest() ;
				Ssn? ssn = index.Ssn ;
				// index.Ssn must hold a value here, because Value on an empty nullable throws
				// InvalidOperationException.
				request.Ssn = ssn.Value ;
				request.Name = index.Name ;
				request.Submitted = DateTime.Now ;
				request.ShowWarnings = showWarnings ;
				request.SourceFile = sourceFile ;
				request.IsAutomatic = IntConstants.GetConstant( 24312 ) != 0 ;
				request.Tier = ( Tier )IntConstants.GetConstant( 24316 ) ;
				request.DocumentCount = index.Count ;
				request.ClientVersion = Program.Version ;
				service.Send( request ) ;
			}
		}
	}
}
