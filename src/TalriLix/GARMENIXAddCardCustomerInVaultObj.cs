namespace TalriLix
{
    /// <summary>
    /// Card and billing details for adding a customer to the vault. Every member is a plain string
    /// auto-property with no checks, so unset fields stay null. Nothing here requires the card
    /// number, expiry or CVV to be present or well formed. It has no vault id member; the response
    /// type carries garmenix_customer_vault_id for that.
    /// </summary>
    public class GARMENIXAddCardCustomerInVaultObj : IAPSAddCardCustomerInVaultObj
    {
        /// <summary>
        /// The card number
        /// </summary>
        public string garmenix_ccnumber { get; set; }

        /// <summary>
        /// The card expiration
        /// </summary>
        public string garmenix_ccexp { get; set; }

        /// <summary>
        /// The CVV of the card
        /// </summary>
        public string garmenix_cvv { get; set; }

        /// <summary>
        /// The currency
        /// </summary>
        public string garmenix_currency { get; set; }

        /// <summary>
        /// The first name
        /// </summary>
        public string garmenix_firstname { get; set; }

        /// <summary>
        /// The last name
        /// </summary>
        public string garmenix_lastname { get; set; }

        /// <summary>
        /// The address1
        /// </summary>
        public string garmenix_address1 { get; set; }

        /// <summary>
        /// The address2
        /// </summary>
        public string garmenix_address2 { get; set; }

        /// <summary>
        /// The city
        /// </summary>
        public string garmenix_city { get; set; }

        /// <summary>
        /// The state
        /// </summary>
        public string garmenix_state { get; set; }

        /// <summary>
        /// The zip
        /// </summary>
        public string garmenix_zip { get; set; }

        /// <summary>
        /// The country
        /// </summary>
        public string garmenix_country { get; set; }

        /// <summary>
        /// The email
        /// </summary>
        public string garmenix_email { get; set; }

        /// <summary>
        /// The company
        /// </summary>
        public string garmenix_company { get; set; }
    }
}
