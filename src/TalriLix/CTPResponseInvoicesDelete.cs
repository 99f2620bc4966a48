/*
 * Delete-invoice response that adds nothing to the inherited common status fields.
 */
namespace TalriLix
{
    public class CTPResponseInvoicesDelete : CTPResponseCommon, ICTPResponseInvoicesDelete
    {
    }
}
