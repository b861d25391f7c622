/*
 * Wraps the remote service's payment-profile, client-deletion, password-reset and e-mail-change
 * operations, each in up to three calling styles. The blocking methods and the Begin/End pairs
 * pass straight through to base.Channel. The event-based Async methods build and cache begin, end
 * and completion delegates on first use, then hand them to ClientBase.InvokeAsync. InvokeAsync
 * packs the arguments into an object array, calls the Begin wrapper, calls the End wrapper to box
 * the result into a one-element array, and posts the completion callback, which raises the
 * matching handler with typed event args. RequestChangeEmail has only the blocking and Begin/End
 * forms here.
 */
namespace Fenrorix.FenrorixBusinessServices {
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {

        /// <summary>
        /// Blocks the calling thread until the service replies, and returns the service's bool
        /// unchanged; any fault raised by the channel comes straight back to the caller.
        /// </summary>
        public bool DeleteCreditCardPaymentProfile(int paymentProfileID) {
            return base.Channel.DeleteCreditCardPaymentProfile(paymentProfileID);
        }

        /// <summary>
        /// The Advanced attribute keeps this Begin/End pair out of default IntelliSense listings;
        /// callers who use it must pass the IAsyncResult it returns to
        /// EndDeleteCreditCardPaymentProfile to get the result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteCreditCardPaymentProfile(int paymentProfileID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteCreditCardPaymentProfile(paymentProfileID, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDeleteCreditCardPaymentProfile(System.IAsyncResult result) {
            return base.Channel.EndDeleteCreditCardPaymentProfile(result);
        }
        
        /// <summary>
        /// InvokeAsync calls this with the array built in DeleteCreditCardPaymentProfileAsync; slot
        /// 0 must hold a boxed int, or the unboxing cast throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult BeginDeleteCreditCardPaymentProfileOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int paymentProfileID = ((int)(inValues[0]));
            return this.BeginDeleteCreditCardPaymentProfile(paymentProfileID, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool into slot 0 of a new array, because InvokeAsync carries results as
        /// object[]; the typed event args later read the value from Results[0].
        /// </summary>
        private object[] EndDeleteCreditCardPaymentProfileOperation(System.IAsyncResult result) {
            bool retVal = this.EndDeleteCreditCardPaymentProfile(result);
            object[] resultArray = new object[1];
            resultArray[0] = retVal;
            return resultArray;
        }
        
        /// <summary>
        /// Runs after InvokeAsync posts its completion, so it must downcast state to
        /// InvokeAsyncCompletedEventArgs. When no handler is attached, the result and any error are
        /// discarded with no signal to the caller.
        /// </summary>
        private void OnDeleteCreditCardPaymentProfileCompleted(object state) {
            if ((this.deleteCreditCardPaymentProfileCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied as they are, so a failed call
                // reaches the handler through Error rather than as a thrown exception.
                this.deleteCreditCardPaymentProfileCompletedHandler(this, new DeleteCreditCardPaymentProfileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passing null as userState means handlers cannot tell concurrent calls of this operation
        /// apart by UserState.
        /// </summary>
        public void DeleteCreditCardPaymentProfileAsync(int paymentProfileID) {
            this.DeleteCreditCardPaymentProfileAsync(paymentProfileID, null);
        }
        
        /// <summary>
        /// The three delegates are created only while their fields are null, then reused on every
        /// later call of this operation, so repeated calls allocate none of them again.
        /// </summary>
        public void DeleteCreditCardPaymentProfileAsync(int paymentProfileID, object userState) {
            if ((this.beginDeleteCreditCardPaymentProfile == null)) {
                this.beginDeleteCreditCardPaymentProfile = new BeginOperationDelegate(this.BeginDeleteCreditCardPaymentProfileOperation);
            }
            if ((this.endDeleteCreditCardPaymentProfile == null)) {
                this.endDeleteCreditCardPaymentProfile = new EndOperationDelegate(this.EndDeleteCreditCardPaymentProfileOperation);
            }
            if ((this.deleteCreditCardPaymentProfileCompletedCallback == null)) {
                this.deleteCreditCardPaymentProfileCompletedCallback = new System.Threading.SendOrPostCallback(this.OnDeleteCreditCardPaymentProfileCompleted);
            }
            // The argument order in this array has to match the indexes read in
            // BeginDeleteCreditCardPaymentProfileOperation; here the single slot 0 holds
            // paymentProfileID.
            base.InvokeAsync(this.beginDeleteCreditCardPaymentProfile, new object[] {
                        paymentProfileID}, this.endDeleteCreditCardPaymentProfile, this.deleteCreditCardPaymentProfileCompletedCallback, userState);
        }

        /// <summary>
        /// Returns the service's array as it arrives; this wrapper applies no check for null or
        /// empty results.
        /// </summary>
        public CreditCardPaymentProfileInformation[] GetCreditCardPaymentProfiles(int companyID) {
            return base.Channel.GetCreditCardPaymentProfiles(companyID);
        }

        /// <summary>
        /// The caller owns the returned IAsyncResult and must finish the call with
        /// EndGetCreditCardPaymentProfiles to collect the array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCreditCardPaymentProfiles(int companyID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCreditCardPaymentProfiles(companyID, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CreditCardPaymentProfileInformation[] EndGetCreditCardPaymentProfiles(System.IAsyncResult result) {
            return base.Channel.EndGetCreditCardPaymentProfiles(result);
        }
        
        /// <summary>
        /// Slot 0 is unboxed to the companyID int; the array comes from
        /// GetCreditCardPaymentProfilesAsync below.
        /// </summary>
        private System.IAsyncResult BeginGetCreditCardPaymentProfilesOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int companyID = ((int)(inValues[0]));
            return this.BeginGetCreditCardPaymentProfiles(companyID, callback, asyncState);
        }
        
        /// <summary>
        /// The whole array is stored as one object in slot 0, so the result array always has length
        /// 1 whatever the number of profiles returned.
        /// </summary>
        private object[] EndGetCreditCardPaymentProfilesOperation(System.IAsyncResult result) {
            CreditCardPaymentProfileInformation[] retVal = this.EndGetCreditCardPaymentProfiles(result);
            object[] resultArray = new object[1];
            resultArray[0] = retVal;
            return resultArray;
        }
        
        /// <summary>
        /// Builds GetCreditCardPaymentProfilesCompletedEventArgs from the posted state; with no
        /// handler attached the fetched profiles are dropped.
        /// </summary>
        private void OnGetCreditCardPaymentProfilesCompleted(object state) {
            if ((this.getCreditCardPaymentProfilesCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCreditCardPaymentProfilesCompletedHandler(this, new GetCreditCardPaymentProfilesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCreditCardPaymentProfilesAsync(int companyID) {
            this.GetCreditCardPaymentProfilesAsync(companyID, null);
        }
        
        /// <summary>
        /// The same lazy caching as the delete operation, kept in this operation's own three
        /// fields, so each operation's delegates are independent.
        /// </summary>
        public void GetCreditCardPaymentProfilesAsync(int companyID, object userState) {
            if ((this.beginGetCreditCardPaymentProfiles == null)) {
                this.beginGetCreditCardPaymentProfiles = new BeginOperationDelegate(this.BeginGetCreditCardPaymentProfilesOperation);
            }
            if ((this.endGetCreditCardPaymentProfiles == null)) {
                this.endGetCreditCardPaymentProfiles = new EndOperationDelegate(this.EndGetCreditCardPaymentProfilesOperation);
            }
            if ((this.getCreditCardPaymentProfilesCompletedCallback == null)) {
                this.getCreditCardPaymentProfilesCompletedCallback = new System.Threading.SendOrPostCallback(this.OnGetCreditCardPaymentProfilesCompleted);
            }
            base.InvokeAsync(this.beginGetCreditCardPaymentProfiles, new object[] {
                        companyID}, this.endGetCreditCardPaymentProfiles, this.getCreditCardPaymentProfilesCompletedCallback, userState);
        }

        /// <summary>
        /// The ssnHash string goes to the service unchanged; this wrapper does no hashing or
        /// formatting of its own.
        /// </summary>
        public bool DeleteClientBySSNHash(string ssnHash) {
            return base.Channel.DeleteClientBySSNHash(ssnHash);
        }

        /// <summary>
        /// Begin half of the pair; pass its IAsyncResult to EndDeleteClientBySSNHash.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteClientBySSNHash(string ssnHash, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteClientBySSNHash(ssnHash, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDeleteClientBySSNHash(System.IAsyncResult result) {
            return base.Channel.EndDeleteClientBySSNHash(result);
        }
        
        /// <summary>
        /// Casts slot 0 back to string; a null in that slot casts to null without throwing and is
        /// forwarded as is.
        /// </summary>
        private System.IAsyncResult BeginDeleteClientBySSNHashOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ssnHash = ((string)(inValues[0]));
            return this.BeginDeleteClientBySSNHash(ssnHash, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool result into slot 0 for InvokeAsync, in the same shape as the other
        /// operations.
        /// </summary>
        private object[] EndDeleteClientBySSNHashOperation(System.IAsyncResult result) {
            bool retVal = this.EndDeleteClientBySSNHash(result);
            object[] resultArray = new object[1];
            resultArray[0] = retVal;
            return resultArray;
        }
        
        /// <summary>
        /// Raises deleteClientBySSNHashCompletedHandler with typed args only when a handler is
        /// attached.
        /// </summary>
        private void OnDeleteClientBySSNHashCompleted(object state) {
            if ((this.deleteClientBySSNHashCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.deleteClientBySSNHashCompletedHandler(this, new DeleteClientBySSNHashCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteClientBySSNHashAsync(string ssnHash) {
            this.DeleteClientBySSNHashAsync(ssnHash, null);
        }
        
        /// <summary>
        /// Creates this operation's begin, end and completion delegates on first use, then starts
        /// the call through InvokeAsync with ssnHash in slot 0.
        /// </summary>
        public void DeleteClientBySSNHashAsync(string ssnHash, object userState) {
            if ((this.beginDeleteClientBySSNHash == null)) {
                this.beginDeleteClientBySSNHash = new BeginOperationDelegate(this.BeginDeleteClientBySSNHashOperation);
            }
            if ((this.endDeleteClientBySSNHash == null)) {
                this.endDeleteClientBySSNHash = new EndOperationDelegate(this.EndDeleteClientBySSNHashOperation);
            }
            if ((this.deleteClientBySSNHashCompletedCallback == null)) {
                this.deleteClientBySSNHashCompletedCallback = new System.Threading.SendOrPostCallback(this.OnDeleteClientBySSNHashCompleted);
            }
            base.InvokeAsync(this.beginDeleteClientBySSNHash, new object[] {
                        ssnHash}, this.endDeleteClientBySSNHash, this.deleteClientBySSNHashCompletedCallback, userState);
        }

        /// <summary>
        /// Sends both strings to the service in one call and returns its bool as is.
        /// </summary>
        public bool ResetPassword(string code, string password) {
            return base.Channel.ResetPassword(code, password);
        }

        /// <summary>
        /// Both strings are sent on the Begin call; EndResetPassword then yields the bool.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetPassword(string code, string password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResetPassword(code, password, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndResetPassword(System.IAsyncResult result) {
            return base.Channel.EndResetPassword(result);
        }
        
        /// <summary>
        /// Reads two slots, with code at index 0 and password at index 1. For
        /// ResetPasswordAsync("abc", "xyz") the array is {"abc", "xyz"}, so swapping the order in
        /// either place would send each value as the other parameter.
        /// </summary>
        private System.IAsyncResult BeginResetPasswordOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string code = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return this.BeginResetPassword(code, password, callback, asyncState);
        }
        
        /// <summary>
        /// Only the bool from the service is returned; the two input strings are not copied into
        /// the result array.
        /// </summary>
        private object[] EndResetPasswordOperation(System.IAsyncResult result) {
            bool retVal = this.EndResetPassword(result);
            object[] resultArray = new object[1];
            resultArray[0] = retVal;
            return resultArray;
        }
        
        /// <summary>
        /// Raises resetPasswordCompletedHandler with typed args built from the posted state, and
        /// only when a handler is attached.
        /// </summary>
        private void OnResetPasswordCompleted(object state) {
            if ((this.resetPasswordCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.resetPasswordCompletedHandler(this, new ResetPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ResetPasswordAsync(string code, string password) {
            this.ResetPasswordAsync(code, password, null);
        }
        
        /// <summary>
        /// The array below must list code before password to match BeginResetPasswordOperation.
        /// </summary>
        public void ResetPasswordAsync(string code, string password, object userState) {
            if ((this.beginResetPassword == null)) {
                this.beginResetPassword = new BeginOperationDelegate(this.BeginResetPasswordOperation);
            }
            if ((this.endResetPassword == null)) {
                this.endResetPassword = new EndOperationDelegate(this.EndResetPasswordOperation);
            }
            if ((this.resetPasswordCompletedCallback == null)) {
                this.resetPasswordCompletedCallback = new System.Threading.SendOrPostCallback(this.OnResetPasswordCompleted);
            }
            base.InvokeAsync(this.beginResetPassword, new object[] {
                        code,
                        password}, this.endResetPassword, this.resetPasswordCompletedCallback, userState);
        }

        /// <summary>
        /// Passes username to the service and returns its bool as is.
        /// </summary>
        public bool RequestPasswordReset(string username) {
            return base.Channel.RequestPasswordReset(username);
        }

        /// <summary>
        /// Begin half of the username request; finish it with EndRequestPasswordReset.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRequestPasswordReset(string username, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRequestPasswordReset(username, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRequestPasswordReset(System.IAsyncResult result) {
            return base.Channel.EndRequestPasswordReset(result);
        }
        
        /// <summary>
        /// Unboxes slot 0 to the username string before starting the channel call.
        /// </summary>
        private System.IAsyncResult BeginRequestPasswordResetOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            return this.BeginRequestPasswordReset(username, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the bool result in a one-element array for InvokeAsync.
        /// </summary>
        private object[] EndRequestPasswordResetOperation(System.IAsyncResult result) {
            bool retVal = this.EndRequestPasswordReset(result);
            object[] resultArray = new object[1];
            resultArray[0] = retVal;
            return resultArray;
        }
        
        /// <summary>
        /// Raises requestPasswordResetCompletedHandler with typed args when one is attached;
        /// otherwise the outcome is dropped.
        /// </summary>
        private void OnRequestPasswordResetCompleted(object state) {
            if ((this.requestPasswordResetCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.requestPasswordResetCompletedHandler(this, new RequestPasswordResetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RequestPasswordResetAsync(string username) {
            this.RequestPasswordResetAsync(username, null);
        }
        
        /// <summary>
        /// Uses the same lazy delegate caching as the operations above, with username packed into
        /// slot 0.
        /// </summary>
        public void RequestPasswordResetAsync(string username, object userState) {
            if ((this.beginRequestPasswordReset == null)) {
                this.beginRequestPasswordReset = new BeginOperationDelegate(this.BeginRequestPasswordResetOperation);
            }
            if ((this.endRequestPasswordReset == null)) {
                this.endRequestPasswordReset = new EndOperationDelegate(this.EndRequestPasswordResetOperation);
            }
            if ((this.requestPasswordResetCompletedCallback == null)) {
                this.requestPasswordResetCompletedCallback = new System.Threading.SendOrPostCallback(this.OnRequestPasswordResetCompleted);
            }
            base.InvokeAsync(this.beginRequestPasswordReset, new object[] {
                        username}, this.endRequestPasswordReset, this.requestPasswordResetCompletedCallback, userState);
        }

        /// <summary>
        /// Sends personID and email together in one call and returns the service's bool as is.
        /// </summary>
        public bool RequestChangeEmail(int personID, string email) {
            return base.Channel.RequestChangeEmail(personID, email);
        }

        /// <summary>
        /// Begin half of the e-mail change request; the caller must keep the returned IAsyncResult
        /// for EndRequestChangeEmail.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRequestChangeEmail(int personID, string email, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRequestChangeEmail(personID, email, callback, asyncState);
        }

        /// <summary>
        /// Returns the bool for the call that BeginRequestChangeEmail started; it must receive that
        /// call's own IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRequestChangeEmail(System.IAsyncResult result) {
            return base.Channel.EndRequestChangeEmail(result);
        }
    }
}
