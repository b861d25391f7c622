// Data contracts of IMainModuleService, written in svcutil style from their callers in
// 002_Fenrorix/src and 003_App/src: each class has only the members that code uses.
// The fault namespace is the one IMainModuleService names; the other contracts' namespace is
// inferred from it (no WSDL is in the repository).
namespace Fenrorix.FenrorixBusinessServices {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="FenrorixFault", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.FaultContract")]
    public partial class FenrorixFault : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UserInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class UserInformation : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Company { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Department { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fax { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoginName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductId { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CompanyRegistrationInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class CompanyRegistrationInformation : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Author { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Body { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Footer { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="EREAccountInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class EREAccountInformation : object {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentRegistrationInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class PaymentRegistrationInformation : object {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="VoucherOrderInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class VoucherOrderInformation : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CompanyID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EmployeeID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VoucherTypeID { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="VoucherUsageInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class VoucherUsageInformation : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Fenrorix.FenrorixBusinessServices.ClientDetailInformation Client { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EmployeeID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProgramName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Quantity { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientDetailInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class ClientDetailInformation : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ssnhash { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="VoucherTypeDetails", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class VoucherTypeDetails : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UserDetailInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class UserDetailInformation : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PersonID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="EmployeeRoleInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class EmployeeRoleInformation : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CTID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CompanyID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EMPLOYEE_NUMBER { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EmployeeID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FIRST_NAME { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LAST_NAME { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientRoleInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class ClientRoleInformation : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CLIENT_NUMBER { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CTID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FIRST_NAME { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LAST_NAME { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PersonRoleInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class PersonRoleInformation : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Fenrorix.FenrorixBusinessServices.ClientRoleInformation[] client { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Fenrorix.FenrorixBusinessServices.EmployeeRoleInformation[] employee { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CreditCardPaymentProfileInformation", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class CreditCardPaymentProfileInformation : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreditCardAccountNumber { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal LastPaymentAmount { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastPaymentDate { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nickname { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cardFirstName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cardLastName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cardMaskedNumber { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string customerPaymentProfileId { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Attribute", Namespace="http://schemas.datacontract.org/2004/07/Boomerang.DistributedServices.Core.DataContract")]
    public partial class Attribute : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
    }
}
