/*
 * Holds filters and paging for a payment query: identifiers, a date range kept as unparsed
 * strings, a block number and block size, and a not-retrieved flag.
 */
using System;

namespace TalriLix
{
    public class CTPPaymentsQueryObj : ICTPPaymentsQueryObj
    {
        public String apiKey { get; set; }
        public string companyId { get; set; }
        public string customerId { get; set; }
        public string invoiceId { get; set; }
        /// <summary>
        /// Both paging integers default to 0 and the flag to false until set.
        /// </summary>
        public int blockNumber { get; set; }
        public int numItemsPerBlock { get; set; }
        public string minDate { get; set; }
        public string maxDate { get; set; }
        public Boolean notRetrievedOnly { get; set; }
    }
}
