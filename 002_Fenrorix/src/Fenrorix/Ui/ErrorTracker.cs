/*
 * Wraps an ErrorProvider and keeps the set of controls that currently show an error, so Count
 * gives the number of invalid fields.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Fenrorix;

namespace Fenrorix.Ui
{
	public class ErrorTracker
	{
		private ErrorProvider provider;
		private HashSet<Control> controls = new HashSet<Control>();

		public ErrorTracker(ErrorProvider provider)
		{
			this.provider = provider;
		}

		public void SetError(Control ctl, string text)
		{
			// Clearing the error drops the control from the set; because it is a HashSet, setting
			// an error again on the same control does not count it twice.
			if (text.IsEmpty())
			{
				controls.Remove(ctl);
			}
			else
			{
				controls.Add(ctl);
			}
			provider.SetError(ctl, text);
		}

		public int Count
		{
			get
			{
				return controls.Count;
			}
		}
	}
}
