namespace TalriLix
{
    /// <summary>
    /// Request data for changing a vault entry named by garmenix_customer_vault_id. Every other
    /// member is marked optional and is meant to be set only when that detail changes. An unset
    /// member stays null. An empty string is a different value, and this class does not turn it
    /// into null. The card number and expiry are plain strings with no format checks.
    /// garmenix_currency is documented as three letters, such as USD, but nothing here checks its
    /// length or case.
    /// </summary>
    public class GARMENIXUpdateCardCustomerInVaultObj : IAPSUpdateCardCustomerInVaultObj
    {
        /// <summary>
        /// Required, the Vault id that was returned in a previous response
        /// </summary>
        public string garmenix_customer_vault_id { get; set; }

        /// <summary>
        /// Optional, the cc number. Include only if these details are to be updated
        /// </summary>
        public string garmenix_ccnumber { get; set; }

        /// <summary>
        /// Optional, the cc expiration. Include only if these details are to be updated
        /// </summary>
        public string garmenix_ccexp { get; set; }

        /// <summary>
        /// Optional, the CVV of the card.
        /// </summary>
        public string garmenix_cvv { get; set; }

        /// <summary>
        /// Optional, the currency of transaction, three alpha character value. e.g. USD
        /// </summary>
        public string garmenix_currency { get; set; }

        /// <summary>
        /// Optional, the first name. Include only if these details are to be updated
        /// </summary>
        public string garmenix_firstname { get; set; }

        /// <summary>
        /// Optional, the last name. Include only if these details are to be updated
        /// </summary>
        public string garmenix_lastname { get; set; }

        /// <summary>
        /// Optional, the address1. Include only if these details are to be updated
        /// </summary>
        public string garmenix_address1 { get; set; }

        /// <summary>
        /// Optional, the address2. Include only if these details are to be updated
        /// </summary>
        public string garmenix_address2 { get; set; }

        /// <summary>
        /// Optional, the city. Include only if these details are to be updated
        /// </summary>
        public string garmenix_city { get; set; }

        /// <summary>
        /// Optional, the state. Include only if these details are to be updated
        /// </summary>
        public string garmenix_state { get; set; }

        /// <summary>
        /// Optional, the zip. Include only if these details are to be updated
        /// </summary>
        public string garmenix_zip { get; set; }

        /// <summary>
        /// Optional, the country. Include only if these details are to be updated
        /// </summary>
        public string garmenix_country { get; set; }

        /// <summary>
        /// Optional, the email. Include only if these details are to be updated
        /// </summary>
        public string garmenix_email { get; set; }

        /// <summary>
        /// Optional, the company. Include only if these details are to be updated
        /// </summary>
        public string garmenix_company { get; set; }
    }
}
