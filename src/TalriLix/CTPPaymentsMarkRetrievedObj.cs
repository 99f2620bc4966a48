/*
 * Identifies a single payment by id, together with its key, for a mark-retrieved request.
 */
using System;

namespace TalriLix
{
    public class CTPPaymentsMarkRetrievedObj : ICTPPaymentsMarkRetrievedObj
    {
        public String apiKey { get; set; }
        public string id { get; set; }
    }
}
