namespace TalriLix
{
    /// <summary>
    /// Values are assigned explicitly, and callers may store or compare the numbers, so renumbering
    /// changes their meaning. No member is 0, so default(GARMENIXFunctionsStatusCode) matches no
    /// name.
    /// </summary>
    public enum GARMENIXFunctionsStatusCode
    {
        GARMENIX_Transaction_Approved = 1,
        GARMENIX_Transaction_Declined = 2,
        GARMENIX_Error = 3,
        Exception = -1,
        HTTP_Exception = -2,
        GARMENIX_Unknown = -3,
        Missing_Field = -4
    }

    /// <summary>
    /// status starts at 0, which no enum member names. An unfilled response is therefore distinct
    /// from every listed outcome. All string members start null.
    /// </summary>
    public class GARMENIXFunctionsResponse : IAPSFunctionsResponse
    {
        /// <summary>
        /// The status of the call
        /// </summary>
        public GARMENIXFunctionsStatusCode status { get; set; }

        /// <summary>
        /// More details about the response code
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// The response
        /// </summary>
        public string garmenix_response { get; set; }

        /// <summary>
        /// Details about the error if any
        /// </summary>
        public string garmenix_responsetext { get; set; }

        /// <summary>
        /// The authorization code
        /// </summary>
        public string garmenix_authcode { get; set; }

        /// <summary>
        /// Unique ID that identifies a transaction from other
        /// </summary>
        public string garmenix_transactionid { get; set; }

        /// <summary>
        /// Code specifying the response of the Address Verification
        /// System
        /// </summary>
        public string garmenix_avsresponse { get; set; }

        /// <summary>
        /// Code specifying the response from CVV.
        /// </summary>
        public string garmenix_cvvresponse { get; set; }

        /// <summary>
        /// User provided order id that identifies a transaction from other.
        /// </summary>
        public string garmenix_orderid { get; set; }

        /// <summary>
        /// A complete list of Response Codes can be found in Appendix 2
        /// </summary>
        public string garmenix_response_code { get; set; }

        /// <summary>
        /// Used when adding a customer to vault
        /// </summary>
        public string garmenix_customer_vault_id { get; set; }
    }
}
