/*
 * Names a single payment by id, with the API key, for marking it as retrieved.
 */
namespace TalriLix
{
    public interface ICTPPaymentsMarkRetrievedObj
    {
        string apiKey { get; set; }
        string id { get; set; }
    }
}
