using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace Fenrorix.FenrorixBusinessServices
{
    /// <summary>
    /// This interface defines the client/server contract
    /// </summary>
    [ServiceContract(ConfigurationName = "FenrorixBusinessServices.IMainModuleService")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface IMainModuleService
    {
        /// <summary>
        /// Registers the new user.
        /// </summary>
        /// <param name="userRegistrationInformation">The user registration information.</param>
        /// <returns></returns>
        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/RegisterNewUserFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RegisterNewUser", ReplyAction = "http://tempuri.org/IMainModuleService/RegisterNewUserResponse")]
        int RegisterNewUser(UserInformation userRegistrationInformation);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RegisterNewUser", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/RegisterNewUserResponse")]
        IAsyncResult BeginRegisterNewUser(UserInformation userRegistrationInformation, AsyncCallback callback, object asyncState);

        int EndRegisterNewUser(IAsyncResult result);

        /// <summary>
        /// Registers the new company.
        /// </summary>
        /// <param name="companyRegistrationInformation">The company registration information.</param>
        /// <returns></returns>
        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/RegisterNewCompanyFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RegisterNewCompany", ReplyAction = "http://tempuri.org/IMainModuleService/RegisterNewCompanyResponse")]
        int RegisterNewCompany(CompanyRegistrationInformation companyRegistrationInformation);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RegisterNewCompany", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/RegisterNewCompanyResponse")]
        IAsyncResult BeginRegisterNewCompany(CompanyRegistrationInformation companyRegistrationInformation, AsyncCallback callback, object asyncState);

        int EndRegisterNewCompany(IAsyncResult result);

        /// <summary>
        /// Registers the new user and company.
        /// </summary>
        /// <param name="userRegistrationInformation">The user registration information.</param>
        /// <param name="companyRegistrationInformation">The company registration information.</param>
        /// <returns></returns>
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RegisterNewUserAndCompany", ReplyAction = "http://tempuri.org/IMainModuleService/RegisterNewUserAndCompanyResponse")]
        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/RegisterNewUserAndCompanyFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        bool RegisterNewUserAndCompany(UserInformation userRegistrationInformation, CompanyRegistrationInformation companyRegistrationInformation);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RegisterNewUserAndCompany", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/RegisterNewUserAndCompanyResponse")]
        IAsyncResult BeginRegisterNewUserAndCompany(UserInformation userRegistrationInformation, CompanyRegistrationInformation companyRegistrationInformation, AsyncCallback callback, object asyncState);

        bool EndRegisterNewUserAndCompany(IAsyncResult result);

        /// <summary>
        /// Purchases the voucher.
        /// </summary>
        /// <param name="voucherOrderInformation">The voucher order information.</param>
        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/PurchaseVoucherFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/PurchaseVoucher", ReplyAction = "http://tempuri.org/IMainModuleService/PurchaseVoucherResponse")]
        void PurchaseVoucher(VoucherOrderInformation voucherOrderInformation);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/PurchaseVoucher", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/PurchaseVoucherResponse")]
        IAsyncResult BeginPurchaseVoucher(VoucherOrderInformation voucherOrderInformation, AsyncCallback callback, object asyncState);

        void EndPurchaseVoucher(IAsyncResult result);

        /// <summary>
        /// Adds the voucher by code.
        /// </summary>
        /// <param name="voucherCode">The voucher code.</param>
        /// <param name="companyID">The company ID.</param>
        /// <returns></returns>
        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/AddVoucherByCodeFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/AddVoucherByCode", ReplyAction = "http://tempuri.org/IMainModuleService/AddVoucherByCodeResponse")]
        string AddVoucherByCode(string voucherCode, int companyID);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/AddVoucherByCode", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/AddVoucherByCodeResponse")]
        IAsyncResult BeginAddVoucherByCode(string voucherCode, int companyID, AsyncCallback callback, object asyncState);

        string EndAddVoucherByCode(IAsyncResult result);

        /// <summary>
        /// Redeems the voucher.
        /// </summary>
        /// <param name="voucherUsageInformation">The voucher usage information.</param>
        /// <returns></returns>
        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/RedeemVoucherFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RedeemVoucher", ReplyAction = "http://tempuri.org/IMainModuleService/RedeemVoucherResponse")]
        string RedeemVoucher(VoucherUsageInformation voucherUsageInformation);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RedeemVoucher", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/RedeemVoucherResponse")]
        IAsyncResult BeginRedeemVoucher(VoucherUsageInformation voucherUsageInformation, AsyncCallback callback, object asyncState);

        string EndRedeemVoucher(IAsyncResult result);

        /// <summary>
        /// Gets the voucher types.
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetVoucherTypes", ReplyAction = "http://tempuri.org/IMainModuleService/GetVoucherTypesResponse")]
        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/GetVoucherTypesFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        VoucherTypeDetails[] GetVoucherTypes();

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetVoucherTypes", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/GetVoucherTypesResponse")]
        IAsyncResult BeginGetVoucherTypes(AsyncCallback callback, object asyncState);

        VoucherTypeDetails[] EndGetVoucherTypes(IAsyncResult result);

        /// <summary>
        /// Gets the user details.
        /// </summary>
        /// <returns></returns>
        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/GetUserDetailsFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetUserDetails", ReplyAction = "http://tempuri.org/IMainModuleService/GetUserDetailsResponse")]
        UserDetailInformation GetUserDetails();

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetUserDetails", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/GetUserDetailsResponse")]
        IAsyncResult BeginGetUserDetails(AsyncCallback callback, object asyncState);

        UserDetailInformation EndGetUserDetails(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/RegisterNewEREAccountFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RegisterNewEREAccount", ReplyAction = "http://tempuri.org/IMainModuleService/RegisterNewEREAccountResponse")]
        void RegisterNewEREAccount(EREAccountInformation ereAccountInformation);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RegisterNewEREAccount", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/RegisterNewEREAccountResponse")]
        IAsyncResult BeginRegisterNewEREAccount(EREAccountInformation ereAccountInformation, AsyncCallback callback, object asyncState);

        void EndRegisterNewEREAccount(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/GetEREAccountInformationFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetEREAccountInformation", ReplyAction = "http://tempuri.org/IMainModuleService/GetEREAccountInformationResponse")]
        EREAccountInformation GetEREAccountInformation(string username);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetEREAccountInformation", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/GetEREAccountInformationResponse")]
        IAsyncResult BeginGetEREAccountInformation(string username, AsyncCallback callback, object asyncState);

        EREAccountInformation EndGetEREAccountInformation(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/DisableEREAccountFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/DisableEREAccount", ReplyAction = "http://tempuri.org/IMainModuleService/DisableEREAccountResponse")]
        void DisableEREAccount(EREAccountInformation ereAccountInformation);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/DisableEREAccount", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/DisableEREAccountResponse")]
        IAsyncResult BeginDisableEREAccount(EREAccountInformation ereAccountInformation, AsyncCallback callback, object asyncState);

        void EndDisableEREAccount(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/GetPersonRoleInformationFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetPersonRoleInformation", ReplyAction = "http://tempuri.org/IMainModuleService/GetPersonRoleInformationResponse")]
        PersonRoleInformation GetPersonRoleInformation(int PersonID);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetPersonRoleInformation", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/GetPersonRoleInformationResponse")]
        IAsyncResult BeginGetPersonRoleInformation(int PersonID, AsyncCallback callback, object asyncState);

        PersonRoleInformation EndGetPersonRoleInformation(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/ParseIndexFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/ParseIndex", ReplyAction = "http://tempuri.org/IMainModuleService/ParseIndexResponse")]
        string ParseIndex(string clientVersion, string xml, int employeeID, string ssn);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/ParseIndex", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/ParseIndexResponse")]
        IAsyncResult BeginParseIndex(string clientVersion, string xml, int employeeID, string ssn, AsyncCallback callback, object asyncState);

        string EndParseIndex(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/ParseIndexSummaryFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/ParseIndexSummary", ReplyAction = "http://tempuri.org/IMainModuleService/ParseIndexSummaryResponse")]
        string ParseIndexSummary(string clientVersion, string xml);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/ParseIndexSummary", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/ParseIndexSummaryResponse")]
        IAsyncResult BeginParseIndexSummary(string clientVersion, string xml, AsyncCallback callback, object asyncState);

        string EndParseIndexSummary(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/ServiceCheckFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/ServiceCheck", ReplyAction = "http://tempuri.org/IMainModuleService/ServiceCheckResponse")]
        string ServiceCheck(string clientVersion);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/ServiceCheck", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/ServiceCheckResponse")]
        IAsyncResult BeginServiceCheck(string clientVersion, AsyncCallback callback, object asyncState);

        string EndServiceCheck(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/GetRemainingUsageCountFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetRemainingUsageCount", ReplyAction = "http://tempuri.org/IMainModuleService/GetRemainingUsageCountResponse")]
        int GetRemainingUsageCount(int companyID);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetRemainingUsageCount", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/GetRemainingUsageCountResponse")]
        IAsyncResult BeginGetRemainingUsageCount(int companyID, AsyncCallback callback, object asyncState);

        int EndGetRemainingUsageCount(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/IsAvailableUsernameFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/IsAvailableUsername", ReplyAction = "http://tempuri.org/IMainModuleService/IsAvailableUsernameResponse")]
        bool IsAvailableUsername(string username);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/IsAvailableUsername", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/IsAvailableUsernameResponse")]
        IAsyncResult BeginIsAvailableUsername(string username, AsyncCallback callback, object asyncState);

        bool EndIsAvailableUsername(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/CreateCustomerProfileFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/CreateCustomerProfile", ReplyAction = "http://tempuri.org/IMainModuleService/CreateCustomerProfileResponse")]
        string CreateCustomerProfile(PaymentRegistrationInformation customerProfile);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/CreateCustomerProfile", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/CreateCustomerProfileResponse")]
        IAsyncResult BeginCreateCustomerProfile(PaymentRegistrationInformation customerProfile, AsyncCallback callback, object asyncState);

        string EndCreateCustomerProfile(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/AddCreditCardPaymentProfileFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/AddCreditCardPaymentProfile", ReplyAction = "http://tempuri.org/IMainModuleService/AddCreditCardPaymentProfileResponse")]
        int AddCreditCardPaymentProfile(CreditCardPaymentProfileInformation paymentProfile);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/AddCreditCardPaymentProfile", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/AddCreditCardPaymentProfileResponse")]
        IAsyncResult BeginAddCreditCardPaymentProfile(CreditCardPaymentProfileInformation paymentProfile, AsyncCallback callback, object asyncState);

        int EndAddCreditCardPaymentProfile(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/DeleteCreditCardPaymentProfileFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/DeleteCreditCardPaymentProfile", ReplyAction = "http://tempuri.org/IMainModuleService/DeleteCreditCardPaymentProfileResponse")]
        bool DeleteCreditCardPaymentProfile(int paymentProfileID);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/DeleteCreditCardPaymentProfile", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/DeleteCreditCardPaymentProfileResponse")]
        IAsyncResult BeginDeleteCreditCardPaymentProfile(int paymentProfileID, AsyncCallback callback, object asyncState);

        bool EndDeleteCreditCardPaymentProfile(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/GetCreditCardPaymentProfilesFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetCreditCardPaymentProfiles", ReplyAction = "http://tempuri.org/IMainModuleService/GetCreditCardPaymentProfilesResponse")]
        CreditCardPaymentProfileInformation[] GetCreditCardPaymentProfiles(int companyID);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetCreditCardPaymentProfiles", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/GetCreditCardPaymentProfilesResponse")]
        IAsyncResult BeginGetCreditCardPaymentProfiles(int companyID, AsyncCallback callback, object asyncState);

        CreditCardPaymentProfileInformation[] EndGetCreditCardPaymentProfiles(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/DeleteClientBySSNHashFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/DeleteClientBySSNHash", ReplyAction = "http://tempuri.org/IMainModuleService/DeleteClientBySSNHashResponse")]
        bool DeleteClientBySSNHash(string ssnHash);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/DeleteClientBySSNHash", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/DeleteClientBySSNHashResponse")]
        IAsyncResult BeginDeleteClientBySSNHash(string ssnHash, AsyncCallback callback, object asyncState);

        bool EndDeleteClientBySSNHash(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/ResetPasswordFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/ResetPassword", ReplyAction = "http://tempuri.org/IMainModuleService/ResetPasswordResponse")]
        bool ResetPassword(string code, string password);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/ResetPassword", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/ResetPasswordResponse")]
        IAsyncResult BeginResetPassword(string code, string password, AsyncCallback callback, object asyncState);

        bool EndResetPassword(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/RequestPasswordResetFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RequestPasswordReset", ReplyAction = "http://tempuri.org/IMainModuleService/RequestPasswordResetResponse")]
        bool RequestPasswordReset(string username);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RequestPasswordReset", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/RequestPasswordResetResponse")]
        IAsyncResult BeginRequestPasswordReset(string username, AsyncCallback callback, object asyncState);

        bool EndRequestPasswordReset(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/RequestChangeEmailFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RequestChangeEmail", ReplyAction = "http://tempuri.org/IMainModuleService/RequestChangeEmailResponse")]
        bool RequestChangeEmail(int personID, string email);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/RequestChangeEmail", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/RequestChangeEmailResponse")]
        IAsyncResult BeginRequestChangeEmail(int personID, string email, AsyncCallback callback, object asyncState);

        bool EndRequestChangeEmail(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/ConfirmEmailChangeFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/ConfirmEmailChange", ReplyAction = "http://tempuri.org/IMainModuleService/ConfirmEmailChangeResponse")]
        bool ConfirmEmailChange(string code);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/ConfirmEmailChange", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/ConfirmEmailChangeResponse")]
        IAsyncResult BeginConfirmEmailChange(string code, AsyncCallback callback, object asyncState);

        bool EndConfirmEmailChange(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/DeleteCompanyAttributeFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/DeleteCompanyAttribute", ReplyAction = "http://tempuri.org/IMainModuleService/DeleteCompanyAttributeResponse")]
        void DeleteCompanyAttribute(int companyID, string key);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/DeleteCompanyAttribute", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/DeleteCompanyAttributeResponse")]
        IAsyncResult BeginDeleteCompanyAttribute(int companyID, string key, AsyncCallback callback, object asyncState);

        void EndDeleteCompanyAttribute(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/CreateUpdateCompanyAttributeFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/CreateUpdateCompanyAttribute", ReplyAction = "http://tempuri.org/IMainModuleService/CreateUpdateCompanyAttributeResponse")]
        void CreateUpdateCompanyAttribute(int companyID, Attribute attribute);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/CreateUpdateCompanyAttribute", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/CreateUpdateCompanyAttributeResponse")]
        IAsyncResult BeginCreateUpdateCompanyAttribute(int companyID, Attribute attribute, AsyncCallback callback, object asyncState);

        void EndCreateUpdateCompanyAttribute(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/GetCompanyAttributesFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetCompanyAttributes", ReplyAction = "http://tempuri.org/IMainModuleService/GetCompanyAttributesResponse")]
        Attribute[] GetCompanyAttributes(int companyID);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetCompanyAttributes", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/GetCompanyAttributesResponse")]
        IAsyncResult BeginGetCompanyAttributes(int companyID, AsyncCallback callback, object asyncState);

        Attribute[] EndGetCompanyAttributes(IAsyncResult result);

        [FaultContract(typeof(FenrorixFault), Action = "http://tempuri.org/IMainModuleService/GetUsageHistoryFenrorixFaultFault", Name = "FenrorixFault", Namespace = "http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetUsageHistory", ReplyAction = "http://tempuri.org/IMainModuleService/GetUsageHistoryResponse")]
        VoucherUsageInformation[] GetUsageHistory(int companyID, int month, int year);

        [OperationContract(Action = "http://tempuri.org/IMainModuleService/GetUsageHistory", AsyncPattern = true, ReplyAction = "http://tempuri.org/IMainModuleService/GetUsageHistoryResponse")]
        IAsyncResult BeginGetUsageHistory(int companyID, int month, int year, AsyncCallback callback, object asyncState);

        VoucherUsageInformation[] EndGetUsageHistory(IAsyncResult result);
    }
}
