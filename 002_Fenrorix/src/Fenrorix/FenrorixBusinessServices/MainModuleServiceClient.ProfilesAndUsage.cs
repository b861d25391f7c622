/*
 * Wraps several remote operations of the main module service behind a WCF client, each exposed in
 * up to three ways: a blocking call forwarded to the channel, a Begin/End pair using the channel's
 * asynchronous pattern, and an event-based Async method. The event-based path runs through
 * ClientBase.InvokeAsync. A cached begin delegate unpacks the argument array and starts the
 * channel call, and a cached end delegate finishes it and packs the return value into a
 * one-element array. A cached SendOrPostCallback then turns the completion state into typed event
 * args for that operation's handler. Delegates are stored in instance fields on first use and
 * reused afterwards.
 */
namespace Fenrorix.FenrorixBusinessServices {
    using System.ServiceModel;
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>, Fenrorix.FenrorixBusinessServices.IMainModuleService {
        
        /// <summary>
        /// Follows the same event-based pattern as the other Async methods but takes two arguments;
        /// its begin delegate is StartParseIndexSummary and its end delegate is
        /// CollectParseIndexSummaryResults.
        /// </summary>
        public void ParseIndexSummaryAsync(string clientVersion, string xml, object userState) {
            // Each delegate is built only while its field is still null, so repeat calls reuse the
            // same instances instead of allocating new ones.
            if ((this.beginParseIndexSummary == null)) {
                this.beginParseIndexSummary = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.BeginOperationDelegate(this.StartParseIndexSummary);
            }
            if ((this.endParseIndexSummary == null)) {
                this.endParseIndexSummary = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.EndOperationDelegate(this.CollectParseIndexSummaryResults);
            }
            if ((this.parseIndexSummaryCompletedCallback == null)) {
                this.parseIndexSummaryCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseParseIndexSummaryCompleted);
            }
            // The array holds clientVersion at index 0 and xml at index 1, and this layout is what
            // StartParseIndexSummary receives, so reordering it changes what that delegate sees at
            // each index.
            InvokeAsync(this.beginParseIndexSummary, new object[] {
                        clientVersion,
                        xml}, this.endParseIndexSummary, this.parseIndexSummaryCompletedCallback, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread until the service replies; reading base.Channel creates the
        /// inner channel on first use.
        /// </summary>
        public string ServiceCheck(string clientVersion) {
            return base.Channel.ServiceCheck(clientVersion);
        }
        
        /// <summary>
        /// The attribute hides this from default IntelliSense listings; the IAsyncResult it returns
        /// must be passed to EndServiceCheck on this same client to obtain the reply string.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginServiceCheck(string clientVersion, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginServiceCheck(clientVersion, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call started by BeginServiceCheck; a fault or communication error from the
        /// service is thrown here rather than from the Begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndServiceCheck(System.IAsyncResult result) {
            return base.Channel.EndServiceCheck(result);
        }
        
        /// <summary>
        /// Adapter with the BeginOperationDelegate signature: InvokeAsync passes it the argument
        /// array built in ServiceCheckAsync, and this method unpacks that array.
        /// </summary>
        private System.IAsyncResult BeginServiceCheckOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the only argument; the cast throws if anything other than a string or
            // null was placed there.
            string clientVersion = ((string)(inValues[0]));
            return this.BeginServiceCheck(clientVersion, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single string return in a one-element array, which InvokeAsync exposes as
        /// Results on the completion args.
        /// </summary>
        private object[] EndServiceCheckOperation(System.IAsyncResult result) {
            string retVal = this.EndServiceCheck(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Invoked through the SendOrPostCallback that InvokeAsync posts to, so it runs on the
        /// synchronization context captured when the call began, such as a UI thread.
        /// </summary>
        private void OnServiceCheckCompleted(object state) {
            // With no handler subscribed, the completion is dropped silently, including any error
            // it carried.
            if ((this.serviceCheckCompletedHandler != null)) {
                // The state is the InvokeAsyncCompletedEventArgs built by ClientBase; its Results
                // is the array from EndServiceCheckOperation, or null when the call failed and
                // Error is set.
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.serviceCheckCompletedHandler(this, new ServiceCheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes null as userState, so handlers cannot tell concurrent
        /// calls apart by their state.
        /// </summary>
        public void ServiceCheckAsync(string clientVersion) {
            this.ServiceCheckAsync(clientVersion, null);
        }
        
        /// <summary>
        /// Returns immediately; the outcome arrives only through the completed handler, which
        /// receives userState back as e.UserState.
        /// </summary>
        public void ServiceCheckAsync(string clientVersion, object userState) {
            if ((this.beginServiceCheck == null)) {
                this.beginServiceCheck = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.BeginOperationDelegate(this.BeginServiceCheckOperation);
            }
            if ((this.endServiceCheck == null)) {
                this.endServiceCheck = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.EndOperationDelegate(this.EndServiceCheckOperation);
            }
            if ((this.serviceCheckCompletedCallback == null)) {
                this.serviceCheckCompletedCallback = new System.Threading.SendOrPostCallback(this.OnServiceCheckCompleted);
            }
            // Hands the three cached delegates to ClientBase.InvokeAsync, which starts the call,
            // runs the end delegate on completion, and then posts the callback.
            InvokeAsync(this.beginServiceCheck, new object[] {
                        clientVersion}, this.endServiceCheck, this.serviceCheckCompletedCallback, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the service's int result for the given companyID.
        /// </summary>
        public int GetRemainingUsageCount(int companyID) {
            return base.Channel.GetRemainingUsageCount(companyID);
        }
        
        /// <summary>
        /// Starts the same call without blocking; pass the returned IAsyncResult to
        /// EndGetRemainingUsageCount.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRemainingUsageCount(int companyID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRemainingUsageCount(companyID, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the int result; errors from the call are raised here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndGetRemainingUsageCount(System.IAsyncResult result) {
            return base.Channel.EndGetRemainingUsageCount(result);
        }
        
        private System.IAsyncResult BeginGetRemainingUsageCountOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The boxed value must be exactly an int for this unboxing cast to work; a long at
            // index 0 throws InvalidCastException, and null throws NullReferenceException.
            int companyID = ((int)(inValues[0]));
            return this.BeginGetRemainingUsageCount(companyID, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the count into a one-element array for InvokeAsync.
        /// </summary>
        private object[] EndGetRemainingUsageCountOperation(System.IAsyncResult result) {
            int retVal = this.EndGetRemainingUsageCount(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Uses the same dispatch as OnServiceCheckCompleted, building
        /// GetRemainingUsageCountCompletedEventArgs from the posted state.
        /// </summary>
        private void OnGetRemainingUsageCountCompleted(object state) {
            if ((this.getRemainingUsageCountCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.getRemainingUsageCountCompletedHandler(this, new GetRemainingUsageCountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null userState to the full overload.
        /// </summary>
        public void GetRemainingUsageCountAsync(int companyID) {
            this.GetRemainingUsageCountAsync(companyID, null);
        }
        
        /// <summary>
        /// Lazily creates and caches the begin, end and completion delegates, then starts the call;
        /// for example, companyID 42 is boxed and travels as inValues[0] to
        /// BeginGetRemainingUsageCountOperation, which unboxes it back to 42.
        /// </summary>
        public void GetRemainingUsageCountAsync(int companyID, object userState) {
            if ((this.beginGetRemainingUsageCount == null)) {
                this.beginGetRemainingUsageCount = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.BeginOperationDelegate(this.BeginGetRemainingUsageCountOperation);
            }
            if ((this.endGetRemainingUsageCount == null)) {
                this.endGetRemainingUsageCount = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.EndOperationDelegate(this.EndGetRemainingUsageCountOperation);
            }
            if ((this.getRemainingUsageCountCompletedCallback == null)) {
                this.getRemainingUsageCountCompletedCallback = new System.Threading.SendOrPostCallback(this.OnGetRemainingUsageCountCompleted);
            }
            InvokeAsync(this.beginGetRemainingUsageCount, new object[] {
                        companyID}, this.endGetRemainingUsageCount, this.getRemainingUsageCountCompletedCallback, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the service's bool answer for the given username.
        /// </summary>
        public bool IsAvailableUsername(string username) {
            return base.Channel.IsAvailableUsername(username);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsAvailableUsername(string username, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsAvailableUsername(username, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsAvailableUsername(System.IAsyncResult result) {
            return base.Channel.EndIsAvailableUsername(result);
        }
        
        /// <summary>
        /// Unpacks the username from index 0 of the array built by IsAvailableUsernameAsync.
        /// </summary>
        private System.IAsyncResult BeginIsAvailableUsernameOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            return this.BeginIsAvailableUsername(username, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool into a one-element result array.
        /// </summary>
        private object[] EndIsAvailableUsernameOperation(System.IAsyncResult result) {
            bool retVal = this.EndIsAvailableUsername(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted through the captured synchronization context; does nothing when no handler is
        /// attached.
        /// </summary>
        private void OnIsAvailableUsernameCompleted(object state) {
            if ((this.isAvailableUsernameCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.isAvailableUsernameCompletedHandler(this, new IsAvailableUsernameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that sends null as userState.
        /// </summary>
        public void IsAvailableUsernameAsync(string username) {
            this.IsAvailableUsernameAsync(username, null);
        }
        
        /// <summary>
        /// Uses the same three-step lazy setup; each operation keeps its own delegate fields, so
        /// different operations never share delegates.
        /// </summary>
        public void IsAvailableUsernameAsync(string username, object userState) {
            if ((this.beginIsAvailableUsername == null)) {
                this.beginIsAvailableUsername = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.BeginOperationDelegate(this.BeginIsAvailableUsernameOperation);
            }
            if ((this.endIsAvailableUsername == null)) {
                this.endIsAvailableUsername = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.EndOperationDelegate(this.EndIsAvailableUsernameOperation);
            }
            if ((this.isAvailableUsernameCompletedCallback == null)) {
                this.isAvailableUsernameCompletedCallback = new System.Threading.SendOrPostCallback(this.OnIsAvailableUsernameCompleted);
            }
            // Starts the call through InvokeAsync with the username as the only argument.
            InvokeAsync(this.beginIsAvailableUsername, new object[] {
                        username}, this.endIsAvailableUsername, this.isAvailableUsernameCompletedCallback, userState);
        }
        
        /// <summary>
        /// Sends the PaymentRegistrationInformation object to the service and blocks until the
        /// string result returns.
        /// </summary>
        public string CreateCustomerProfile(Fenrorix.FenrorixBusinessServices.PaymentRegistrationInformation customerProfile) {
            return base.Channel.CreateCustomerProfile(customerProfile);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateCustomerProfile(Fenrorix.FenrorixBusinessServices.PaymentRegistrationInformation customerProfile, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateCustomerProfile(customerProfile, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndCreateCustomerProfile(System.IAsyncResult result) {
            return base.Channel.EndCreateCustomerProfile(result);
        }
        
        /// <summary>
        /// Casts index 0 back to PaymentRegistrationInformation; a value of another type throws
        /// here.
        /// </summary>
        private System.IAsyncResult BeginCreateCustomerProfileOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Fenrorix.FenrorixBusinessServices.PaymentRegistrationInformation customerProfile = ((Fenrorix.FenrorixBusinessServices.PaymentRegistrationInformation)(inValues[0]));
            return this.BeginCreateCustomerProfile(customerProfile, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned string in a one-element result array.
        /// </summary>
        private object[] EndCreateCustomerProfileOperation(System.IAsyncResult result) {
            string retVal = this.EndCreateCustomerProfile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds CreateCustomerProfileCompletedEventArgs from the posted state, carrying over
        /// Error, Cancelled and UserState from ClientBase.
        /// </summary>
        private void OnCreateCustomerProfileCompleted(object state) {
            if ((this.createCustomerProfileCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.createCustomerProfileCompletedHandler(this, new CreateCustomerProfileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the full overload with null userState.
        /// </summary>
        public void CreateCustomerProfileAsync(Fenrorix.FenrorixBusinessServices.PaymentRegistrationInformation customerProfile) {
            this.CreateCustomerProfileAsync(customerProfile, null);
        }
        
        /// <summary>
        /// Caches its delegates on the first call, like the other Async methods, then hands the
        /// profile object to InvokeAsync.
        /// </summary>
        public void CreateCustomerProfileAsync(Fenrorix.FenrorixBusinessServices.PaymentRegistrationInformation customerProfile, object userState) {
            if ((this.beginCreateCustomerProfile == null)) {
                this.beginCreateCustomerProfile = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.BeginOperationDelegate(this.BeginCreateCustomerProfileOperation);
            }
            if ((this.endCreateCustomerProfile == null)) {
                this.endCreateCustomerProfile = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.EndOperationDelegate(this.EndCreateCustomerProfileOperation);
            }
            if ((this.createCustomerProfileCompletedCallback == null)) {
                this.createCustomerProfileCompletedCallback = new System.Threading.SendOrPostCallback(this.OnCreateCustomerProfileCompleted);
            }
            InvokeAsync(this.beginCreateCustomerProfile, new object[] {
                        customerProfile}, this.endCreateCustomerProfile, this.createCustomerProfileCompletedCallback, userState);
        }
        
        /// <summary>
        /// Blocking call that sends the credit card payment profile and returns the service's int
        /// result.
        /// </summary>
        public int AddCreditCardPaymentProfile(Fenrorix.FenrorixBusinessServices.CreditCardPaymentProfileInformation paymentProfile) {
            return base.Channel.AddCreditCardPaymentProfile(paymentProfile);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddCreditCardPaymentProfile(Fenrorix.FenrorixBusinessServices.CreditCardPaymentProfileInformation paymentProfile, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddCreditCardPaymentProfile(paymentProfile, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndAddCreditCardPaymentProfile(System.IAsyncResult result) {
            return base.Channel.EndAddCreditCardPaymentProfile(result);
        }
        
        /// <summary>
        /// Adapter for InvokeAsync that casts index 0 to CreditCardPaymentProfileInformation before
        /// starting the channel call.
        /// </summary>
        private System.IAsyncResult BeginAddCreditCardPaymentProfileOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Fenrorix.FenrorixBusinessServices.CreditCardPaymentProfileInformation paymentProfile = ((Fenrorix.FenrorixBusinessServices.CreditCardPaymentProfileInformation)(inValues[0]));
            return this.BeginAddCreditCardPaymentProfile(paymentProfile, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the int result into a one-element array.
        /// </summary>
        private object[] EndAddCreditCardPaymentProfileOperation(System.IAsyncResult result) {
            int retVal = this.EndAddCreditCardPaymentProfile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises the typed completion event on the captured context when a handler is attached.
        /// </summary>
        private void OnAddCreditCardPaymentProfileCompleted(object state) {
            if ((this.addCreditCardPaymentProfileCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.addCreditCardPaymentProfileCompletedHandler(this, new AddCreditCardPaymentProfileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that passes null userState.
        /// </summary>
        public void AddCreditCardPaymentProfileAsync(Fenrorix.FenrorixBusinessServices.CreditCardPaymentProfileInformation paymentProfile) {
            this.AddCreditCardPaymentProfileAsync(paymentProfile, null);
        }
        
        /// <summary>
        /// Lazy delegate setup with the same shape as the other operations.
        /// </summary>
        public void AddCreditCardPaymentProfileAsync(Fenrorix.FenrorixBusinessServices.CreditCardPaymentProfileInformation paymentProfile, object userState) {
            if ((this.beginAddCreditCardPaymentProfile == null)) {
                this.beginAddCreditCardPaymentProfile = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.BeginOperationDelegate(this.BeginAddCreditCardPaymentProfileOperation);
            }
            if ((this.endAddCreditCardPaymentProfile == null)) {
                this.endAddCreditCardPaymentProfile = new System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.EndOperationDelegate(this.EndAddCreditCardPaymentProfileOperation);
            }
            if ((this.addCreditCardPaymentProfileCompletedCallback == null)) {
                this.addCreditCardPaymentProfileCompletedCallback = new System.Threading.SendOrPostCallback(this.OnAddCreditCardPaymentProfileCompleted);
            }
            // Starts the call; its result or error reaches the caller only through
            // addCreditCardPaymentProfileCompletedHandler.
            InvokeAsync(this.beginAddCreditCardPaymentProfile, new object[] {
                        paymentProfile}, this.endAddCreditCardPaymentProfile, this.addCreditCardPaymentProfileCompletedCallback, userState);
        }
    }
}
