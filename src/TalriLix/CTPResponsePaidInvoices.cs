/*
 * Stands alone rather than inheriting the common response fields, holding one paid invoice's
 * identifiers, payment type and code, and its amount and remaining balance as decimals.
 */
namespace TalriLix
{
    public class CTPResponsePaidInvoices : ICTPResponsePaidInvoices
    {
        public string customerId { get; set; }
        public string invoiceId { get; set; }
        public decimal amount { get; set; }
        public string paymentType { get; set; }
        public string paymentCode { get; set; }
        public string id { get; set; }
        public decimal remainingBalance { get; set; }
    }
}
