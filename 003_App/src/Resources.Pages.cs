// Named resources that the pages and forms read. No .resx ships with the sources, so each one is
// given here in its plainest form: short English texts, and banner pictures drawn at run time.
// The classes are partial because other forms read other members of the same resource classes.
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal static partial class Resources
    {
        public static string MustChangePasswordError { get { return "The site asks for a new password. Please change it on the web site."; } }
        public static string UserDisabledError { get { return "This user account has been disabled."; } }
        public static string UserNotFoundError { get { return "The user name was not found."; } }

        public static string GoogleAuthBannerTitle { get { return "Google Account"; } }
        public static string GoogleAuthBannerSubtitle { get { return "Allow the converter to read passcodes from your Gmail account."; } }
        public static string GoogleAuthInstructions { get { return "Sign in to Google below and approve access."; } }
        public static string GoogleOAuthEndpoint { get { return "https://accounts.google.com/o/oauth2/auth"; } }
        public static string GoogleRedirectUri { get { return "Success code="; } }
        public static string GoogleTokenThreadName { get { return "GoogleTokenExchange"; } }
        public static string GoogleAuthWaitHtml { get { return "<html><body><p>Please wait...</p></body></html>"; } }
        public static string CredentialsPaneGoogleEscapeUrl { get { return "<a href='https://accounts.google.com/'>Open the Google sign-in page in your browser</a>"; } }
        public static string CredentialsPaneGoogleEscapeUrlWait { get { return "Waiting for Google sign-in to finish..."; } }
        public static string OAuthEscapeUrlDone { get { return "Google access has been granted."; } }
        public static string OAuthSuccessMessage { get { return "The Google account was connected."; } }
        public static string OAuthSuccessHtml { get { return "<html><body><p>The Google account was connected.</p></body></html>"; } }
        public static string OAuthError { get { return "The Google account could not be connected."; } }
        public static string OAuthErrorCaption { get { return "Google Account"; } }
        public static string OAuthFailedHtml { get { return "<html><body><p>The Google account could not be connected.</p></body></html>"; } }
    }

    internal static class Resource
    {
        public static string GoogleVoice { get { return "Google Voice"; } }
        public static string GoogleVoiceBanner { get { return "Enter the Gmail account that receives your passcodes."; } }
        public static string LabelGoogleVoiceEmail { get { return "Gmail address:"; } }
        public static string LabelGoogleVoicePassword { get { return "The password is asked for on the next page."; } }
        public static string FontTypeface { get { return "Microsoft Sans Serif"; } }
    }

    /// <summary>Draws a plain banner picture: the product name on white.</summary>
    internal static class BannerPicture
    {
        public static Image Draw(int width, int height)
        {
            var image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold))
            {
                g.Clear(Color.White);
                TextRenderer.DrawText(g, Application.ProductName, font, new Rectangle(0, 0, width, height),
                    Color.DarkSlateBlue, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            }
            return image;
        }
    }
}

namespace App.Properties
{
    internal static partial class Resources
    {
        public static Image PasscodeBanner { get { return App.BannerPicture.Draw(601, 55); } }
    }
}

namespace Fenrorix.Converter.Properties
{
    internal static partial class Resources
    {
        public static Image Banner { get { return App.BannerPicture.Draw(185, 63); } }
    }
}

namespace Fenrorix.Converter.LanguageResources
{
    internal class Strings
    {
        public static readonly Strings Instance = new Strings();

        public string ProvideTempPasscode { get { return "Please enter the temporary passcode you were given:"; } }

        public static string SorryPrevError { get { return "Sorry, the passcode could not be checked. Please try again."; } }
    }
}
