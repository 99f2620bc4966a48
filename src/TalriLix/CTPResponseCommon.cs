/*
 * Base of the response types here, holding response text, error details and status in several
 * forms; this class does not derive statusCode, statusClassCode or statusCodeEnum from one
 * another.
 */
using System;

namespace TalriLix
{
    public class CTPResponseCommon : ICTPResponseCommon
    {
        public string responseText { get; set; }
        public string errorMessage { get; set; }
        public int statusClassCode { get; set; }
        public CTPFunctionsStatusCode statusCodeEnum { get; set; }
        public Decimal statusCode { get; set; }
        public string statusCodeDesc { get; set; }
        public string exceptionId { get; set; }
    }
}
