using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

using Fenrorix.SocialSecurity;

namespace App {

	public partial class ConnectionForm : Form {

		partial class ApplyContext {

			internal void Apply() {

				Session.Form.ScheduleUiRefresh();

				TextBoxClear.Call(Session.Form.ssnTextBox);
				TextBoxFocus.Call(Session.Form.ssnTextBox);

				// When the last attempt did not fail, the message depends only on a table flag;
				// after a failure it depends on whether Confirmed matches the table value.
				if(!Session.LastFailed ? ConstantTable.GetConstant(25312) != 0 : (Confirmed ? 1 : 0) == ConstantTable.GetConstant(25308)) {

					// The message text depends on how many numbers are in the list compared with a
					// table threshold.
					if(ListOfSsnCount.Call(Session.SsnList) > ConstantTable.GetConstant(25316)) {

						MessageBoxShowWithOwner.Invoke(Session.Form, ResourceStrings.GetString(78524));

					} else {

						MessageBoxShowWithOwner.Invoke(Session.Form, ResourceStrings.GetString(78688));

					}

				}

			}

		}

		class SsnListContext {

			public List<Ssn> Ssns = null;
			public ApplyContext Context;

		}

		class LogContext {

			public StringBuilder Log;
			public ConnectionForm Form;

			/// <summary>
			/// Rebuilds the text box content from the accumulated log.
			/// </summary>
			internal void AppendLog() {

				SetControlText.Call(Form.ssnTextBox, ObjectToString.Call(Log));

			}

		}

		class ExitClickContext {

			public ConnectionForm Form;
			public ToastMessage Target;

			internal void OnExitClicked(object sender, EventArgs e) {

				LoggerLogMessage.Call(Fenrorix.Common.Logger, ResourceStrings.GetString(78848));

				// Cancellation happens only when the dialog result equals the table value; any
				// other answer leaves the download running.
				if((int)MessageBoxShowWithCaptionButtonsAndIcon.Invoke(Form, ResourceStrings.GetString(78913), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(25320), (MessageBoxIcon)ConstantTable.GetConstant(25324)) == ConstantTable.GetConstant(25328))
					Target.Cancel();

			}

		}

		class CloseClickContext {

			public ConnectionForm Form;
			public ToastMessage Target;

			internal void OnCloseClicked(object sender, EventArgs e) {

				LoggerLogMessage.Call(Fenrorix.Common.Logger, ResourceStrings.GetString(79010));

				Form.helpLauncher.Launch(Target);

			}

		}

		class OpenFileContext {

			public ConnectionForm Form;
			public ToastMessage Target;

			internal void OnOpenFileClicked(object sender, EventArgs e) {

				LoggerLogMessage.Call(Fenrorix.Common.Logger, ResourceStrings.GetString(79075));

				// Both handlers check the same path twice and stop silently when the first check
				// does not match, showing a message only when the second one matches.
				if((FileIsNull.Invoke(ref Target.FilePath) ? 1 : 0) == ConstantTable.GetConstant(25332)) {

					if((FileExists.Invoke(ref Target.FilePath) ? 1 : 0) == ConstantTable.GetConstant(25336)) {

						// The message names a folder or a file depending on IsDirectory, so one
						// template serves both cases.
						string kind = Target.IsDirectory ? ResourceStrings.GetString(79137) : ResourceStrings.GetString(79130);

						MessageBoxShowWithCaptionButtonsAndIcon.Invoke(Form, StringFormatOneArgument.Invoke(ResourceStrings.GetString(79144), kind), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(25340), (MessageBoxIcon)ConstantTable.GetConstant(25344));

						return;

					}

					try {

						// The process is used only when one was returned, since launching can
						// yield no process.
						Process process = ProcessStartFileName.Invoke(FileFullName.Invoke(ref Target.FilePath));

						if(process != null)
							ProcessDispose.Call(process);

					} catch {

						if(Target.IsDirectory) {

							MessageBoxShowWithCaptionButtonsAndIcon.Invoke(Form, ResourceStrings.GetString(79294), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(25348), (MessageBoxIcon)ConstantTable.GetConstant(25352));

						} else {

							MessageBoxShowWithCaptionButtonsAndIcon.Invoke(Form, ResourceStrings.GetString(4895), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(25356), (MessageBoxIcon)ConstantTable.GetConstant(25360));

						}

					}

				}

			}

		}

		class OpenUrlContext {

			public ConnectionForm Form;
			public ToastMessage Target;

			internal void OnOpenUrlClicked(object sender, EventArgs e) {

				LoggerLogMessage.Call(Fenrorix.Common.Logger, ResourceStrings.GetString(79361));

				if((FileIsNull.Invoke(ref Target.FilePath) ? 1 : 0) == ConstantTable.GetConstant(25364)) {

					if((FileExists.Invoke(ref Target.FilePath) ? 1 : 0) == ConstantTable.GetConstant(25368)) {

						MessageBoxShowWithCaptionButtonsAndIcon.Invoke(Form, ResourceStrings.GetString(79438), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(25372), (MessageBoxIcon)ConstantTable.GetConstant(25376));

						return;

					}

					try {

						// The path is formatted into a template and launched through another
						// program; failures are swallowed, so the user sees nothing.
						Process process = ProcessStartFileNameWithArguments.Invoke(ResourceStrings.GetString(79588), StringFormatOneArgument.Invoke(ResourceStrings.GetString(79613), FileFullName.Invoke(ref Target.FilePath)));

						ProcessDispose.Call(process);

					} catch {

					}

				}

			}

		}

		private enum Phase {

			None = 0,
			Loading = 1,
			Validating = 2,
			Saving = 3,
			Completed = 4,
			Failed = 5,

		}

		public enum ErrorCode {

			General = 4096,
			ConnectionFailed = 4150,
			LoginFailed = 4151,

		}

		/// <summary>
		/// Each member is a distinct power of two from 1 to 1048576, so any set of them can be
		/// combined in one value without overlap.
		/// </summary>
		[
			Flags
		]

		public enum ListViewStyle {

			Flag0 = 1,
			Flag1 = 2,
			Flag2 = 4,
			Flag3 = 8,
			Flag4 = 16,
			Flag5 = 32,
			Flag6 = 64,
			Flag7 = 128,
			Flag8 = 256,
			Flag9 = 512,
			Flag10 = 1024,
			Flag11 = 2048,
			Flag12 = 4096,
			Flag13 = 8192,
			Flag14 = 16384,
			Flag15 = 32768,
			Flag16 = 65536,
			Flag17 = 131072,
			Flag18 = 262144,
			Flag19 = 524288,
			Flag20 = 1048576,

		}

	}

}
