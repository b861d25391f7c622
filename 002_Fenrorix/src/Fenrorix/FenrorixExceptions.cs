using System;
using System.ServiceModel;
using Fenrorix.FenrorixBusinessServices;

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
}
