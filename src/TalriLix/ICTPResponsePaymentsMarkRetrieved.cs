/*
 * An empty interface: this response exposes only what ICTPResponseCommon declares.
 */
namespace TalriLix
{
    public interface ICTPResponsePaymentsMarkRetrieved : ICTPResponseCommon
    {
    }
}
