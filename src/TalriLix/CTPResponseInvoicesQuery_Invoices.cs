/*
 * One invoice entry in a query result, holding its id plus its amount and remaining balance as
 * decimals.
 */
namespace TalriLix
{
    public class CTPResponseInvoicesQuery_Invoices : ICTPResponseInvoicesQuery_Invoices
    {
        public decimal amount { get; set; }
        public string invoiceId { get; set; }
        public decimal remainingBalance { get; set; }
    }
}
