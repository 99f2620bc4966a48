/*
 * Identifies the invoice to look up, using the same four fields as the delete and get-code
 * requests.
 */
namespace TalriLix
{
    public interface ICTPInvoicesQueryObj
    {
        string apiKey { get; set; }
        string companyId { get; set; }
        string invoiceId { get; set; }
        string customerId { get; set; }
    }
}
