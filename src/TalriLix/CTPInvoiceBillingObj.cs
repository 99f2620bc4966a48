/*
 * Plain data holder for a billing name and address, made of settable string properties that stay
 * null until a caller assigns them.
 */
namespace TalriLix
{
    public class CTPInvoiceBillingObj : ICTPInvoiceBillingObj
    {
        public string line1 { get; set; }
        public string line2 { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string postalCode { get; set; }
        public string state { get; set; }
    }
}
