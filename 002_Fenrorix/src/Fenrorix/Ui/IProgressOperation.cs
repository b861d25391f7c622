using System;

namespace Fenrorix.Ui
{
    /// <summary>
    /// Provides an interface for an object that implements a progress indicating operation
    /// </summary>
    public interface IProgressOperation
    {
        /// <summary>
        /// Occurs when the progress value changes
        /// </summary>
        event ProgressOperationEventHandler ProgressChanged;

        /// <summary>
        /// Gets the current progress
        /// </summary>
        float Progress { get; }

        /// <summary>
        /// Gets whether the operation is complete
        /// </summary>
        bool Complete { get; }

        /// <summary>
        /// Gets whether the operation was cancelled
        /// </summary>
        bool Cancelled { get; }

        /// <summary>
        /// Gets the error if one occurred
        /// </summary>
        Exception Error { get; }

        /// <summary>
        /// Cancels the current operation
        /// </summary>
        void Cancel();
    }

    /// <summary>
    /// Provides an interface for an object that implements a progress indicating operation
    /// that can be done inside of a wizard page
    /// </summary>
    public interface IProgressWizardPageOperation
    {
        /// <summary>
        /// Occurs when the progress value changes
        /// </summary>
        event ProgressWizardPageOperationEventHandler ProgressChanged;

        /// <summary>
        /// Gets the current progress
        /// </summary>
        float Progress { get; }

        /// <summary>
        /// Gets whether the operation is complete
        /// </summary>
        bool Complete { get; }

        /// <summary>
        /// Gets whether the operation was cancelled
        /// </summary>
        bool Cancelled { get; }

        /// <summary>
        /// Gets the error if one occurred
        /// </summary>
        Exception Error { get; }

        /// <summary>
        /// Cancels the current operation
        /// </summary>
        void Cancel();
    }

    /// <summary>
    /// Represents the method that will handle progress events of operations
    /// </summary>
    /// <param name="sender">object that generated the event</param>
    /// <param name="e">event arguments</param>
    public delegate void ProgressOperationEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Represents the method that will handle progress events of wizard page operations
    /// </summary>
    /// <param name="sender">object that generated the event</param>
    /// <param name="e">event arguments</param>
    public delegate void ProgressWizardPageOperationEventHandler(object sender, EventArgs e);
}
