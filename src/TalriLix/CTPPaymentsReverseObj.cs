/*
 * Same two-property shape as the mark-retrieved request, used for a payment reversal request.
 */
using System;

namespace TalriLix
{
    public class CTPPaymentsReverseObj : ICTPPaymentsReverseObj
    {
        public String apiKey { get; set; }
        public string id { get; set; }
    }
}
