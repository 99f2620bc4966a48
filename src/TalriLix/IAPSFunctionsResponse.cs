namespace TalriLix
{
    using System;
    using System.Linq;
    using System.Web;

    /// <summary>
    /// Apart from status and message, every member is a string holding a gateway answer field under
    /// a garmenix_ prefix. Numeric codes such as garmenix_response_code stay strings here and are
    /// not parsed.
    /// </summary>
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
