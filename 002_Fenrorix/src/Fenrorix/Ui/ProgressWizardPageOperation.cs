namespace Fenrorix.Ui
{
	/// <summary>
	/// The progress scale of an IProgressWizardPageOperation: a fraction from 0 to 1, or NaN when
	/// the operation cannot tell.
	/// </summary>
	public static class ProgressWizardPageOperation
	{
		/// <summary>
		/// The bar's range; ProgressWizardPage shows a progress p as p * 1000.
		/// </summary>
		public const float MinimumProgress = 0;
		public const float MaximumProgress = 1000;

		public static bool IsProgressUnknown(float progress)
		{
			return float.IsNaN(progress);
		}
	}
}
