namespace TalriLix
{
    public interface IAPSUpdateCardCustomerInVaultObj
    {
        string garmenix_address1 { get; set; }
        string garmenix_address2 { get; set; }
        string garmenix_ccexp { get; set; }
        string garmenix_ccnumber { get; set; }
        string garmenix_city { get; set; }
        string garmenix_company { get; set; }
        string garmenix_country { get; set; }
        string garmenix_currency { get; set; }
        string garmenix_customer_vault_id { get; set; }
        string garmenix_cvv { get; set; }
        string garmenix_email { get; set; }
        string garmenix_firstname { get; set; }
        string garmenix_lastname { get; set; }
        string garmenix_state { get; set; }
        string garmenix_zip { get; set; }
    }
}
