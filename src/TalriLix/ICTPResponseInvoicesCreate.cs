/*
 * Adds the click-to-pay link code to the common response fields for an invoice create.
 */
namespace TalriLix
{
    public interface ICTPResponseInvoicesCreate : ICTPResponseCommon
    {
        string clickToPayLinkCode { get; set; }
    }
}
