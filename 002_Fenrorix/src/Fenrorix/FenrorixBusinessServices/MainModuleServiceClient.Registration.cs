// The generated client's completed events of the email and company-attribute operations, its
// user and company registration operations, and the end of GetUsageHistory.
namespace Fenrorix.FenrorixBusinessServices {
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>, Fenrorix.FenrorixBusinessServices.IMainModuleService {
        
        public event System.EventHandler<RequestChangeEmailCompletedEventArgs> RequestChangeEmailCompleted {
            add { CombineCompletedHandler(ref requestChangeEmailCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref requestChangeEmailCompletedHandler, value); }
        }

        public event System.EventHandler<ConfirmEmailChangeCompletedEventArgs> ConfirmEmailChangeCompleted {
            add { CombineCompletedHandler(ref confirmEmailChangeCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref confirmEmailChangeCompletedHandler, value); }
        }

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteCompanyAttributeCompleted {
            add { CombineCompletedHandler(ref deleteCompanyAttributeCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref deleteCompanyAttributeCompletedHandler, value); }
        }

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CreateUpdateCompanyAttributeCompleted {
            add { CombineCompletedHandler(ref createUpdateCompanyAttributeCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref createUpdateCompanyAttributeCompletedHandler, value); }
        }

        public event System.EventHandler<GetCompanyAttributesCompletedEventArgs> GetCompanyAttributesCompleted {
            add { CombineCompletedHandler(ref getCompanyAttributesCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref getCompanyAttributesCompletedHandler, value); }
        }

        public event System.EventHandler<GetUsageHistoryCompletedEventArgs> GetUsageHistoryCompleted {
            add { CombineCompletedHandler(ref getUsageHistoryCompletedHandler, value); }
            remove { RemoveCompletedHandler(ref getUsageHistoryCompletedHandler, value); }
        }
        
        public int RegisterNewUser(Fenrorix.FenrorixBusinessServices.UserInformation userRegistrationInformation) {
            return base.Channel.RegisterNewUser(userRegistrationInformation);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegisterNewUser(Fenrorix.FenrorixBusinessServices.UserInformation userRegistrationInformation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterNewUser(userRegistrationInformation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndRegisterNewUser(System.IAsyncResult result) {
            return base.Channel.EndRegisterNewUser(result);
        }
        
        private System.IAsyncResult BeginRegisterNewUserOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Fenrorix.FenrorixBusinessServices.UserInformation userRegistrationInformation = ((Fenrorix.FenrorixBusinessServices.UserInformation)(inValues[0]));
            return this.Channel.BeginRegisterNewUser(userRegistrationInformation, callback, asyncState);
        }
        
        private object[] EndRegisterNewUserOperation(System.IAsyncResult result) {
            int retVal = this.Channel.EndRegisterNewUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRegisterNewUserCompleted(object state) {
            if ((this.registerNewUserCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.registerNewUserCompletedHandler(this, new RegisterNewUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegisterNewUserAsync(Fenrorix.FenrorixBusinessServices.UserInformation userRegistrationInformation) {
            this.RegisterNewUserAsync(userRegistrationInformation, null);
        }
        
        public void RegisterNewUserAsync(Fenrorix.FenrorixBusinessServices.UserInformation userRegistrationInformation, object userState) {
            if ((this.beginRegisterNewUser == null)) {
                this.beginRegisterNewUser = new BeginOperationDelegate(this.BeginRegisterNewUserOperation);
            }
            if ((this.endRegisterNewUser == null)) {
                this.endRegisterNewUser = new EndOperationDelegate(this.EndRegisterNewUserOperation);
            }
            if ((this.registerNewUserCompletedCallback == null)) {
                this.registerNewUserCompletedCallback = new System.Threading.SendOrPostCallback(this.OnRegisterNewUserCompleted);
            }
            base.InvokeAsync(this.beginRegisterNewUser, new object[] {
                        userRegistrationInformation}, this.endRegisterNewUser, this.registerNewUserCompletedCallback, userState);
        }
        
        public int RegisterNewCompany(Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation companyRegistrationInformation) {
            return base.Channel.RegisterNewCompany(companyRegistrationInformation);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegisterNewCompany(Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation companyRegistrationInformation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterNewCompany(companyRegistrationInformation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndRegisterNewCompany(System.IAsyncResult result) {
            return base.Channel.EndRegisterNewCompany(result);
        }
        
        private System.IAsyncResult BeginRegisterNewCompanyOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation companyRegistrationInformation = ((Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation)(inValues[0]));
            return this.Channel.BeginRegisterNewCompany(companyRegistrationInformation, callback, asyncState);
        }
        
        private object[] EndRegisterNewCompanyOperation(System.IAsyncResult result) {
            int retVal = this.Channel.EndRegisterNewCompany(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRegisterNewCompanyCompleted(object state) {
            if ((this.registerNewCompanyCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.registerNewCompanyCompletedHandler(this, new RegisterNewCompanyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegisterNewCompanyAsync(Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation companyRegistrationInformation) {
            this.RegisterNewCompanyAsync(companyRegistrationInformation, null);
        }
        
        public void RegisterNewCompanyAsync(Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation companyRegistrationInformation, object userState) {
            if ((this.beginRegisterNewCompany == null)) {
                this.beginRegisterNewCompany = new BeginOperationDelegate(this.BeginRegisterNewCompanyOperation);
            }
            if ((this.endRegisterNewCompany == null)) {
                this.endRegisterNewCompany = new EndOperationDelegate(this.EndRegisterNewCompanyOperation);
            }
            if ((this.registerNewCompanyCompletedCallback == null)) {
                this.registerNewCompanyCompletedCallback = new System.Threading.SendOrPostCallback(this.OnRegisterNewCompanyCompleted);
            }
            base.InvokeAsync(this.beginRegisterNewCompany, new object[] {
                        companyRegistrationInformation}, this.endRegisterNewCompany, this.registerNewCompanyCompletedCallback, userState);
        }
        
        public bool RegisterNewUserAndCompany(Fenrorix.FenrorixBusinessServices.UserInformation userRegistrationInformation, Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation companyRegistrationInformation) {
            return base.Channel.RegisterNewUserAndCompany(userRegistrationInformation, companyRegistrationInformation);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegisterNewUserAndCompany(Fenrorix.FenrorixBusinessServices.UserInformation userRegistrationInformation, Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation companyRegistrationInformation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterNewUserAndCompany(userRegistrationInformation, companyRegistrationInformation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRegisterNewUserAndCompany(System.IAsyncResult result) {
            return base.Channel.EndRegisterNewUserAndCompany(result);
        }
        
        private System.IAsyncResult BeginRegisterNewUserAndCompanyOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Fenrorix.FenrorixBusinessServices.UserInformation userRegistrationInformation = ((Fenrorix.FenrorixBusinessServices.UserInformation)(inValues[0]));
            Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation companyRegistrationInformation = ((Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation)(inValues[1]));
            return this.Channel.BeginRegisterNewUserAndCompany(userRegistrationInformation, companyRegistrationInformation, callback, asyncState);
        }
        
        private object[] EndRegisterNewUserAndCompanyOperation(System.IAsyncResult result) {
            bool retVal = this.Channel.EndRegisterNewUserAndCompany(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRegisterNewUserAndCompanyCompleted(object state) {
            if ((this.registerNewUserAndCompanyCompletedHandler != null)) {
                System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Fenrorix.FenrorixBusinessServices.IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.registerNewUserAndCompanyCompletedHandler(this, new RegisterNewUserAndCompanyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegisterNewUserAndCompanyAsync(Fenrorix.FenrorixBusinessServices.UserInformation userRegistrationInformation, Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation companyRegistrationInformation) {
            this.RegisterNewUserAndCompanyAsync(userRegistrationInformation, companyRegistrationInformation, null);
        }
        
        public void RegisterNewUserAndCompanyAsync(Fenrorix.FenrorixBusinessServices.UserInformation userRegistrationInformation, Fenrorix.FenrorixBusinessServices.CompanyRegistrationInformation companyRegistrationInformation, object userState) {
            if ((this.beginRegisterNewUserAndCompany == null)) {
                this.beginRegisterNewUserAndCompany = new BeginOperationDelegate(this.BeginRegisterNewUserAndCompanyOperation);
            }
            if ((this.endRegisterNewUserAndCompany == null)) {
                this.endRegisterNewUserAndCompany = new EndOperationDelegate(this.EndRegisterNewUserAndCompanyOperation);
            }
            if ((this.registerNewUserAndCompanyCompletedCallback == null)) {
                this.registerNewUserAndCompanyCompletedCallback = new System.Threading.SendOrPostCallback(this.OnRegisterNewUserAndCompanyCompleted);
            }
            base.InvokeAsync(this.beginRegisterNewUserAndCompany, new object[] {
                        userRegistrationInformation,
                        companyRegistrationInformation}, this.endRegisterNewUserAndCompany, this.registerNewUserAndCompanyCompletedCallback, userState);
        }
        
        public void PurchaseVoucher(Fenrorix.FenrorixBusinessServices.VoucherOrderInformation voucherOrderInformation) {
            base.Channel.PurchaseVoucher(voucherOrderInformation);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPurchaseVoucher(Fenrorix.FenrorixBusinessServices.VoucherOrderInformation voucherOrderInformation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPurchaseVoucher(voucherOrderInformation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPurchaseVoucher(System.IAsyncResult result) {
            base.Channel.EndPurchaseVoucher(result);
        }
        
        private void OnGetUsageHistoryCompleted(object state) {
            if ((this.getUsageHistoryCompletedHandler != null)) {
                System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMainModuleService>.InvokeAsyncCompletedEventArgs)(state));
                this.getUsageHistoryCompletedHandler(this, new GetUsageHistoryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUsageHistoryAsync(int companyID, int month, int year) {
            this.GetUsageHistoryAsync(companyID, month, year, null);
        }
        
        public void GetUsageHistoryAsync(int companyID, int month, int year, object userState) {
            if ((this.beginGetUsageHistory == null)) {
                this.beginGetUsageHistory = new System.ServiceModel.ClientBase<IMainModuleService>.BeginOperationDelegate(this.BeginGetUsageHistoryInvoke);
            }
            if ((this.endGetUsageHistory == null)) {
                this.endGetUsageHistory = new System.ServiceModel.ClientBase<IMainModuleService>.EndOperationDelegate(this.EndGetUsageHistoryInvoke);
            }
            if ((this.getUsageHistoryCompletedCallback == null)) {
                this.getUsageHistoryCompletedCallback = new System.Threading.SendOrPostCallback(this.OnGetUsageHistoryCompleted);
            }
            base.InvokeAsync(this.beginGetUsageHistory, new object[] {
                        companyID,
                        month,
                        year}, this.endGetUsageHistory, this.getUsageHistoryCompletedCallback, userState);
        }
    }
}
