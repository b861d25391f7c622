namespace Fenrorix
{
    /// <summary>
    /// The PDF options SSPdfWriter reads, joined to the FenrorixSettings options they stand for.
    /// </summary>
    public partial class Common
    {
        /// <summary>One bookmark per page image.</summary>
        public static bool MarkImportedImages { get { return FenrorixSettings.AddPageBookmarks; } }

        /// <summary>The claimant header before the exhibit list.</summary>
        public static bool WriteExhibitIndex { get { return FenrorixSettings.OutputHeader; } }

        /// <summary>The list of the exhibits, with links to their pages.</summary>
        public static bool WriteExhibitList { get { return FenrorixSettings.OutputIndex; } }

        /// <summary>No FenrorixSettings option stands for it; nothing sets it.</summary>
        public static bool CompressPdf;
    }
}
