using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

namespace Fenrorix.Ui
{
	/// <summary>
	/// The ToastWindowManager class is used to manage toast windows. You should
	/// create one during the main execution of your application and and use it to
	/// display new and update existing toast windows from your non-GUI threads.
	/// </summary>
	public class ToastWindowManager
	{
		private LinkedList<ToastNode> nodes;
		private System.Threading.Timer timer;
		private bool timerRunning;
		private int lastUpdateTicks;
		private bool updating;

		private const float SLIDE_RATE = 500;


		/// <summary>
		/// Initializes a new instance of the ToastWindowManager class.
		/// </summary>
		public ToastWindowManager()
		{
			nodes = new LinkedList<ToastNode>();
			timer = new System.Threading.Timer(UpdateProc);
		}


		/// <summary>
		/// Adds a new toast window.
		/// </summary>
		/// <param name="window">Toast window to add.</param>
		/// <param name="fadeInTime">Fade in time in seconds.</param>
		/// <param name="fadeOutTime">Fade out time in seconds.</param>
		/// <param name="inactiveDisplayTime">Time to keep this window active after deactivation via IToastManager.Deactivate().</param>
		public void AddWindow(IToastWindow window, double fadeInTime = double.NaN, double fadeOutTime = double.NaN, double inactiveDisplayTime = 0)
		{
			// Times become rates per second, and NaN means no fade. A fadeInTime of 0.5 gives a
			// rate of 2, so opacity goes from 0 to 1 in half a second.
			ToastNode node = new ToastNode(window,
				double.IsNaN(fadeInTime) ? double.NaN : 1 / fadeInTime,
				double.IsNaN(fadeOutTime) ? double.NaN : 1 / fadeOutTime,
				inactiveDisplayTime);

			lock (this)
			{
				ToastNode prevLast = nodes.Count > 0 ? nodes.Last.Value : null;
				nodes.AddLast(node);

				node.active = true;

				Size windowSize = window.Size;

				// A new window stacks 6 pixels above the last one, and the first sits 6 pixels in
				// from the working area's corner. With a 1920x1040 area and a 300x100 window, that
				// puts it at (1614, 934).
				if (prevLast != null)
					node.location = new Point(SystemInformation.WorkingArea.Size.Width - windowSize.Width - 6,
						prevLast.location.Y - 6 - windowSize.Height);
				else
					node.location = new Point(SystemInformation.WorkingArea.Size.Width - windowSize.Width - 6,
						SystemInformation.WorkingArea.Size.Height - windowSize.Height - 6);

				// A window that fades in starts fully transparent.
				node.SetOpacity(node.state == ToastState.Display ? 1 : 0);
				node.UpdateLocation();

				StartTimer();
			}

			// These calls run after the lock is released, so window code doesn't run while holding
			// the manager lock.
			window.ToastManager = new ToastManager(node, this);
			window.OnToastStart();
		}


		/// <summary>
		/// Starts the timer if it is not already running.
		/// </summary>
		private void StartTimer()
		{
			lock (this)
			{
				if (!timerRunning)
				{
					// Resetting the tick base keeps idle time from counting as elapsed time on the
					// first update.
					lastUpdateTicks = Environment.TickCount;
					timerRunning = true;
					timer.Change(10, 10);
				}
			}
		}


		private enum ToastState
		{
			FadeIn = 0,
			Display = 1,
			FadeOut = 2,
			Complete = 3,
		}


		private class ToastNode
		{
			public readonly IToastWindow window;
			public readonly double fadeInRate, fadeOutRate;
			public readonly double inactiveDisplayTime;

			public bool shown;
			public ToastState state;
			/// <summary>
			/// This holds the opacity while fading, and the seconds left to linger once the window
			/// is inactive in Display.
			/// </summary>
			public double stateValue;
			public Point location;

			// false once the window has been deactivated
			public bool active;

			// whether to stop the window from retiring
			public bool hold;

			// true when the window has been closed
			public bool complete;


			public ToastNode(IToastWindow window, double fadeInRate, double fadeOutRate, double inactiveDisplayTime)
			{
				this.window = window;
				this.state = double.IsNaN(fadeInRate) ? ToastState.Display : ToastState.FadeIn;
				this.stateValue = this.state == ToastState.Display ? inactiveDisplayTime : 0;
				this.fadeInRate = fadeInRate;
				this.fadeOutRate = fadeOutRate;
				this.inactiveDisplayTime = inactiveDisplayTime;
				this.shown = false;
				this.active = true;
				this.hold = false;
				this.complete = false;
			}


			public void SetOpacity(double opacity)
			{
				UiThread.BeginInvoke(delegate()
				{
					// The node lock pairs with the lock in UpdateProc, so an opacity change queued
					// before completion is dropped once complete is set.
					lock (this)
					{
						if (complete)
							return;

						// The size is restored after Opacity is set, so the opacity change leaves
						// the window's size as it was.
						Size windowSize = window.Size;
						window.Opacity = opacity;
						window.Size = windowSize;
					}
				});
			}


			public void UpdateLocation()
			{
				UiThread.Invoke(delegate()
				{
					window.Location = location;
				});
			}
		}


		private class ToastManager : IToastManager
		{
			private ToastNode node;
			private ToastWindowManager manager;

			public ToastManager(ToastNode node, ToastWindowManager manager)
			{
				this.node = node;
				this.manager = manager;
			}


			public void Deactivate()
			{
				lock (manager)
				{
					if (!node.active)
						return;

					node.active = false;
					// This keeps the timer from stopping on a pass where nothing else changed.
					manager.updateRequired = true;
					manager.StartTimer();
				}
			}


			public void Close()
			{
				lock (manager)
				{
					if (node.complete)
						return;

					node.complete = true;
					node.SetOpacity(0);
					manager.nodes.Remove(node);
					node.window.OnToastComplete();
					manager.StartTimer();
				}
			}


			public void Hold()
			{
				lock (manager)
				{
					if (node.complete)
						return;

					node.hold = true;
					// A held node is shown fully opaque, and its state and sliding are frozen
					// until Release.
					node.SetOpacity(1);
				}
			}


			public void Release()
			{
				lock (manager)
				{
					if (node.complete)
						return;

					node.hold = false;
					manager.updateRequired = true;
					manager.StartTimer();
				}
			}


			public void FreeWindow(IToastWindow window)
			{
				lock (manager)
				{
					node.complete = true;
					manager.nodes.Remove(node);
					manager.StartTimer();
				}

				// The window is disposed on the UI thread, after the lock is released.
				IDisposable disposable = window as IDisposable;
				if (disposable != null)
					UiThread.BeginInvoke(delegate() { disposable.Dispose(); });
			}
		}



		private bool updateRequired;


		/// <summary>
		/// Performs updates on nodes. Called by the event handler on a timer.
		/// </summary>
		private void UpdateProc(object state)
		{
			int ticks = Environment.TickCount;
			// Integer subtraction wraps, so the difference stays correct when TickCount rolls
			// over.
			double seconds = (ticks - lastUpdateTicks) / 1000.0;
			bool updated = false;

			Rectangle workingArea = SystemInformation.WorkingArea;
			int targetY = workingArea.Height;

			List<ToastNode> toDelete = new List<ToastNode>();
			List<ToastNode> nodesCopy = null;

			lock (this)
			{
				if (updating)//this should never happen
					return;

				// Iterating a copy lets other threads add or remove nodes under the lock
				// meanwhile.
				nodesCopy = new List<ToastNode>(nodes);
				updating = true;
			}

			try
			{
				updateRequired = false;

				foreach (ToastNode node in nodesCopy)
				{
					// show the window if it's not visible
					if (!node.shown)
					{
						UiThread.Invoke(delegate()
						{
							node.window.Show();
							node.shown = true;
						});
					}

					// Targets are built up from the bottom, so list order, oldest first, is the
					// stacking order.
					targetY -= (node.window.Size.Height + 6);

					// Windows only ever move down to fill gaps, never up.
					bool relocate = node.location.Y < targetY;

					// move items on top of this window as necessary
					if (!node.hold)
					{
						if (node.state == ToastState.FadeIn)
						{
							double changeAmount = seconds * node.fadeInRate;

							if (node.stateValue + changeAmount >= 1)
							{
								node.state = ToastState.Display;
								// From here stateValue counts the seconds to linger after
								// deactivation.
								node.stateValue = node.inactiveDisplayTime;
								node.SetOpacity(1);
							}
							else
							{
								node.stateValue += changeAmount;
								node.SetOpacity(node.stateValue);
							}

							updated = true;
						}
						else if (node.state == ToastState.FadeOut)
						{
							double changeAmount = seconds * node.fadeOutRate;

							if (node.stateValue - changeAmount <= 0)
							{
								node.stateValue = 0;
								toDelete.Add(node);
							}
							else
							{
								node.stateValue -= changeAmount;
							}

							node.SetOpacity(node.stateValue);
							updated = true;
						}
						else if (node.state == ToastState.Display && !node.active)
						{
							if (node.stateValue - seconds < 0)
							{
								if (double.IsNaN(node.fadeOutRate))
								{
									toDelete.Add(node);
								}
								else
								{
									node.state = ToastState.FadeOut;
									node.stateValue = 1;
								}
							}
							else
							{
								node.stateValue -= seconds;
							}

							updated = true;
						}


						if (relocate)
						{
							// At 500 pixels per second, a 20 ms tick moves a window 10 pixels,
							// never past its target.
							node.location.Y = Math.Min(node.location.Y + (int)Math.Ceiling(seconds * SLIDE_RATE), targetY);
							node.UpdateLocation();
							updated = true;
						}
					}
				}

				lock (this)
				{
					foreach (ToastNode node in toDelete)
					{
						lock (node)
							node.complete = true;

						nodes.Remove(node);
					}
				}

				// This is updated only after a full pass, so a skipped pass leaves its time to the
				// next one.
				lastUpdateTicks = ticks;


				// no updates required, so stop the timer
				lock (this)
				{
					if (!updated && !updateRequired)
					{
						// The timer restarts through StartTimer when a window is added, deactivated,
						// closed or released.
						timer.Change(Timeout.Infinite, Timeout.Infinite);
						timerRunning = false;
					}
				}


				// invoke OnToastComplete when nodes are removed from the queue
				foreach (ToastNode node in toDelete)
				{
					// This runs on the UI thread, after the lock is released.
					UiThread.Invoke(delegate()
					{
						node.window.OnToastComplete();
					});
				}
			}
			finally
			{
				updating = false;
			}
		}
	}
}
