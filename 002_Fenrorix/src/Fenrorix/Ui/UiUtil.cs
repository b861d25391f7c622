using System.Windows.Forms;

namespace Fenrorix.Ui
{
	public delegate void InvokeDelegate();

	/// <summary>
	/// Runs code on the UI thread, the thread of the application's first open form. With no form
	/// open, or when already on that thread, the code runs at once on the calling thread.
	/// </summary>
	public static class UiUtil
	{
		/// <summary>
		/// Runs the delegate on the UI thread and waits for it.
		/// </summary>
		public static void Invoke(InvokeDelegate d)
		{
			Form form = UiForm;
			if (form != null && form.InvokeRequired)
				form.Invoke(d);
			else
				d();
		}

		/// <summary>
		/// Queues the delegate onto the UI thread and returns without waiting.
		/// </summary>
		public static void InvokeLater(InvokeDelegate d)
		{
			Form form = UiForm;
			if (form != null)
				form.BeginInvoke(d);
			else
				d();
		}

		private static Form UiForm
		{
			get
			{
				FormCollection forms = Application.OpenForms;
				return forms.Count > 0 ? forms[0] : null;
			}
		}
	}
}
