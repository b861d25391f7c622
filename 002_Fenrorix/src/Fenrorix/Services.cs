using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Fenrorix
{
    /// <summary>
    /// Structure defining advanced SSN submission settings
    /// </summary>
    public struct AdvancedSsnSubmissionSettings
    {
        #region PUBLIC FIELDS (7)

        /// <summary>
        /// The number of allowed errors allowed during submission
        /// </summary>
        public int AllowedSubmissionErrorCount;

        /// <summary>
        /// Whether a progress popup is shown during conversion. As a struct field it starts false,
        /// so a default or partly filled settings value leaves the popup off unless this is set.
        /// </summary>
        public bool DisplayConversionProgressPopup;

        /// <summary>
        /// Directory to output additional PDFs
        /// </summary>
        public string ExternalSoftwareAutoconvertPdfDirectory;

        /// <summary>
        /// The pattern of additional PDFs. 
        /// {0}=Datestamp,
        /// {1}=Timestamp,
        /// {2}=FilingOffice,
        /// {3}=Social Security Number,
        /// {4}=File Number,
        /// {5}=FirstName,
        /// {6}=LastName
        /// </summary>
        public string ExternalSoftwareAutoconvertPdfPattern;

        /// <summary>
        /// Whether a PDF update log is written. It starts false in a default settings value, so
        /// logging stays off unless a caller sets it.
        /// </summary>
        public bool OutputPdfUpdateLog;

        /// <summary>
        /// Pattern used when saving PDFs. It starts null in a default settings value, so callers
        /// must check for null before formatting with it. Its placeholders are not listed here, so
        /// do not assume it takes the same {0} to {6} arguments as
        /// ExternalSoftwareAutoconvertPdfPattern.
        /// </summary>
        public string PdfSavePattern;

        /// <summary>
        /// Path to the report text file
        /// </summary>
        public string SsnSubmissionReportTextFile;

        #endregion
    }

    /// <summary>
    /// Callback for when service call is complete
    /// </summary>
    /// <param name="resultDoc">Resultant Document</param>
    /// <param name="canceled">Parameter describing if service call was canceled</param>
    /// <param name="error">Parameter describing if exception occurred during service
    /// execution</param>
    /// <remarks>Exceptions manifest from errors during service execution</remarks>
    public delegate void FenrorixServicesCallback(
         System.Xml.XmlDocument resultDoc, bool canceled, Exception error);

    /// <summary>
    /// Structure defining information within an ERE Tiff entry
    /// </summary>
    public struct EreClaimantTiffEntry
    {
        #region PUBLIC FIELDS (4)

        /// <summary>
        /// The description of the tiff entry
        /// </summary>
        public string Description;

        /// <summary>
        /// The details of the tiff entry
        /// </summary>
        public string Details;

        /// <summary>
        /// The exhibit number the entry attains to
        /// </summary>
        public string ExhibitNo;

        /// <summary>
        /// The URL of the TIFF
        /// </summary>
        public Uri uri;

        #endregion
    }

    /// <summary>
    /// Structure describing a completed ERE download session
    /// </summary>
    public struct EreDownloadSubmission
    {
        #region PUBLIC FIELDS (5)

        /// <summary>
        /// Name of the claimant in the submission
        /// </summary>
        public string ClaimantName;

        /// <summary>
        /// Whether this submission carried media
        /// </summary>
        public bool Media;

        /// <summary>
        /// The resolved Ssn of the submission
        /// </summary>
        public Fenrorix.SocialSecurity.Ssn Ssn;

        /// <summary>
        /// Success or failure of the session
        /// </summary>
        public bool Successful;

        /// <summary>
        /// Type of download submission
        /// </summary>
        public EreDownloadType Type;

        #endregion
    }

    /// <summary>
    /// Enumeration describing the type of Ere Download submission
    /// </summary>
    public enum EreDownloadType
    {
        /// <summary>
        /// Unexhibited submission
        /// </summary>
        Unexhibited,

        /// <summary>
        /// Exhibited/converted to TIFF submission
        /// </summary>
        Exhibited,

        /// <summary>
        /// Media-converted TIFF submission
        /// </summary>
        Media,
    }

    /// <summary>
    /// Enumeration describing the result of an ERE login session
    /// </summary>
    public enum EreLoginResult
    {
        /// <summary>
        /// Successful login
        /// </summary>
        Successful,

        /// <summary>
        /// Error occurred, most likely a network error
        /// </summary>
        Error,

        /// <summary>
        /// Password entered is invalid
        /// </summary>
        InvalidPassword,

        /// <summary>
        /// Account requires password be changed
        /// </summary>
        MustChangePassword,

        /// <summary>
        /// Account is locked
        /// </summary>
        AccountLocked,

        /// <summary>
        /// Login cancelled
        /// </summary>
        Cancelled,

        // Used by EreConnection, EreConnector and the converter. Success is the name EreConnector
        // tests for what EreConnection's Login returns as Successful.
        Expired, LoggedOut, InvalidCredentials, TooManyFailedLogins, Unknown, ServerError, Success = Successful, Canceled,
        WrongPassword, UnknownEmail, AccountBlocked, AccountFreeTrialExpired, InvalidCertificate, UserDisabled, UserNotFound, CouldNotReachServer,
    }

    /// <summary>
    /// Enumeration describing ERE login state
    /// </summary>
    /// <remarks>This defines the steps and delay-messages within the
    /// UI</remarks>
    public enum EreLoginState
    {
        /// <summary>
        /// State unauthenticated
        /// </summary>
        Unauthenticated,

        /// <summary>
        /// Process one-factor authentication
        /// </summary>
        ProcessingOneFactorAuthentication,

        /// <summary>
        /// Successful one factor authentication
        /// </summary>
        OneFactorAuthenticated,

        /// <summary>
        /// Requesting second factor of authentication
        /// </summary>
        RequestingTwoFactorAuthentication,

        /// <summary>
        /// Waiting for second factor of authentication
        /// </summary>
        WaitingForTwoFactorAuthentication,

        /// <summary>
        /// Process two factor authentication
        /// </summary>
        ProcessingTwoFactorAuthentication,

        /// <summary>
        /// Failed first time within two-factor authentication
        /// </summary>
        FailedFirstTwoFactorAuthentication,

        /// <summary>
        /// Failed second time within two-factor authentication
        /// </summary>
        FailedSecondTwoFactorAuthentication,

        /// <summary>
        /// Failed third time within two-factor authentication
        /// </summary>
        FailedThirdTwoFactorAuthentication,

        /// <summary>
        /// Two factor authenticated
        /// </summary>
        TwoFactorAuthenticated,

        /// <summary>
        /// Logout process
        /// </summary>
        LoggingOut,

        /// <summary>
        /// Error state
        /// </summary>
        Error,

        // The states EreConnection moves through.
        LoggedOff, Authenticating, LoggingIn, RequestingOTP, ValidatingOTP, SubmittingOTP, Authenticated, LoggingOff,
    }
}
