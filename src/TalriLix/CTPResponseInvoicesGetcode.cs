/*
 * Getcode response made of the inherited status fields plus a clickToPayLinkCode string.
 */
namespace TalriLix
{
    public class CTPResponseInvoicesGetcode : CTPResponseCommon, ICTPResponseInvoicesGetcode
    {
        public string clickToPayLinkCode { get; set; }
    }
}
