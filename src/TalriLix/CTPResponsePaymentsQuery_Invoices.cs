/*
 * Invoice entry nested under a payment, holding its id plus its amount and remaining balance as
 * decimals.
 */
namespace TalriLix
{
    public class CTPResponsePaymentsQuery_Invoices : ICTPResponsePaymentsQuery_Invoices
    {
        public decimal amount { get; set; }
        public string invoiceId { get; set; }
        public decimal remainingBalance { get; set; }
    }
}
