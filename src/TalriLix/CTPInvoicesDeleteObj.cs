/*
 * Carries the key and identifiers for an invoice-delete request, each a settable property that
 * starts null.
 */
using System;

namespace TalriLix
{
    public class CTPInvoicesDeleteObj : ICTPInvoicesDeleteObj
    {
        public String apiKey { get; set; }
        public string companyId { get; set; }
        public string customerId { get; set; }
        public string invoiceId { get; set; }
    }
}
