namespace Fenrorix.FenrorixBusinessServices {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        
        private BeginOperationDelegate beginRegisterNewUser;
        
        private EndOperationDelegate endRegisterNewUser;

        private System.Threading.SendOrPostCallback registerNewUserCompletedCallback;

        private BeginOperationDelegate beginRegisterNewCompany;
        
        private EndOperationDelegate endRegisterNewCompany;
        
        private System.Threading.SendOrPostCallback registerNewCompanyCompletedCallback;

        private BeginOperationDelegate beginRegisterNewUserAndCompany;
        
        private EndOperationDelegate endRegisterNewUserAndCompany;
        
        private System.Threading.SendOrPostCallback registerNewUserAndCompanyCompletedCallback;

        private BeginOperationDelegate beginPurchaseVoucher;
        
        private EndOperationDelegate endPurchaseVoucher;
        
        private System.Threading.SendOrPostCallback purchaseVoucherCompletedCallback;

        private BeginOperationDelegate beginAddVoucherByCode;
        
        private EndOperationDelegate endAddVoucherByCode;
        
        private System.Threading.SendOrPostCallback addVoucherByCodeCompletedCallback;
        
        private BeginOperationDelegate beginRedeemVoucher;
        
        private EndOperationDelegate endRedeemVoucher;
        
        private System.Threading.SendOrPostCallback redeemVoucherCompletedCallback;
        
        private BeginOperationDelegate beginGetVoucherTypes;
        
        private EndOperationDelegate endGetVoucherTypes;
        
        private System.Threading.SendOrPostCallback getVoucherTypesCompletedCallback;
        
        private BeginOperationDelegate beginGetUserDetails;
        
        private EndOperationDelegate endGetUserDetails;
        
        private System.Threading.SendOrPostCallback getUserDetailsCompletedCallback;
        
        private BeginOperationDelegate beginRegisterNewEREAccount;
        
        private EndOperationDelegate endRegisterNewEREAccount;
        
        private System.Threading.SendOrPostCallback registerNewEREAccountCompletedCallback;
        
        private BeginOperationDelegate beginGetEREAccountInformation;
        
        private EndOperationDelegate endGetEREAccountInformation;
        
        private System.Threading.SendOrPostCallback getEREAccountInformationCompletedCallback;
        
        private BeginOperationDelegate beginDisableEREAccountDelegate;
        
        private EndOperationDelegate endDisableEREAccountDelegate;
        
        private System.Threading.SendOrPostCallback disableEREAccountCompletedCallback;
        
        private BeginOperationDelegate beginGetPersonRoleInformation;
        
        private EndOperationDelegate endGetPersonRoleInformation;
        
        private System.Threading.SendOrPostCallback getPersonRoleInformationCompletedCallback;
        
        private BeginOperationDelegate beginParseIndex;
        
        private EndOperationDelegate endParseIndex;
        
        private System.Threading.SendOrPostCallback parseIndexCompletedCallback;
        
        private BeginOperationDelegate beginParseIndexSummary;
        
        private EndOperationDelegate endParseIndexSummary;
        
        private System.Threading.SendOrPostCallback parseIndexSummaryCompletedCallback;
        
        private BeginOperationDelegate beginServiceCheck;
        
        private EndOperationDelegate endServiceCheck;
        
        private System.Threading.SendOrPostCallback serviceCheckCompletedCallback;
        
        private BeginOperationDelegate beginGetRemainingUsageCount;
        
        private EndOperationDelegate endGetRemainingUsageCount;
        
        private System.Threading.SendOrPostCallback getRemainingUsageCountCompletedCallback;
        
        private BeginOperationDelegate beginIsAvailableUsername;
        
        private EndOperationDelegate endIsAvailableUsername;
        
        private System.Threading.SendOrPostCallback isAvailableUsernameCompletedCallback;
        
        private BeginOperationDelegate beginCreateCustomerProfile;
        
        private EndOperationDelegate endCreateCustomerProfile;
        
        private System.Threading.SendOrPostCallback createCustomerProfileCompletedCallback;
        
        private BeginOperationDelegate beginAddCreditCardPaymentProfile;
        
        private EndOperationDelegate endAddCreditCardPaymentProfile;
        
        private System.Threading.SendOrPostCallback addCreditCardPaymentProfileCompletedCallback;
        
        private BeginOperationDelegate beginDeleteCreditCardPaymentProfile;
        
        private EndOperationDelegate endDeleteCreditCardPaymentProfile;
        
        private System.Threading.SendOrPostCallback deleteCreditCardPaymentProfileCompletedCallback;
        
        private BeginOperationDelegate beginGetCreditCardPaymentProfiles;
        
        private EndOperationDelegate endGetCreditCardPaymentProfiles;
        
        private System.Threading.SendOrPostCallback getCreditCardPaymentProfilesCompletedCallback;
        
        private BeginOperationDelegate beginDeleteClientBySSNHash;
        
        private EndOperationDelegate endDeleteClientBySSNHash;
        
        private System.Threading.SendOrPostCallback deleteClientBySSNHashCompletedCallback;
        
        private BeginOperationDelegate beginResetPassword;
        
        private EndOperationDelegate endResetPassword;
        
        private System.Threading.SendOrPostCallback resetPasswordCompletedCallback;
        
        private BeginOperationDelegate beginRequestPasswordReset;
        
        private EndOperationDelegate endRequestPasswordReset;
        
        private System.Threading.SendOrPostCallback requestPasswordResetCompletedCallback;
        
        private BeginOperationDelegate beginRequestChangeEmail;
        
        private EndOperationDelegate endRequestChangeEmail;
        
        private System.Threading.SendOrPostCallback requestChangeEmailCompletedCallback;
        
        private BeginOperationDelegate beginConfirmEmailChange;
        
        private EndOperationDelegate endConfirmEmailChange;
        
        private System.Threading.SendOrPostCallback confirmEmailChangeCompletedCallback;
        
        private BeginOperationDelegate beginDeleteCompanyAttribute;
        
        private EndOperationDelegate endDeleteCompanyAttribute;
        
        private System.Threading.SendOrPostCallback deleteCompanyAttributeCompletedCallback;
        
        private BeginOperationDelegate beginCreateUpdateCompanyAttribute;
        
        private EndOperationDelegate endCreateUpdateCompanyAttribute;
        
        private System.Threading.SendOrPostCallback createUpdateCompanyAttributeCompletedCallback;
        
        private BeginOperationDelegate beginGetCompanyAttributes;
        
        private EndOperationDelegate endGetCompanyAttributes;
        
        private System.Threading.SendOrPostCallback getCompanyAttributesCompletedCallback;
        
        private BeginOperationDelegate beginGetUsageHistory;
        
        private EndOperationDelegate endGetUsageHistory;
        
        private System.Threading.SendOrPostCallback getUsageHistoryCompletedCallback;
        
        private System.EventHandler<RegisterNewUserCompletedEventArgs> registerNewUserCompletedHandler;
        
        private System.EventHandler<RegisterNewCompanyCompletedEventArgs> registerNewCompanyCompletedHandler;
        
        private System.EventHandler<RegisterNewUserAndCompanyCompletedEventArgs> registerNewUserAndCompanyCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> purchaseVoucherCompletedHandler;
        
        private System.EventHandler<AddVoucherByCodeCompletedEventArgs> addVoucherByCodeCompletedHandler;
        
        private System.EventHandler<RedeemVoucherCompletedEventArgs> redeemVoucherCompletedHandler;
        
        private System.EventHandler<GetVoucherTypesCompletedEventArgs> getVoucherTypesCompletedHandler;
        
        private System.EventHandler<GetUserDetailsCompletedEventArgs> getUserDetailsCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> registerNewEREAccountCompletedHandler;
        
        private System.EventHandler<GetEREAccountInformationCompletedEventArgs> getEREAccountInformationCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> disableEREAccountCompletedHandler;
        
        private System.EventHandler<GetPersonRoleInformationCompletedEventArgs> getPersonRoleInformationCompletedHandler;
        
        private System.EventHandler<ParseIndexCompletedEventArgs> parseIndexCompletedHandler;
        
        private System.EventHandler<ParseIndexSummaryCompletedEventArgs> parseIndexSummaryCompletedHandler;
        
        private System.EventHandler<ServiceCheckCompletedEventArgs> serviceCheckCompletedHandler;
        
        private System.EventHandler<GetRemainingUsageCountCompletedEventArgs> getRemainingUsageCountCompletedHandler;
        
        private System.EventHandler<IsAvailableUsernameCompletedEventArgs> isAvailableUsernameCompletedHandler;
        
        private System.EventHandler<CreateCustomerProfileCompletedEventArgs> createCustomerProfileCompletedHandler;
        
        private System.EventHandler<AddCreditCardPaymentProfileCompletedEventArgs> addCreditCardPaymentProfileCompletedHandler;
        
        private System.EventHandler<DeleteCreditCardPaymentProfileCompletedEventArgs> deleteCreditCardPaymentProfileCompletedHandler;
        
        private System.EventHandler<GetCreditCardPaymentProfilesCompletedEventArgs> getCreditCardPaymentProfilesCompletedHandler;
        
        private System.EventHandler<DeleteClientBySSNHashCompletedEventArgs> deleteClientBySSNHashCompletedHandler;
        
        private System.EventHandler<ResetPasswordCompletedEventArgs> resetPasswordCompletedHandler;
        
        private System.EventHandler<RequestPasswordResetCompletedEventArgs> requestPasswordResetCompletedHandler;
        
        private System.EventHandler<RequestChangeEmailCompletedEventArgs> requestChangeEmailCompletedHandler;
        
        private System.EventHandler<ConfirmEmailChangeCompletedEventArgs> confirmEmailChangeCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> deleteCompanyAttributeCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> createUpdateCompanyAttributeCompletedHandler;
        
        private System.EventHandler<GetCompanyAttributesCompletedEventArgs> getCompanyAttributesCompletedHandler;
        
        private System.EventHandler<GetUsageHistoryCompletedEventArgs> getUsageHistoryCompletedHandler;
        
        public MainModuleServiceClient() {
        }

        public MainModuleServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MainModuleServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MainModuleServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MainModuleServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public event System.EventHandler<RegisterNewUserCompletedEventArgs> RegisterNewUserCompleted {
            add {
                CombineHandler(ref this.registerNewUserCompletedHandler, value);
            }
            remove {
                RemoveHandler(ref this.registerNewUserCompletedHandler, value);
            }
        }
        
        public event System.EventHandler<RegisterNewCompanyCompletedEventArgs> RegisterNewCompanyCompleted {
            add {
                CombineHandler(ref this.registerNewCompanyCompletedHandler, value);
            }
            remove {
                RemoveHandler(ref this.registerNewCompanyCompletedHandler, value);
            }
        }
        
        public event System.EventHandler<RegisterNewUserAndCompanyCompletedEventArgs> RegisterNewUserAndCompanyCompleted {
            add {
                CombineHandler(ref this.registerNewUserAndCompanyCompletedHandler, value);
            }
            remove {
                RemoveHandler(ref this.registerNewUserAndCompanyCompletedHandler, value);
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PurchaseVoucherCompleted {
            add {
                CombineHandler(ref this.purchaseVoucherCompletedHandler, value);
            }
            remove {
                RemoveHandler(ref this.purchaseVoucherCompletedHandler, value);
            }
        }
        
        public event System.EventHandler<AddVoucherByCodeCompletedEventArgs> AddVoucherByCodeCompleted {
            add {
                CombineHandler(ref this.addVoucherByCodeCompletedHandler, value);
            }
            remove {
                RemoveHandler(ref this.addVoucherByCodeCompletedHandler, value);
            }
        }
        
        public event System.EventHandler<RedeemVoucherCompletedEventArgs> RedeemVoucherCompleted {
            add {
                CombineHandler(ref this.redeemVoucherCompletedHandler, value);
            }
            remove {
                RemoveHandler(ref this.redeemVoucherCompletedHandler, value);
            }
        }
        
        public event System.EventHandler<GetVoucherTypesCompletedEventArgs> GetVoucherTypesCompleted {
            add {
                CombineHandler(ref this.getVoucherTypesCompletedHandler, value);
            }
            remove {
                RemoveHandler(ref this.getVoucherTypesCompletedHandler, value);
            }
        }
        
        private static void CombineHandler<T>(ref System.EventHandler<T> handler, System.EventHandler<T> value) where T : System.EventArgs {
            System.EventHandler<T> current = handler;
            System.EventHandler<T> previous;
            do {
                previous = current;
                System.EventHandler<T> combined = (System.EventHandler<T>)System.Delegate.Combine(previous, value);
                current = System.Threading.Interlocked.CompareExchange(ref handler, combined, previous);
            } while ((object)current != (object)previous);
        }
        
        private static void RemoveHandler<T>(ref System.EventHandler<T> handler, System.EventHandler<T> value) where T : System.EventArgs {
            System.EventHandler<T> current = handler;
            System.EventHandler<T> previous;
            do {
                previous = current;
                System.EventHandler<T> reduced = (System.EventHandler<T>)System.Delegate.Remove(previous, value);
                current = System.Threading.Interlocked.CompareExchange(ref handler, reduced, previous);
            } while ((object)current != (object)previous);
        }
    }
}
