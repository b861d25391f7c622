/*
 * Routes voucher, user-detail and account-registration calls to the IMainModuleService channel in
 * three styles: direct synchronous calls, Begin/End pairs that pass straight through to the
 * channel, and event-based Async methods. An Async overload that takes a user state lazily builds
 * a begin adapter, an end adapter and a completion callback, then hands them to
 * ClientBase.InvokeAsync with the arguments packed into an object array. The begin adapter unpacks
 * that array in the same order. The end adapter repacks the channel's result into an array. The
 * completion callback turns ClientBase's completion args into event args for a stored handler.
 */
namespace Fenrorix.FenrorixBusinessServices {
    using System;
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>, Fenrorix.FenrorixBusinessServices.IMainModuleService {
        
        /// <summary>
        /// Begin adapter run by InvokeAsync for the purchase: slot 0 of inValues must hold the
        /// VoucherOrderInformation, matching the one-element array built in PurchaseVoucherAsync,
        /// and any other type there fails the cast with InvalidCastException.
        /// </summary>
        private System.IAsyncResult BeginPurchaseVoucherOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Fenrorix.FenrorixBusinessServices.VoucherOrderInformation voucherOrderInformation = ((Fenrorix.FenrorixBusinessServices.VoucherOrderInformation)(inValues[0]));
            return this.Channel.BeginPurchaseVoucher(voucherOrderInformation, callback, asyncState);
        }
        
        /// <summary>
        /// The purchase yields no value, so the adapter returns null instead of a results array,
        /// and the completion reports only error, cancellation and user state.
        /// </summary>
        private object[] EndPurchaseVoucherOperation(System.IAsyncResult result) {
            this.Channel.EndPurchaseVoucher(result);
            return null;
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts after the call ends, with state
        /// holding ClientBase's completion args; when no handler is set, the outcome, including an
        /// error, is not surfaced anywhere.
        /// </summary>
        private void OnPurchaseVoucherCompleted(object state) {
            if ((this.purchaseVoucherCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs suffices because there are no results to carry.
                this.purchaseVoucherCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the purchase with a null user state, so every completion raised from this
        /// overload reports UserState as null.
        /// </summary>
        public void PurchaseVoucherAsync(Fenrorix.FenrorixBusinessServices.VoucherOrderInformation voucherOrderInformation) {
            this.PurchaseVoucherAsync(voucherOrderInformation, null);
        }
        
        public void PurchaseVoucherAsync(Fenrorix.FenrorixBusinessServices.VoucherOrderInformation voucherOrderInformation, object userState) {
            // Each delegate is created only on the first call and kept in a field, so later calls
            // reuse the same instances instead of allocating new ones.
            if ((this.beginPurchaseVoucher == null)) {
                this.beginPurchaseVoucher = new BeginOperationDelegate(this.BeginPurchaseVoucherOperation);
            }
            if ((this.endPurchaseVoucher == null)) {
                this.endPurchaseVoucher = new EndOperationDelegate(this.EndPurchaseVoucherOperation);
            }
            if ((this.purchaseVoucherCompletedCallback == null)) {
                this.purchaseVoucherCompletedCallback = new System.Threading.SendOrPostCallback(this.OnPurchaseVoucherCompleted);
            }
            // InvokeAsync runs the begin adapter, runs the end adapter when the channel completes,
            // and posts the completion callback with userState through the synchronization context
            // current at this call, so the handler can run on the caller's thread, for example a
            // UI thread.
            base.InvokeAsync(this.beginPurchaseVoucher, new object[] {
                        voucherOrderInformation}, this.endPurchaseVoucher, this.purchaseVoucherCompletedCallback, userState);
        }
        
        /// <summary>
        /// Blocks until the service replies and returns the string it sends back for the given
        /// voucher code and company id.
        /// </summary>
        public string AddVoucherByCode(string voucherCode, int companyID) {
            return base.Channel.AddVoucherByCode(voucherCode, companyID);
        }
        
        /// <summary>
        /// The Advanced editor-browsable state hides this Begin/End pair from default IntelliSense
        /// lists; a caller using it must pass the IAsyncResult from this Begin call to
        /// EndAddVoucherByCode.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddVoucherByCode(string voucherCode, int companyID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddVoucherByCode(voucherCode, companyID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndAddVoucherByCode(System.IAsyncResult result) {
            return base.Channel.EndAddVoucherByCode(result);
        }
        
        /// <summary>
        /// Reads the arguments back in the order AddVoucherByCodeAsync packed them, voucherCode at
        /// 0 and companyID at 1; companyID is unboxed, so a null in slot 1 throws
        /// NullReferenceException and a boxed long throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult BeginAddVoucherByCodeOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string voucherCode = ((string)(inValues[0]));
            int companyID = ((int)(inValues[1]));
            return this.Channel.BeginAddVoucherByCode(voucherCode, companyID, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned string in a one-element array, which becomes Results in the
        /// completion args that OnAddVoucherByCodeCompleted forwards.
        /// </summary>
        private object[] EndAddVoucherByCodeOperation(System.IAsyncResult result) {
            string retVal = this.Channel.EndAddVoucherByCode(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddVoucherByCodeCompleted(object state) {
            if ((this.addVoucherByCodeCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                // The typed args are given the raw Results array, so the returned string is handed
                // to the handler through them.
                this.addVoucherByCodeCompletedHandler(this, new AddVoucherByCodeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddVoucherByCodeAsync(string voucherCode, int companyID) {
            this.AddVoucherByCodeAsync(voucherCode, companyID, null);
        }
        
        /// <summary>
        /// The array below must stay in step with BeginAddVoucherByCodeOperation; swapping its two
        /// entries would make the cast of slot 0 to string fail, since companyID is boxed as an
        /// int.
        /// </summary>
        public void AddVoucherByCodeAsync(string voucherCode, int companyID, object userState) {
            if ((this.beginAddVoucherByCode == null)) {
                this.beginAddVoucherByCode = new BeginOperationDelegate(this.BeginAddVoucherByCodeOperation);
            }
            if ((this.endAddVoucherByCode == null)) {
                this.endAddVoucherByCode = new EndOperationDelegate(this.EndAddVoucherByCodeOperation);
            }
            if ((this.addVoucherByCodeCompletedCallback == null)) {
                this.addVoucherByCodeCompletedCallback = new System.Threading.SendOrPostCallback(this.OnAddVoucherByCodeCompleted);
            }
            base.InvokeAsync(this.beginAddVoucherByCode, new object[] {
                        voucherCode,
                        companyID}, this.endAddVoucherByCode, this.addVoucherByCodeCompletedCallback, userState);
        }
        
        /// <summary>
        /// Synchronous redeem: sends the usage information and returns the service's string reply.
        /// </summary>
        public string RedeemVoucher(Fenrorix.FenrorixBusinessServices.VoucherUsageInformation voucherUsageInformation) {
            return base.Channel.RedeemVoucher(voucherUsageInformation);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRedeemVoucher(Fenrorix.FenrorixBusinessServices.VoucherUsageInformation voucherUsageInformation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRedeemVoucher(voucherUsageInformation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndRedeemVoucher(System.IAsyncResult result) {
            return base.Channel.EndRedeemVoucher(result);
        }
        
        /// <summary>
        /// Slot 0 holds the VoucherUsageInformation packed by RedeemVoucherAsync.
        /// </summary>
        private System.IAsyncResult BeginRedeemVoucherOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Fenrorix.FenrorixBusinessServices.VoucherUsageInformation voucherUsageInformation = ((Fenrorix.FenrorixBusinessServices.VoucherUsageInformation)(inValues[0]));
            return this.Channel.BeginRedeemVoucher(voucherUsageInformation, callback, asyncState);
        }
        
        private object[] EndRedeemVoucherOperation(System.IAsyncResult result) {
            string retVal = this.Channel.EndRedeemVoucher(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Same pattern as the other completion callbacks: state is cast to ClientBase's completion
        /// args, and their Results, Error, Cancelled and UserState are passed into
        /// RedeemVoucherCompletedEventArgs.
        /// </summary>
        private void OnRedeemVoucherCompleted(object state) {
            if ((this.redeemVoucherCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.redeemVoucherCompletedHandler(this, new RedeemVoucherCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RedeemVoucherAsync(Fenrorix.FenrorixBusinessServices.VoucherUsageInformation voucherUsageInformation) {
            this.RedeemVoucherAsync(voucherUsageInformation, null);
        }
        
        /// <summary>
        /// Example: RedeemVoucherAsync(info, token) packs info as new object[] { info }; when the
        /// channel finishes, EndRedeemVoucherOperation returns new object[] { reply }, and the
        /// handler gets those results with UserState equal to token.
        /// </summary>
        public void RedeemVoucherAsync(Fenrorix.FenrorixBusinessServices.VoucherUsageInformation voucherUsageInformation, object userState) {
            if ((this.beginRedeemVoucher == null)) {
                this.beginRedeemVoucher = new BeginOperationDelegate(this.BeginRedeemVoucherOperation);
            }
            if ((this.endRedeemVoucher == null)) {
                this.endRedeemVoucher = new EndOperationDelegate(this.EndRedeemVoucherOperation);
            }
            if ((this.redeemVoucherCompletedCallback == null)) {
                this.redeemVoucherCompletedCallback = new System.Threading.SendOrPostCallback(this.OnRedeemVoucherCompleted);
            }
            base.InvokeAsync(this.beginRedeemVoucher, new object[] {
                        voucherUsageInformation}, this.endRedeemVoucher, this.redeemVoucherCompletedCallback, userState);
        }
        
        /// <summary>
        /// Takes no arguments and returns the voucher type array exactly as the channel gives it.
        /// </summary>
        public Fenrorix.FenrorixBusinessServices.VoucherTypeDetails[] GetVoucherTypes() {
            return base.Channel.GetVoucherTypes();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetVoucherTypes(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVoucherTypes(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Fenrorix.FenrorixBusinessServices.VoucherTypeDetails[] EndGetVoucherTypes(System.IAsyncResult result) {
            return base.Channel.EndGetVoucherTypes(result);
        }
        
        /// <summary>
        /// inValues is ignored here because GetVoucherTypesAsync passes null for it, and the
        /// operation needs no input.
        /// </summary>
        private System.IAsyncResult BeginGetVoucherTypesOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetVoucherTypes(callback, asyncState);
        }
        
        /// <summary>
        /// The whole array is stored as the single element of the results array, so Results has
        /// length 1 even when the service returns an empty or null array.
        /// </summary>
        private object[] EndGetVoucherTypesOperation(System.IAsyncResult result) {
            Fenrorix.FenrorixBusinessServices.VoucherTypeDetails[] retVal = this.Channel.EndGetVoucherTypes(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetVoucherTypesCompleted(object state) {
            if ((this.getVoucherTypesCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.getVoucherTypesCompletedHandler(this, new GetVoucherTypesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetVoucherTypesAsync() {
            this.GetVoucherTypesAsync(null);
        }
        
        public void GetVoucherTypesAsync(object userState) {
            if ((this.beginGetVoucherTypes == null)) {
                this.beginGetVoucherTypes = new BeginOperationDelegate(this.BeginGetVoucherTypesOperation);
            }
            if ((this.endGetVoucherTypes == null)) {
                this.endGetVoucherTypes = new EndOperationDelegate(this.EndGetVoucherTypesOperation);
            }
            if ((this.getVoucherTypesCompletedCallback == null)) {
                this.getVoucherTypesCompletedCallback = new System.Threading.SendOrPostCallback(this.OnGetVoucherTypesCompleted);
            }
            // Null is passed as the argument array because the begin adapter reads nothing from
            // it.
            base.InvokeAsync(this.beginGetVoucherTypes, null, this.endGetVoucherTypes, this.getVoucherTypesCompletedCallback, userState);
        }
        
        /// <summary>
        /// No arguments are sent; the channel's user detail object is returned as is.
        /// </summary>
        public Fenrorix.FenrorixBusinessServices.UserDetailInformation GetUserDetails() {
            return base.Channel.GetUserDetails();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserDetails(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Fenrorix.FenrorixBusinessServices.UserDetailInformation EndGetUserDetails(System.IAsyncResult result) {
            return base.Channel.EndGetUserDetails(result);
        }
        
        /// <summary>
        /// Like the voucher-types adapter, this ignores inValues, which GetUserDetailsAsync sets to
        /// null.
        /// </summary>
        private System.IAsyncResult BeginGetUserDetailsOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.Channel.BeginGetUserDetails(callback, asyncState);
        }
        
        private object[] EndGetUserDetailsOperation(System.IAsyncResult result) {
            Fenrorix.FenrorixBusinessServices.UserDetailInformation retVal = this.Channel.EndGetUserDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserDetailsCompleted(object state) {
            if ((this.getUserDetailsCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.getUserDetailsCompletedHandler(this, new GetUserDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the request with a null user state.
        /// </summary>
        public void GetUserDetailsAsync() {
            this.GetUserDetailsAsync(null);
        }
        
        /// <summary>
        /// Follows the same lazy-caching and InvokeAsync sequence as the other Async methods; the
        /// three delegates live in fields used only by this operation, so they never replace
        /// another operation's adapters.
        /// </summary>
        public void GetUserDetailsAsync(object userState) {
            if ((this.beginGetUserDetails == null)) {
                this.beginGetUserDetails = new BeginOperationDelegate(this.BeginGetUserDetailsOperation);
            }
            if ((this.endGetUserDetails == null)) {
                this.endGetUserDetails = new EndOperationDelegate(this.EndGetUserDetailsOperation);
            }
            if ((this.getUserDetailsCompletedCallback == null)) {
                this.getUserDetailsCompletedCallback = new System.Threading.SendOrPostCallback(this.OnGetUserDetailsCompleted);
            }
            base.InvokeAsync(this.beginGetUserDetails, null, this.endGetUserDetails, this.getUserDetailsCompletedCallback, userState);
        }
        
        /// <summary>
        /// Synchronous and void: success shows only as a return without an exception from the
        /// channel.
        /// </summary>
        public void RegisterNewEREAccount(Fenrorix.FenrorixBusinessServices.EREAccountInformation ereAccountInformation) {
            base.Channel.RegisterNewEREAccount(ereAccountInformation);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegisterNewEREAccount(Fenrorix.FenrorixBusinessServices.EREAccountInformation ereAccountInformation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterNewEREAccount(ereAccountInformation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRegisterNewEREAccount(System.IAsyncResult result) {
            base.Channel.EndRegisterNewEREAccount(result);
        }
        
        /// <summary>
        /// Slot 0 must hold the EREAccountInformation.
        /// </summary>
        private System.IAsyncResult BeginRegisterNewEREAccountOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Fenrorix.FenrorixBusinessServices.EREAccountInformation ereAccountInformation = ((Fenrorix.FenrorixBusinessServices.EREAccountInformation)(inValues[0]));
            return this.Channel.BeginRegisterNewEREAccount(ereAccountInformation, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null for the same reason as the purchase adapter, since the operation has no
        /// return value.
        /// </summary>
        private object[] EndRegisterNewEREAccountOperation(System.IAsyncResult result) {
            this.Channel.EndRegisterNewEREAccount(result);
            return null;
        }
        
        /// <summary>
        /// Raises the handler stored in registerNewEREAccountCompletedHandler; if it is null the outcome
        /// of the registration, including any error, is dropped.
        /// </summary>
        private void OnRegisterNewEREAccountCompleted(object state) {
            if ((this.registerNewEREAccountCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.registerNewEREAccountCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the overload that takes a user state, passing null for it.
        /// </summary>
        public void RegisterNewEREAccountAsync(Fenrorix.FenrorixBusinessServices.EREAccountInformation ereAccountInformation) {
            this.RegisterNewEREAccountAsync(ereAccountInformation, null);
        }
    }
}
