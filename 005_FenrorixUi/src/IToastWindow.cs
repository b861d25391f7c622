using System.Drawing;

namespace Fenrorix.Ui
{
	/// <summary>
	/// A window that a ToastWindowManager stacks, fades and retires.
	/// </summary>
	public interface IToastWindow
	{
		/// <summary>
		/// Set by the manager when the window is added.
		/// </summary>
		IToastManager ToastManager { get; set; }

		void OnToastStart();

		void OnToastComplete();

		Size Size { get; set; }

		double Opacity { get; set; }

		Point Location { get; set; }

		void Show();
	}

	/// <summary>
	/// What a toast window may ask of its manager.
	/// </summary>
	public interface IToastManager
	{
		/// <summary>
		/// Lets the window retire once its inactive display time has passed.
		/// </summary>
		void Deactivate();

		/// <summary>
		/// Retires the window at once.
		/// </summary>
		void Close();

		/// <summary>
		/// Keeps the window fully shown until Release.
		/// </summary>
		void Hold();

		void Release();

		/// <summary>
		/// Takes the window off the stack and disposes it.
		/// </summary>
		void FreeWindow(IToastWindow window);
	}
}
