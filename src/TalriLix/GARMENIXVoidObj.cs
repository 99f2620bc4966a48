namespace TalriLix
{
    /// <summary>
    /// Names the transaction by garmenix_transactionid together with garmenix_customer_vault_id;
    /// both start null.
    /// </summary>
    public class GARMENIXVoidObj : IAPSVoidObj
    {
        /// <summary>
        /// Required, The Vault id that was returned in a response for the add customer to vault method
        /// </summary>
        public string garmenix_customer_vault_id { get; set; }

        /// <summary>
        /// Required, the transation id of the sale_only transaction to be voided
        /// </summary>
        public string garmenix_transactionid { get; set; }
    }
}
