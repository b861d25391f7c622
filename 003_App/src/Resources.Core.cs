// The converter's named resources (texts, icons and pictures read by name), in their plainest
// form. The indexed hidden tables are not here: see HiddenTables.cs.
using System.Drawing;

namespace App
{
    /// <summary>
    /// Texts and pictures the converter's windows and pages read by name.
    /// </summary>
    internal static class Resources
    {
        public static string StrMessageBoxButtonOk { get { return "OK"; } }
        public static string StrMessageBoxButtonCancel { get { return "Cancel"; } }
        public static string StrMessageBoxButtonYes { get { return "Yes"; } }
        public static string StrMessageBoxButtonNo { get { return "No"; } }
        public static Image ToastImage { get { return SystemIcons.Information.ToBitmap(); } }
        public static Image ToastBackground { get { return null; } }

        public static string InvalidCertificateError { get { return "The certificate of the site is not valid."; } }
        public static string MustChangePasswordError { get { return "The site asks for a new password. Please change it on the web site."; } }
        public static string UserDisabledError { get { return "This user account is disabled."; } }
        public static string UserNotFoundError { get { return "This user account was not found."; } }

        public static string GoogleAuthBannerTitle { get { return "Google account"; } }
        public static string GoogleAuthBannerSubtitle { get { return "Allow the converter to read the passcode messages."; } }
        public static string GoogleAuthInstructions { get { return "Sign in to your Google account in the browser window and allow access."; } }
        public static string GoogleOAuthEndpoint { get { return "https://accounts.google.com/o/oauth2/v2/auth"; } }
        public static string GoogleRedirectUri { get { return "Success code="; } }
        public static string GoogleTokenThreadName { get { return "Google token"; } }
        public static string GoogleAuthWaitHtml { get { return "<p>Waiting for the Google sign-in...</p>"; } }
        public static string CredentialsPaneGoogleEscapeUrl { get { return "about:blank"; } }
        public static string CredentialsPaneGoogleEscapeUrlWait { get { return "about:blank"; } }
        public static string OAuthEscapeUrlDone { get { return "about:blank"; } }
        public static string OAuthSuccessMessage { get { return "The Google account is connected."; } }
        public static string OAuthSuccessHtml { get { return "<p>The Google account is connected.</p>"; } }
        public static string OAuthError { get { return "The Google account could not be connected."; } }
        public static string OAuthErrorCaption { get { return "Google account"; } }
        public static string OAuthFailedHtml { get { return "<p>The Google account could not be connected.</p>"; } }
    }

    /// <summary>
    /// Texts of the Google Voice page.
    /// </summary>
    internal static class Resource
    {
        public static string GoogleVoice { get { return "Google Voice"; } }
        public static string GoogleVoiceBanner { get { return "The account that receives the passcode messages."; } }
        public static string LabelGoogleVoiceEmail { get { return "Google Voice e-mail address:"; } }
        public static string LabelGoogleVoicePassword { get { return "Password:"; } }
        public static string FontTypeface { get { return "Segoe UI"; } }
    }
}

namespace App.Properties
{
    internal static class Resources
    {
        public static Icon ApplicationIcon { get { return SystemIcons.Application; } }
        public static Image PasscodeBanner { get { return null; } }
    }
}

namespace Fenrorix.Converter.Properties
{
    internal static class Resources
    {
        public static Image Banner { get { return null; } }
    }
}

namespace Fenrorix.Converter.LanguageResources
{
    internal class Strings
    {
        public static readonly Strings Instance = new Strings();

        public static string SorryPrevError { get { return "Sorry, the previous passcode was not accepted. Please try again."; } }

        public string ProvideTempPasscode { get { return "Enter the temporary passcode that was sent to you."; } }
    }
}
