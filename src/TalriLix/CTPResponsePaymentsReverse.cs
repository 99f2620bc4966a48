/*
 * Reverse-payment response with only the inherited common status fields.
 */
namespace TalriLix
{
    public class CTPResponsePaymentsReverse : CTPResponseCommon, ICTPResponsePaymentsReverse
    {
    }
}
