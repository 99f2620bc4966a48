/*
 * Holds the status and error fields shared by each response interface that extends it. These are
 * the raw text, an error message, numeric codes, an enum code, a description and an exception id.
 */
namespace TalriLix
{
    public interface ICTPResponseCommon
    {
        string responseText { get; set; }
        string errorMessage { get; set; }
        int statusClassCode { get; set; }
        CTPFunctionsStatusCode statusCodeEnum { get; set; }
        decimal statusCode { get; set; }
        string statusCodeDesc { get; set; }
        string exceptionId { get; set; }
    }
}
