/*
 * Adds the click-to-pay link code to the common response fields for a get-code request.
 */
namespace TalriLix
{
    public interface ICTPResponseInvoicesGetcode : ICTPResponseCommon
    {
        string clickToPayLinkCode { get; set; }
    }
}
