/*
 * Describes one paid-invoice row with customer, invoice, amount, payment type, payment code, id
 * and remaining balance, all amounts decimal.
 */
namespace TalriLix
{
    public interface ICTPResponsePaidInvoices
    {
        string customerId { get; set; }
        string invoiceId { get; set; }
        decimal amount { get; set; }
        string paymentType { get; set; }
        string paymentCode { get; set; }
        string id { get; set; }
        decimal remainingBalance { get; set; }
    }
}
