namespace TalriLix
{
    using System;
    using System.Linq;
    using System.Web;

    public enum CTPFunctionsStatusCode
    {
        Success = 10000,
        AuthorizationFailure = 20000,
        UnspecifiedSystem_Error = 30000,
        GeneralValidationError = 30001,
        AttemptToMarkPaidInvoice = 30002,
        ItemNotFound = 30003,
        MalformedException = 30004,
        AttemptToDeletePaidInvoice = 30005,
        AmountUpdated = 40001,
        LevelIIIValidationError = 50001,
        CompanyDoesNotExist = 50002,
        InvoiceAlreadyExists = 50003,
        InvoiceDoesNotExist = 50004,
        Exception = -10000,
        Missing_Field = -10001,
        HTTP_Exception = -10002,
        CTP_Unknown = -10003
    }

    public enum CTPFunctionsClassStatusCode
    {
        Success = 1,
        AuthorizationFailure = 2,
        Error = 3
    }

    public interface IAPSFunctionsResponse
    {
        /// <summary>
        /// The status of the call
        /// </summary>
        GARMENIXFunctionsStatusCode status { get; set; }

        /// <summary>
        /// More details about the response code
        /// </summary>
        string message { get; set; }

        /// <summary>
        /// The response
        /// </summary>
        string garmenix_response { get; set; }

        /// <summary>
        /// Details about the error if any
        /// </summary>
        string garmenix_responsetext { get; set; }

        /// <summary>
        /// The authorization code
        /// </summary>
        string garmenix_authcode { get; set; }

        /// <summary>
        /// Unique ID that identifies a transaction from other
        /// </summary>
        string garmenix_transactionid { get; set; }

        /// <summary>
        /// Code specifying the response of the Address Verification
        /// System
        /// </summary>
        string garmenix_avsresponse { get; set; }

        /// <summary>
        /// Code specifying the response from CVV.
        /// </summary>
        string garmenix_cvvresponse { get; set; }

        /// <summary>
        /// User provided order id that identifies a transaction from other.
        /// </summary>
        string garmenix_orderid { get; set; }

        /// <summary>
        /// A complete list of Response Codes can be found in Appendix 2
        /// </summary>
        string garmenix_response_code { get; set; }

        /// <summary>
        /// Used when adding a customer to vault
        /// </summary>
        string garmenix_customer_vault_id { get; set; }
    }
}
