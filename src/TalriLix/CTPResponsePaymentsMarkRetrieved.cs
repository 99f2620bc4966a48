/*
 * Mark-retrieved response with only the inherited common status fields.
 */
namespace TalriLix
{
    public class CTPResponsePaymentsMarkRetrieved : CTPResponseCommon, ICTPResponsePaymentsMarkRetrieved
    {
    }
}
