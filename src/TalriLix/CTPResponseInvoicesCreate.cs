/*
 * Create-invoice response made of the inherited common status fields plus a clickToPayLinkCode
 * string.
 */
namespace TalriLix
{
    public class CTPResponseInvoicesCreate : CTPResponseCommon, ICTPResponseInvoicesCreate
    {
        public string clickToPayLinkCode { get; set; }
    }
}
