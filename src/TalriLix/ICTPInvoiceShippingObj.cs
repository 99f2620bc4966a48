/*
 * Defines the shipping name and address for an invoice, with the same members as the billing
 * address interface.
 */
namespace TalriLix
{
    public interface ICTPInvoiceShippingObj
    {
        string line1 { get; set; }
        string line2 { get; set; }
        string city { get; set; }
        string country { get; set; }
        string firstName { get; set; }
        string lastName { get; set; }
        string postalCode { get; set; }
        string state { get; set; }
    }
}
