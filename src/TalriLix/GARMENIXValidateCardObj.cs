namespace TalriLix
{
    /// <summary>
    /// Card and billing details for a card check. The Required markers are not checked here, and
    /// unset members stay null. garmenix_ccnumber and garmenix_ccexp are plain strings. Spaces in
    /// the number, or an expiry that is not in the "01/20" form, pass through this class unchanged.
    /// garmenix_address2 and garmenix_company are the only members marked optional.
    /// </summary>
    public class GARMENIXValidateCardObj : IAPSValidateCardObj
    {
        /// <summary>
        /// Required, The credit/debit card number with no spaces .e.g. 4111111111111111 
        /// </summary>
        public string garmenix_ccnumber { get; set; }

        /// <summary>
        /// Required, The two digit month and two digit year separated by a slash (e.g. 01/20)
        /// </summary>
        public string garmenix_ccexp { get; set; }

        /// <summary>
        /// Required, The Card Validation Value (CVV) which is the three or four digit number printed either on the back or front of the card
        /// </summary>
        public string garmenix_cvv { get; set; }

        /// <summary>
        /// Required, The currency in which the user will be charged. Only currencies shown in Table 1, Row 2 in the Appendix are supported. e.g. 123
        /// </summary>
        public string garmenix_currency { get; set; }

        /// <summary>
        /// Required, The customer's first name
        /// </summary>
        public string garmenix_firstname { get; set; }

        /// <summary>
        /// Required, The customer's last name
        /// </summary>
        public string garmenix_lastname { get; set; }

        /// <summary>
        /// Required, The customer's billing address 1 of 4 user defined fields
        /// </summary>
        public string garmenix_address1 { get; set; }

        /// <summary>
        /// Optional, The customer's billing address 2 of 4 user defined fields
        /// </summary>
        public string garmenix_address2 { get; set; }

        /// <summary>
        /// Required, The customer's billing city of 4 user defined fields
        /// </summary>
        public string garmenix_city { get; set; }

        /// <summary>
        /// Required, The customer's state of 4 user defined fields
        /// </summary>
        public string garmenix_state { get; set; }

        /// <summary>
        /// Required, The customer's postal code (e.g. zip) of 4 user defined fields
        /// </summary>
        public string garmenix_zip { get; set; }

        /// <summary>
        /// Required, The customer's country of 4 user defined fields
        /// </summary>
        public string garmenix_country { get; set; }

        /// <summary>
        /// Required, The customer's email
        /// </summary>
        public string garmenix_email { get; set; }

        /// <summary>
        /// Optional, The company name of 4 user defined fields
        /// </summary>
        public string garmenix_company { get; set; }
    }
}
