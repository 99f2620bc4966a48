/*
 * Names a single payment by id, with the API key, for the reverse operation.
 */
namespace TalriLix
{
    public interface ICTPPaymentsReverseObj
    {
        string apiKey { get; set; }
        string id { get; set; }
    }
}
