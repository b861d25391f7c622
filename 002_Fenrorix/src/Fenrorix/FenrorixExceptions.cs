using System;
using System.ServiceModel;
using Fenrorix.FenrorixBusinessServices;
using Fenrorix.Misc;

namespace Fenrorix
{
    /// <summary>
    /// Exception that indicates that a transformation could not be completed.
    /// </summary>
    public class FenrorixTransformException : Exception
    {
        /// <summary>
        /// FenrorixTransformException constructor
        /// </summary>
        public FenrorixTransformException()
            : base()
        {

        }
    }

    /// <summary>
    /// Exception that indicates that the action was unable to be completed based on user access or invalid input.
    /// </summary>
    public class FenrorixServicesUserException : Exception
    {
        /// <summary>
        /// FenrorixServicesUserException constructor
        /// </summary>
        public FenrorixServicesUserException(FaultException<ExceptionDetail> ex)
            : base(ex.Detail.Message)
        {

        }
        /// <summary>
        /// FenrorixServicesUserException constructor
        /// </summary>
        public FenrorixServicesUserException(FaultException<FenrorixFault> ex)
            : base(ex.Detail.Message)
        {

        }
        /// <summary>
        /// FenrorixServicesUserException constructor
        /// </summary>
        public FenrorixServicesUserException(String message)
            : base(message)
        {

        }
    }

    /// <summary>
    /// The exceptions FenrorixServices raises: a fault from the service becomes a
    /// FenrorixServicesUserException, whose message the callers show to the user.
    /// </summary>
    public partial class FenrorixException
    {
        public const string ERROR_VOUCHER_COMMON = "The voucher could not be redeemed.";

        public static Exception CreateInvalidXhtmlException()
        {
            return new FenrorixTransformException();
        }

        /// <summary>
        /// The redeemed voucher was refused or its signature did not verify, so the conversion is not paid for.
        /// </summary>
        public static Exception CreateInvalidChecksumException()
        {
            return new NoConversionsAvailableException();
        }

        public static Exception CreateVersionCheckException()
        {
            return new FenrorixException("The version check could not be completed.");
        }

        public static Exception FromFault(FaultException<ExceptionDetail> ex)
        {
            return new FenrorixServicesUserException(ex);
        }

        public static Exception FromFault(FaultException<FenrorixFault> ex)
        {
            return new FenrorixServicesUserException(ex);
        }
    }
}
