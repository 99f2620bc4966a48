namespace TalriLix
{
    public interface IAPSVoidObj
    {
        string garmenix_customer_vault_id { get; set; }
        string garmenix_transactionid { get; set; }
    }
}
