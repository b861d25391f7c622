using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenrorix.Ui
{
	/// <summary>
	/// Summary description for ProgressDialog.
	/// </summary>
	public class ProgressDialog : Form
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ProgressDialog ( IProgressOperation operation, string title, string summary, bool allowCancel )
		{
			m_active = true;
			InitializeDialog ( );
			// The window must exist before InitializeComponent's first refresh is queued onto it.
			CreateHandle ( );
			InitializeComponent ( operation, title, summary, allowCancel );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ProgressDialog ( Event.ITask task, string title, string summary )
			: this ( new TaskProgressOperation ( task ), title, summary, false )
		{
		}

		/// <summary>
		/// InitializeDialog must run first, because this method sets properties on m_label,
		/// m_progress and m_cancel.
		/// </summary>
		void InitializeComponent ( IProgressOperation operation, string title, string summary, bool allowCancel )
		{
			// clean-up before proceeding
			CleanUp ( );

			m_operation = operation;

			m_progressHandler = new ProgressOperationEventHandler ( OnProgress );
			m_operation.ProgressChanged += m_progressHandler;

			base.Text = title;
			m_label.Text = summary;

			if ( !allowCancel )
				m_cancel.Visible = false;
			m_cancel.Click += delegate { m_operation.Cancel ( ); };

			// NaN progress means the operation cannot report a fraction, so the bar animates as a
			// marquee instead of showing 0 to 100.
			if ( float.IsNaN ( m_operation.Progress ) )
			{
				m_progress.Style = ProgressBarStyle.Marquee;
			}
			else
			{
				m_progress.Maximum = 100;
				m_progress.Minimum = 0;
				m_progress.Value = 0;
			}

			m_active = true;

			m_subscribed = true;
			// The operation is the sender, so an operation that has already finished closes the
			// dialog once it is shown.
			m_progressHandler ( m_operation, null );
		}

		void CleanUp ( )
		{
			// if we subscribed, remove our handler
			if ( m_subscribed )
			{
				// Removes the handler so a previous operation can no longer drive this dialog.
				m_operation.ProgressChanged -= m_progressHandler;
				m_subscribed = false;
			}
		}

		/// <summary>
		/// Event handler for progress changed event
		/// </summary>
		void OnProgress ( object sender, EventArgs args )
		{
			InvokeDelegate invoker = delegate
			{
				lock ( this )
				{
					// nothing to do once the dialog has finished
					if ( !m_active )
						return;

					// if the operation is complete
					if ( m_operation.Complete && null != sender )
					{
						// close the dialog and return OK
						m_active = false;
						// Setting DialogResult on a modally shown form closes it, and m_active
						// stays false so later queued updates do nothing.
						DialogResult = DialogResult.OK;
					}
					else if ( m_operation.Cancelled && null != sender )
					{
						// close the dialog and return Cancel
						m_active = false;
						DialogResult = DialogResult.Cancel;
					}
					else if ( null != m_operation.Error && null != sender )
					{
						// close the dialog and return Abort with the associated error
						m_active = false;
						// The caller reads the failure from the operation's Error; the dialog only
						// reports Abort.
						DialogResult = DialogResult.Abort;
					}
					else if ( m_active )
					{
						// get the current operation progress
						float progress = m_operation.Progress;

						// set the progress bar percent
						if ( !float.IsNaN ( progress ) )
						{
							m_progress.Value = ( int ) ( progress * 100 );
						}
					}
				}
			};

			// ProgressChanged may be raised on a worker thread, so the update is queued onto the
			// UI thread; BeginInvoke also keeps the raising thread from waiting on the UI.
			BeginInvoke ( invoker );
		}

		/// <summary>
		/// Gets or sets dialog caption
		/// </summary>
		public override sealed string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose ( bool disposing )
		{
			if ( disposing )
			{
				if ( null != m_components )
					m_components.Dispose ( );
			}
			base.Dispose ( disposing );
		}

		/// <summary>
		/// Creates and lays out the child controls; the constructor calls this before
		/// InitializeComponent so the controls exist when they are configured.
		/// </summary>
		void InitializeDialog ( )
		{
			m_label = new Label ( );
			m_progress = new ProgressBar ( );
			m_cancel = new Button ();
			SuspendLayout();
			// 
			// m_label
			// 
			m_label.AutoSize = true;
			m_label.Location = new System.Drawing.Point(8, 8);
			m_label.Name = "m_label";
			m_label.Size = new System.Drawing.Size(54, 13);
			m_label.TabIndex = 0;
			m_label.Text = "m_label";
			// 
			// m_progress
			// 
			m_progress.Location = new System.Drawing.Point(8, 24);
			m_progress.Name = "m_progress";
			m_progress.Size = new System.Drawing.Size(264, 23);
			m_progress.TabIndex = 0;
			// 
			// m_cancel
			// 
			m_cancel.Anchor = System.Windows.Forms.AnchorStyles.None;
			m_cancel.Location = new System.Drawing.Point(104, 56);
			m_cancel.Name = "m_cancel";
			m_cancel.Size = new System.Drawing.Size(88, 24);
			m_cancel.TabIndex = 1;
			m_cancel.Text = "Cancel";
			m_cancel.UseVisualStyleBackColor = true;
			// 
			// ProgressDialog
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(280, 88);
			Controls.Add(m_cancel);
			Controls.Add(m_progress);
			Controls.Add(m_label);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ProgressDialog";
			Text = "ProgressDialog";
			ResumeLayout(false);
			PerformLayout();

		}

		// m_operation
		IProgressOperation m_operation;

		// m_subscribed
		bool m_subscribed;

		// m_active
		bool m_active;

		// m_progressHandler
		ProgressOperationEventHandler m_progressHandler;

		// m_components
		System.ComponentModel.IContainer m_components;

		// m_label
		private Label m_label;

		// m_progress
		private ProgressBar m_progress;

		// m_cancel
		private Button m_cancel;

		//
		// TaskProgressOperation
		//
		class TaskProgressOperation : IProgressOperation
		{
			// m_task
			Event.ITask m_task;

			// m_handler
			ProgressOperationEventHandler m_handler;

			// 
			// constructor
			//
			public TaskProgressOperation ( Event.ITask task )
			{
				// save the task
				m_task = task;

				// add notify listener
				task.AddCompleteListener ( OnTaskComplete );
			}

			/// <summary>
			/// Passes itself as sender, which the dialog needs before it will close on completion.
			/// </summary>
			void OnTaskComplete ( )
			{
				if ( null != m_handler )
					m_handler ( this, EventArgs.Empty );
			}

			#region IProgressOperation Members

			/// <summary>
			/// Gets operation progress
			/// </summary>
			public float Progress
			{
				// A task reports no fraction, so the dialog always shows a marquee for it.
				get
				{
					// return NaN - indeterminate progress
					return Single.NaN;
				}
			}

			/// <summary>
			/// Returns whether the operation is complete
			/// </summary>
			public bool Complete
			{
				get { return m_task.Complete; }
			}

		
			/// <summary>
			/// Returns whether the operation was cancelled
			/// </summary>
			public bool Cancelled
			{
				// A task cannot be cancelled here, so this operation never ends with Cancel and
				// the task constructor hides the cancel button.
				get { return false; }
			}

			/// <summary>
			/// Gets exception (if any) thrown during operation.  Returns null if operation completed succesfully.
			/// </summary>
			public Exception Error
			{
				// A non-null exception makes the dialog close with Abort unless Complete is
				// already true, which is checked first.
				get { return m_task.Exception; }
			}

			/// <summary>
			/// Cancel this operation
			/// </summary>
			public void Cancel ( )
			{
			}

			/// <summary>
			/// Forwards subscriptions to m_handler, which OnTaskComplete raises once the task calls
			/// back.
			/// </summary>
			public event ProgressOperationEventHandler ProgressChanged
			{
				add { m_handler += value; }
				remove { m_handler -= value; }
			}

			#endregion
		}
	}
}
