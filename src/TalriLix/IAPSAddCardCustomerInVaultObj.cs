namespace TalriLix
{
    /// <summary>
    /// Contract that GARMENIXAddCardCustomerInVaultObj implements. The compiler makes every
    /// implementer supply each property declared here, with both getter and setter. The doc
    /// comments are copied by hand, so wording changes must be made in both files. Code holding
    /// only this interface can still change every value.
    /// </summary>
    public interface IAPSAddCardCustomerInVaultObj
    {
        /// <summary>
        /// The card number
        /// </summary>
        string garmenix_ccnumber { get; set; }

        /// <summary>
        /// The card expiration
        /// </summary>
        string garmenix_ccexp { get; set; }

        /// <summary>
        /// The CVV of the card
        /// </summary>
        string garmenix_cvv { get; set; }

        /// <summary>
        /// The currency
        /// </summary>
        string garmenix_currency { get; set; }

        /// <summary>
        /// The first name
        /// </summary>
        string garmenix_firstname { get; set; }

        /// <summary>
        /// The last name
        /// </summary>
        string garmenix_lastname { get; set; }

        /// <summary>
        /// The address1
        /// </summary>
        string garmenix_address1 { get; set; }

        /// <summary>
        /// The address2
        /// </summary>
        string garmenix_address2 { get; set; }

        /// <summary>
        /// The city
        /// </summary>
        string garmenix_city { get; set; }

        /// <summary>
        /// The state
        /// </summary>
        string garmenix_state { get; set; }

        /// <summary>
        /// The zip
        /// </summary>
        string garmenix_zip { get; set; }

        /// <summary>
        /// The country
        /// </summary>
        string garmenix_country { get; set; }

        /// <summary>
        /// The email
        /// </summary>
        string garmenix_email { get; set; }

        /// <summary>
        /// The company
        /// </summary>
        string garmenix_company { get; set; }
    }
}
