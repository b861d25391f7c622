/*
 * Exposes the service's account, role and index-parsing operations to callers in three styles: a
 * blocking call, a Begin/End pair, and an event-based Async method. The blocking and Begin/End
 * members forward straight to base.Channel. Each Async method packs its arguments into an object
 * array and hands ClientBase.InvokeAsync three delegates. The Start method unpacks the array and
 * calls Begin, the Collect or Complete method calls End and wraps the result, and the Raise method
 * turns the completion state into the operation's event arguments and invokes the stored handler.
 */
namespace Fenrorix.FenrorixBusinessServices {
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        /// <summary>
        /// Event-based registration: uses the registerNewEREAccount delegate fields, which are created on
        /// first call and reused afterwards, so repeated calls allocate no new delegates.
        /// </summary>
        public void RegisterNewEREAccountAsync(EREAccountInformation ereAccountInformation, object userState) {
            // All three delegates are created on the first call, so InvokeAsync always receives
            // non-null begin, end and completion delegates.
            if ((this.beginRegisterNewEREAccount == null)) {
                this.beginRegisterNewEREAccount = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.BeginRegisterNewEREAccountOperation);
            }
            if ((this.endRegisterNewEREAccount == null)) {
                this.endRegisterNewEREAccount = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.EndRegisterNewEREAccountOperation);
            }
            if ((this.registerNewEREAccountCompletedCallback == null)) {
                this.registerNewEREAccountCompletedCallback = new System.Threading.SendOrPostCallback(this.OnRegisterNewEREAccountCompleted);
            }
            // The one-element array is what BeginRegisterNewEREAccountOperation receives as
            // inValues, so its single slot must hold the account information.
            this.InvokeAsync(this.beginRegisterNewEREAccount, new object[] {
                        ereAccountInformation}, this.endRegisterNewEREAccount, this.registerNewEREAccountCompletedCallback, userState);
        }

        /// <summary>
        /// Blocks the caller until the channel returns the account information for this username.
        /// </summary>
        public EREAccountInformation GetEREAccountInformation(string username) {
            return base.Channel.GetEREAccountInformation(username);
        }

        /// <summary>
        /// Hidden from normal IntelliSense lists. It is the raw APM entry point that the
        /// event-based path reaches through StartGetEREAccountInformation.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetEREAccountInformation(string username, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEREAccountInformation(username, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public EREAccountInformation EndGetEREAccountInformation(System.IAsyncResult result) {
            return base.Channel.EndGetEREAccountInformation(result);
        }

        /// <summary>
        /// InvokeAsync calls this begin delegate with the array built in
        /// GetEREAccountInformationAsync. Slot 0 is cast back to string, so the packing order there
        /// must match.
        /// </summary>
        private System.IAsyncResult StartGetEREAccountInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            return this.BeginGetEREAccountInformation(username, callback, asyncState);
        }

        /// <summary>
        /// The End result is wrapped in a one-element array. InvokeAsync carries that array as
        /// e.Results, and GetEREAccountInformationCompletedEventArgs reads it from there.
        /// </summary>
        private object[] CollectGetEREAccountInformationResults(System.IAsyncResult result) {
            EREAccountInformation retVal = this.EndGetEREAccountInformation(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts once the operation finishes. If
        /// nobody is subscribed, the outcome, including any error, is dropped without notice.
        /// </summary>
        private void RaiseGetEREAccountInformationCompleted(object state) {
            if ((this.getEREAccountInformationCompletedHandler != null)) {
                // The state object is the completion argument built by ClientBase, so the cast is
                // expected to succeed. Error, Cancelled and UserState are copied unchanged into
                // the typed event arguments.
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.getEREAccountInformationCompletedHandler(this, new GetEREAccountInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState, so handlers cannot tell apart overlapping calls started this
        /// way.
        /// </summary>
        public void GetEREAccountInformationAsync(string username) {
            this.GetEREAccountInformationAsync(username, null);
        }

        /// <summary>
        /// The userState flows through InvokeAsync and comes back unchanged as UserState in the
        /// completed event. It lets a handler match the event to the call that started it.
        /// </summary>
        public void GetEREAccountInformationAsync(string username, object userState) {
            if ((this.beginGetEREAccountInformation == null)) {
                this.beginGetEREAccountInformation = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.StartGetEREAccountInformation);
            }
            if ((this.endGetEREAccountInformation == null)) {
                this.endGetEREAccountInformation = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.CollectGetEREAccountInformationResults);
            }
            if ((this.getEREAccountInformationCompletedCallback == null)) {
                this.getEREAccountInformationCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseGetEREAccountInformationCompleted);
            }
            // Returns as soon as the begin delegate is scheduled. The account information reaches
            // the caller only through the completed handler.
            this.InvokeAsync(this.beginGetEREAccountInformation, new object[] {
                        username}, this.endGetEREAccountInformation, this.getEREAccountInformationCompletedCallback, userState);
        }

        /// <summary>
        /// Void operation: nothing is returned, and a failure shows up only as an exception from
        /// the channel.
        /// </summary>
        public void DisableEREAccount(EREAccountInformation ereAccountInformation) {
            base.Channel.DisableEREAccount(ereAccountInformation);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDisableEREAccount(EREAccountInformation ereAccountInformation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDisableEREAccount(ereAccountInformation, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDisableEREAccount(System.IAsyncResult result) {
            base.Channel.EndDisableEREAccount(result);
        }

        /// <summary>
        /// Slot 0 must hold an EREAccountInformation. Any other object type in the array throws
        /// InvalidCastException here.
        /// </summary>
        private System.IAsyncResult StartDisableEREAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            EREAccountInformation ereAccountInformation = ((EREAccountInformation)(inValues[0]));
            return this.BeginDisableEREAccount(ereAccountInformation, callback, asyncState);
        }

        /// <summary>
        /// Returns null because the operation has no result. For the same reason,
        /// RaiseDisableEREAccountCompleted builds plain AsyncCompletedEventArgs with no Results.
        /// </summary>
        private object[] CompleteDisableEREAccount(System.IAsyncResult result) {
            this.EndDisableEREAccount(result);
            return null;
        }

        /// <summary>
        /// Same completion pattern as the other Raise methods, but the event arguments carry only
        /// Error, Cancelled and UserState.
        /// </summary>
        private void RaiseDisableEREAccountCompleted(object state) {
            if ((this.disableEREAccountCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                // Subscribers must check e.Error to learn whether the disable succeeded, because
                // no result value exists to inspect.
                this.disableEREAccountCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DisableEREAccountAsync(EREAccountInformation ereAccountInformation) {
            this.DisableEREAccountAsync(ereAccountInformation, null);
        }

        /// <summary>
        /// Unlike the other operations, the delegate fields here carry a Delegate suffix. Each
        /// begin, end and completion field is still filled once and reused on later calls.
        /// </summary>
        public void DisableEREAccountAsync(EREAccountInformation ereAccountInformation, object userState) {
            if ((this.beginDisableEREAccountDelegate == null)) {
                this.beginDisableEREAccountDelegate = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.StartDisableEREAccount);
            }
            if ((this.endDisableEREAccountDelegate == null)) {
                this.endDisableEREAccountDelegate = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.CompleteDisableEREAccount);
            }
            if ((this.disableEREAccountCompletedCallback == null)) {
                this.disableEREAccountCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseDisableEREAccountCompleted);
            }
            this.InvokeAsync(this.beginDisableEREAccountDelegate, new object[] {
                        ereAccountInformation}, this.endDisableEREAccountDelegate, this.disableEREAccountCompletedCallback, userState);
        }

        /// <summary>
        /// Blocks until the role information for the given PersonID is returned by the channel.
        /// </summary>
        public PersonRoleInformation GetPersonRoleInformation(int PersonID) {
            return base.Channel.GetPersonRoleInformation(PersonID);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPersonRoleInformation(int PersonID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPersonRoleInformation(PersonID, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PersonRoleInformation EndGetPersonRoleInformation(System.IAsyncResult result) {
            return base.Channel.EndGetPersonRoleInformation(result);
        }

        private System.IAsyncResult StartGetPersonRoleInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // PersonID was boxed as an int when GetPersonRoleInformationAsync built the array.
            // Unboxing it here works only because the stored type is exactly int.
            int PersonID = ((int)(inValues[0]));
            return this.BeginGetPersonRoleInformation(PersonID, callback, asyncState);
        }

        /// <summary>
        /// The single PersonRoleInformation becomes e.Results[0] for
        /// GetPersonRoleInformationCompletedEventArgs.
        /// </summary>
        private object[] CollectGetPersonRoleInformationResults(System.IAsyncResult result) {
            PersonRoleInformation retVal = this.EndGetPersonRoleInformation(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// The handler is invoked only when one is set, so an unobserved completion does nothing.
        /// </summary>
        private void RaiseGetPersonRoleInformationCompleted(object state) {
            if ((this.getPersonRoleInformationCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.getPersonRoleInformationCompletedHandler(this, new GetPersonRoleInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetPersonRoleInformationAsync(int PersonID) {
            this.GetPersonRoleInformationAsync(PersonID, null);
        }

        /// <summary>
        /// The completion callback is created once and reused. Each call still gets its own
        /// argument array and userState.
        /// </summary>
        public void GetPersonRoleInformationAsync(int PersonID, object userState) {
            if ((this.beginGetPersonRoleInformation == null)) {
                this.beginGetPersonRoleInformation = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.StartGetPersonRoleInformation);
            }
            if ((this.endGetPersonRoleInformation == null)) {
                this.endGetPersonRoleInformation = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.CollectGetPersonRoleInformationResults);
            }
            if ((this.getPersonRoleInformationCompletedCallback == null)) {
                this.getPersonRoleInformationCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseGetPersonRoleInformationCompleted);
            }
            this.InvokeAsync(this.beginGetPersonRoleInformation, new object[] {
                        PersonID}, this.endGetPersonRoleInformation, this.getPersonRoleInformationCompletedCallback, userState);
        }

        /// <summary>
        /// Sends all four values in one channel call and returns the service's string reply.
        /// </summary>
        public string ParseIndex(string clientVersion, string xml, int employeeID, string ssn) {
            return base.Channel.ParseIndex(clientVersion, xml, employeeID, ssn);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginParseIndex(string clientVersion, string xml, int employeeID, string ssn, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginParseIndex(clientVersion, xml, employeeID, ssn, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndParseIndex(System.IAsyncResult result) {
            return base.Channel.EndParseIndex(result);
        }

        /// <summary>
        /// The four slots are read by position in the exact order that ParseIndexAsync writes them.
        /// </summary>
        private System.IAsyncResult StartParseIndex(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string clientVersion = ((string)(inValues[0]));
            string xml = ((string)(inValues[1]));
            // Slot 2 holds the boxed employeeID. For example, ParseIndexAsync("1", doc, 42, s)
            // stores ["1", doc, 42, s], and this line unboxes 42.
            int employeeID = ((int)(inValues[2]));
            string ssn = ((string)(inValues[3]));
            return this.BeginParseIndex(clientVersion, xml, employeeID, ssn, callback, asyncState);
        }

        /// <summary>
        /// The returned string is placed in a one-element array and later surfaces through
        /// ParseIndexCompletedEventArgs.
        /// </summary>
        private object[] CollectParseIndexResults(System.IAsyncResult result) {
            string retVal = this.EndParseIndex(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Called once per ParseIndexAsync call that reaches completion, with error and
        /// cancellation flags copied from ClientBase's result.
        /// </summary>
        private void RaiseParseIndexCompleted(object state) {
            if ((this.parseIndexCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.parseIndexCompletedHandler(this, new ParseIndexCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ParseIndexAsync(string clientVersion, string xml, int employeeID, string ssn) {
            this.ParseIndexAsync(clientVersion, xml, employeeID, ssn, null);
        }

        /// <summary>
        /// Reordering the array entries below breaks StartParseIndex. Its positional casts would
        /// read the wrong slots and throw InvalidCastException or pass mismatched values.
        /// </summary>
        public void ParseIndexAsync(string clientVersion, string xml, int employeeID, string ssn, object userState) {
            if ((this.beginParseIndex == null)) {
                this.beginParseIndex = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.StartParseIndex);
            }
            if ((this.endParseIndex == null)) {
                this.endParseIndex = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.CollectParseIndexResults);
            }
            if ((this.parseIndexCompletedCallback == null)) {
                this.parseIndexCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseParseIndexCompleted);
            }
            // The array order clientVersion, xml, employeeID, ssn is the contract with
            // StartParseIndex's indexes 0 to 3.
            this.InvokeAsync(this.beginParseIndex, new object[] {
                        clientVersion,
                        xml,
                        employeeID,
                        ssn}, this.endParseIndex, this.parseIndexCompletedCallback, userState);
        }

        /// <summary>
        /// Two-argument variant: sends only clientVersion and xml and blocks for the string reply.
        /// </summary>
        public string ParseIndexSummary(string clientVersion, string xml) {
            return base.Channel.ParseIndexSummary(clientVersion, xml);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginParseIndexSummary(string clientVersion, string xml, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginParseIndexSummary(clientVersion, xml, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndParseIndexSummary(System.IAsyncResult result) {
            return base.Channel.EndParseIndexSummary(result);
        }

        /// <summary>
        /// Unpacks the two strings from slots 0 and 1, in the order the Async overload is expected
        /// to pack them.
        /// </summary>
        private System.IAsyncResult StartParseIndexSummary(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string clientVersion = ((string)(inValues[0]));
            string xml = ((string)(inValues[1]));
            return this.BeginParseIndexSummary(clientVersion, xml, callback, asyncState);
        }

        /// <summary>
        /// Wraps the summary string so ParseIndexSummaryCompletedEventArgs can read it from
        /// e.Results.
        /// </summary>
        private object[] CollectParseIndexSummaryResults(System.IAsyncResult result) {
            string retVal = this.EndParseIndexSummary(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// With no subscriber, a finished summary request, successful or failed, leaves no trace.
        /// </summary>
        private void RaiseParseIndexSummaryCompleted(object state) {
            if ((this.parseIndexSummaryCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.parseIndexSummaryCompletedHandler(this, new ParseIndexSummaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null userState to the overload that takes one, so the completed event
        /// reports UserState as null.
        /// </summary>
        public void ParseIndexSummaryAsync(string clientVersion, string xml) {
            this.ParseIndexSummaryAsync(clientVersion, xml, null);
        }
    }
}
