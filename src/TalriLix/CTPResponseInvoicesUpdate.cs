/*
 * Update-invoice response made of the inherited status fields plus a clickToPayLinkCode string.
 */
namespace TalriLix
{
    public class CTPResponseInvoicesUpdate : CTPResponseCommon, ICTPResponseInvoicesUpdate
    {
        public string clickToPayLinkCode { get; set; }
    }
}
