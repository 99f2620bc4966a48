/*
 * Adds the click-to-pay link code to the common response fields for an invoice update.
 */
namespace TalriLix
{
    public interface ICTPResponseInvoicesUpdate : ICTPResponseCommon
    {
        string clickToPayLinkCode { get; set; }
    }
}
