/*
 * Forwards the email-change, company-attribute and usage-history operations of IMainModuleService
 * over the WCF channel inherited from ClientBase, in three styles: blocking calls, Begin/End pairs
 * that pass straight to base.Channel, and event-based ...Async methods. Each ...Async method
 * creates three delegates on first use and caches them in fields: a Begin...Invoke that unpacks an
 * object[] of arguments by position, an End...Invoke that wraps the reply in an object[] (or
 * returns null when there is no reply), and an On...Completed callback. ClientBase.InvokeAsync
 * calls the begin delegate, later the end delegate, and then posts the completed callback with an
 * InvokeAsyncCompletedEventArgs. The order of arguments packed in each ...Async method must match
 * the indexes its Begin...Invoke method reads back.
 */
namespace Fenrorix.FenrorixBusinessServices {
    using System.ComponentModel;
    using System;
    using System.ServiceModel;
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        
        /// <summary>
        /// Unpacks the array built in RequestChangeEmailAsync: index 0 is unboxed to the int person
        /// ID and index 1 is cast to the email string. If the packing order changed, unboxing the
        /// string as an int would throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult BeginRequestChangeEmailInvoke(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int personID = ((int)(inValues[0]));
            string email = ((string)(inValues[1]));
            return this.BeginRequestChangeEmail(personID, email, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the bool reply into a one-element array. InvokeAsync carries it as Results, and
        /// OnRequestChangeEmailCompleted passes it into RequestChangeEmailCompletedEventArgs.
        /// </summary>
        private object[] EndRequestChangeEmailInvoke(System.IAsyncResult result) {
            bool retVal = this.EndRequestChangeEmail(result);
            object[] results = new object[1];
            results[0] = retVal;
            return results;
        }
        
        /// <summary>
        /// InvokeAsync posts this callback once the call finishes, and state is the
        /// InvokeAsyncCompletedEventArgs it built. If no handler is attached, the result, including
        /// any error, is dropped without notice.
        /// </summary>
        private void OnRequestChangeEmailCompleted(object state) {
            if ((this.requestChangeEmailCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.requestChangeEmailCompletedHandler(this, new RequestChangeEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state, so completions started through this overload can't be told
        /// apart by their UserState.
        /// </summary>
        public void RequestChangeEmailAsync(int personID, string email) {
            this.RequestChangeEmailAsync(personID, email, null);
        }
        
        public void RequestChangeEmailAsync(int personID, string email, object userState) {
            // The three delegates are built only when their fields are still null. Later calls
            // reuse the same instances, so each of these fields belongs to this operation alone.
            if ((this.beginRequestChangeEmail == null)) {
                this.beginRequestChangeEmail = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.BeginRequestChangeEmailInvoke);
            }
            if ((this.endRequestChangeEmail == null)) {
                this.endRequestChangeEmail = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.EndRequestChangeEmailInvoke);
            }
            if ((this.requestChangeEmailCompletedCallback == null)) {
                this.requestChangeEmailCompletedCallback = new System.Threading.SendOrPostCallback(this.OnRequestChangeEmailCompleted);
            }
            // The array holds personID first and then email, which is the order
            // BeginRequestChangeEmailInvoke expects; userState goes back to the caller in the
            // completed event.
            base.InvokeAsync(this.beginRequestChangeEmail, new object[] {
                        personID,
                        email}, this.endRequestChangeEmail, this.requestChangeEmailCompletedCallback, userState);
        }

        /// <summary>
        /// Blocks until the channel returns the service's bool result for the given confirmation
        /// code.
        /// </summary>
        public bool ConfirmEmailChange(string code) {
            return base.Channel.ConfirmEmailChange(code);
        }
        
        /// <summary>
        /// Hands off straight to the channel's asynchronous pattern. The EditorBrowsable Advanced
        /// setting keeps this method out of the common IntelliSense list, which leaves the
        /// event-based ConfirmEmailChangeAsync more visible.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginConfirmEmailChange(string code, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginConfirmEmailChange(code, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndConfirmEmailChange(System.IAsyncResult result) {
            return base.Channel.EndConfirmEmailChange(result);
        }
        
        /// <summary>
        /// Takes a single argument: index 0 holds the code string that ConfirmEmailChangeAsync
        /// places there.
        /// </summary>
        private System.IAsyncResult BeginConfirmEmailChangeInvoke(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string code = ((string)(inValues[0]));
            return this.BeginConfirmEmailChange(code, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the channel call and wraps its bool reply in a one-element array, which
        /// ConfirmEmailChangeCompletedEventArgs later receives as Results.
        /// </summary>
        private object[] EndConfirmEmailChangeInvoke(System.IAsyncResult result) {
            bool retVal = this.EndConfirmEmailChange(result);
            object[] results = new object[1];
            results[0] = retVal;
            return results;
        }
        
        /// <summary>
        /// Turns the posted state into ConfirmEmailChangeCompletedEventArgs, with the reply, error,
        /// cancellation flag and user state. Nothing is raised when no handler is attached.
        /// </summary>
        private void OnConfirmEmailChangeCompleted(object state) {
            if ((this.confirmEmailChangeCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.confirmEmailChangeCompletedHandler(this, new ConfirmEmailChangeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the confirmation with a null user state.
        /// </summary>
        public void ConfirmEmailChangeAsync(string code) {
            this.ConfirmEmailChangeAsync(code, null);
        }
        
        public void ConfirmEmailChangeAsync(string code, object userState) {
            // The cached delegates here are separate from the ones RequestChangeEmailAsync uses,
            // so the two email operations keep their own Begin, End and completion paths.
            if ((this.beginConfirmEmailChange == null)) {
                this.beginConfirmEmailChange = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.BeginConfirmEmailChangeInvoke);
            }
            if ((this.endConfirmEmailChange == null)) {
                this.endConfirmEmailChange = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.EndConfirmEmailChangeInvoke);
            }
            if ((this.confirmEmailChangeCompletedCallback == null)) {
                this.confirmEmailChangeCompletedCallback = new System.Threading.SendOrPostCallback(this.OnConfirmEmailChangeCompleted);
            }
            // code is the only element in the argument array, which matches the single index read
            // in BeginConfirmEmailChangeInvoke.
            base.InvokeAsync(this.beginConfirmEmailChange, new object[] {
                        code}, this.endConfirmEmailChange, this.confirmEmailChangeCompletedCallback, userState);
        }
        
        /// <summary>
        /// Deletes an attribute associated with a given company.
        /// </summary>
        /// <param name="companyID">company ID to delete for</param>
        /// <param name="key">name of attribute to delete</param>
        public void DeleteCompanyAttribute(int companyID, string key) {
            // The operation returns nothing, so a fault from the channel is the only outcome the
            // caller can see.
            base.Channel.DeleteCompanyAttribute(companyID, key);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteCompanyAttribute(int companyID, string key, System.AsyncCallback callback, object asyncState) {
            // Hands the company ID, key, callback and state unchanged to the channel's Begin
            // method; the caller has to finish with EndDeleteCompanyAttribute.
            return base.Channel.BeginDeleteCompanyAttribute(companyID, key, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteCompanyAttribute(System.IAsyncResult result) {
            base.Channel.EndDeleteCompanyAttribute(result);
        }
        
        /// <summary>
        /// Reads companyID from index 0 and key from index 1, in the order
        /// DeleteCompanyAttributeAsync packs them.
        /// </summary>
        private System.IAsyncResult BeginDeleteCompanyAttributeInvoke(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int companyID = ((int)(inValues[0]));
            string key = ((string)(inValues[1]));
            return this.BeginDeleteCompanyAttribute(companyID, key, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null instead of an array because the operation has no reply. For that reason
        /// OnDeleteCompanyAttributeCompleted never reads Results.
        /// </summary>
        private object[] EndDeleteCompanyAttributeInvoke(System.IAsyncResult result) {
            this.EndDeleteCompanyAttribute(result);
            return null;
        }
        
        /// <summary>
        /// Raises the event through deleteCompanyAttributeCompletedHandler. Only Error, Cancelled and
        /// UserState reach the caller, because there is no reply value.
        /// </summary>
        private void OnDeleteCompanyAttributeCompleted(object state) {
            if ((this.deleteCompanyAttributeCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.deleteCompanyAttributeCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Deletes an attribute associated with a given company.
        /// </summary>
        /// <param name="companyID">company ID to delete for</param>
        /// <param name="key">name of attribute to delete</param>
        public void DeleteCompanyAttributeAsync(int companyID, string key) {
            // Passes a null user state on to the three-argument overload.
            this.DeleteCompanyAttributeAsync(companyID, key, null);
        }
        
        /// <summary>
        /// Deletes an attribute associated with a given company.
        /// </summary>
        /// <param name="companyID">company ID to delete for</param>
        /// <param name="key">name of attribute to delete</param>
        /// <param name="userState">attached to the async invocation to be completed.</param>
        public void DeleteCompanyAttributeAsync(int companyID, string key, object userState) {
            // Uses the beginDeleteCompanyAttribute, endDeleteCompanyAttribute and
            // deleteCompanyAttributeCompletedCallback fields. These are paired with the delete methods
            // only, so pointing them at another operation would mix the calls.
            if ((this.beginDeleteCompanyAttribute == null)) {
                this.beginDeleteCompanyAttribute = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.BeginDeleteCompanyAttributeInvoke);
            }
            if ((this.endDeleteCompanyAttribute == null)) {
                this.endDeleteCompanyAttribute = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.EndDeleteCompanyAttributeInvoke);
            }
            if ((this.deleteCompanyAttributeCompletedCallback == null)) {
                this.deleteCompanyAttributeCompletedCallback = new System.Threading.SendOrPostCallback(this.OnDeleteCompanyAttributeCompleted);
            }
            // The argument order is companyID and then key; swapping them would make
            // BeginDeleteCompanyAttributeInvoke fail when it unboxes the int.
            base.InvokeAsync(this.beginDeleteCompanyAttribute, new object[] {
                        companyID,
                        key}, this.endDeleteCompanyAttribute, this.deleteCompanyAttributeCompletedCallback, userState);
        }
        
        public void CreateUpdateCompanyAttribute(int companyID, Attribute attribute) {
            // Sends the company ID and the Attribute to the service, which gets no reply back.
            base.Channel.CreateUpdateCompanyAttribute(companyID, attribute);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateUpdateCompanyAttribute(int companyID, Attribute attribute, System.AsyncCallback callback, object asyncState) {
            // Hands off straight to the channel; the completion is collected through
            // EndCreateUpdateCompanyAttribute.
            return base.Channel.BeginCreateUpdateCompanyAttribute(companyID, attribute, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndCreateUpdateCompanyAttribute(System.IAsyncResult result) {
            base.Channel.EndCreateUpdateCompanyAttribute(result);
        }
        
        /// <summary>
        /// Index 0 is unboxed to the company ID and index 1 is cast to Attribute. A null attribute
        /// passes the cast unchanged, because casting a null reference does not throw.
        /// </summary>
        private System.IAsyncResult BeginCreateUpdateCompanyAttributeInvoke(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int companyID = ((int)(inValues[0]));
            Attribute attribute = ((Attribute)(inValues[1]));
            return this.BeginCreateUpdateCompanyAttribute(companyID, attribute, callback, asyncState);
        }
        
        /// <summary>
        /// As in the delete path, the call has no reply, so null is returned and the completed
        /// callback uses only Error, Cancelled and UserState.
        /// </summary>
        private object[] EndCreateUpdateCompanyAttributeInvoke(System.IAsyncResult result) {
            this.EndCreateUpdateCompanyAttribute(result);
            return null;
        }
        
        /// <summary>
        /// Reported through createUpdateCompanyAttributeCompletedHandler, with only error, cancellation and user
        /// state.
        /// </summary>
        private void OnCreateUpdateCompanyAttributeCompleted(object state) {
            if ((this.createUpdateCompanyAttributeCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.createUpdateCompanyAttributeCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateUpdateCompanyAttributeAsync(int companyID, Attribute attribute) {
            // Passes a null user state on to the full overload.
            this.CreateUpdateCompanyAttributeAsync(companyID, attribute, null);
        }
        
        public void CreateUpdateCompanyAttributeAsync(int companyID, Attribute attribute, object userState) {
            // These three cached delegates belong to create/update alone, which keeps its
            // completion from reaching the delete handler.
            if ((this.beginCreateUpdateCompanyAttribute == null)) {
                this.beginCreateUpdateCompanyAttribute = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.BeginCreateUpdateCompanyAttributeInvoke);
            }
            if ((this.endCreateUpdateCompanyAttribute == null)) {
                this.endCreateUpdateCompanyAttribute = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.EndCreateUpdateCompanyAttributeInvoke);
            }
            if ((this.createUpdateCompanyAttributeCompletedCallback == null)) {
                this.createUpdateCompanyAttributeCompletedCallback = new System.Threading.SendOrPostCallback(this.OnCreateUpdateCompanyAttributeCompleted);
            }
            // Packs companyID and then attribute, matching the indexes read in
            // BeginCreateUpdateCompanyAttributeInvoke.
            base.InvokeAsync(this.beginCreateUpdateCompanyAttribute, new object[] {
                        companyID,
                        attribute}, this.endCreateUpdateCompanyAttribute, this.createUpdateCompanyAttributeCompletedCallback, userState);
        }
        
        public Attribute[] GetCompanyAttributes(int companyID) {
            // Blocks and returns the array the channel gives back for the company.
            return base.Channel.GetCompanyAttributes(companyID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCompanyAttributes(int companyID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompanyAttributes(companyID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Attribute[] EndGetCompanyAttributes(System.IAsyncResult result) {
            return base.Channel.EndGetCompanyAttributes(result);
        }
        
        /// <summary>
        /// Only index 0 is read, as the int company ID packed by GetCompanyAttributesAsync.
        /// </summary>
        private System.IAsyncResult BeginGetCompanyAttributesInvoke(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int companyID = ((int)(inValues[0]));
            return this.BeginGetCompanyAttributes(companyID, callback, asyncState);
        }
        
        /// <summary>
        /// Stores the whole Attribute array as the single Results entry. A null reply stays null
        /// inside the one-element array.
        /// </summary>
        private object[] EndGetCompanyAttributesInvoke(System.IAsyncResult result) {
            Attribute[] retVal = this.EndGetCompanyAttributes(result);
            object[] results = new object[1];
            results[0] = retVal;
            return results;
        }
        
        /// <summary>
        /// Raises getCompanyAttributesCompletedHandler with GetCompanyAttributesCompletedEventArgs
        /// built from the posted results, error, cancellation flag and user state.
        /// </summary>
        private void OnGetCompanyAttributesCompleted(object state) {
            if ((this.getCompanyAttributesCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCompanyAttributesCompletedHandler(this, new GetCompanyAttributesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state on to the two-argument overload.
        /// </summary>
        public void GetCompanyAttributesAsync(int companyID) {
            this.GetCompanyAttributesAsync(companyID, null);
        }
        
        public void GetCompanyAttributesAsync(int companyID, object userState) {
            // Builds and caches the delegates for this operation on first use; later calls reuse
            // them.
            if ((this.beginGetCompanyAttributes == null)) {
                this.beginGetCompanyAttributes = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.BeginGetCompanyAttributesInvoke);
            }
            if ((this.endGetCompanyAttributes == null)) {
                this.endGetCompanyAttributes = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.EndGetCompanyAttributesInvoke);
            }
            if ((this.getCompanyAttributesCompletedCallback == null)) {
                this.getCompanyAttributesCompletedCallback = new System.Threading.SendOrPostCallback(this.OnGetCompanyAttributesCompleted);
            }
            // The argument array holds companyID alone, matching the one index that
            // BeginGetCompanyAttributesInvoke reads.
            base.InvokeAsync(this.beginGetCompanyAttributes, new object[] {
                        companyID}, this.endGetCompanyAttributes, this.getCompanyAttributesCompletedCallback, userState);
        }
        
        public VoucherUsageInformation[] GetUsageHistory(int companyID, int month, int year) {
            // month and year are passed on without any range check here, so a value such as month
            // 13 reaches the service unchanged.
            return base.Channel.GetUsageHistory(companyID, month, year);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUsageHistory(int companyID, int month, int year, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUsageHistory(companyID, month, year, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VoucherUsageInformation[] EndGetUsageHistory(System.IAsyncResult result) {
            return base.Channel.EndGetUsageHistory(result);
        }
        
        /// <summary>
        /// Reads three ints in the order companyID, month, year. The array that fills them must use
        /// that same order, or the month and year sent would be swapped.
        /// </summary>
        private System.IAsyncResult BeginGetUsageHistoryInvoke(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int companyID = ((int)(inValues[0]));
            int month = ((int)(inValues[1]));
            int year = ((int)(inValues[2]));
            return this.BeginGetUsageHistory(companyID, month, year, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the VoucherUsageInformation array in a one-element array, the shape InvokeAsync
        /// expects from an end delegate.
        /// </summary>
        private object[] EndGetUsageHistoryInvoke(System.IAsyncResult result) {
            VoucherUsageInformation[] retVal = this.EndGetUsageHistory(result);
            object[] results = new object[1];
            results[0] = retVal;
            return results;
        }
    }
}
