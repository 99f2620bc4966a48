/*
 * Filters a paged payments search by company, customer, a string date range and a not-retrieved
 * flag.
 */
namespace TalriLix
{
    public interface ICTPPaymentsQueryObj
    {
        string apiKey { get; set; }
        string companyId { get; set; }
        string customerId { get; set; }
        /// <summary>
        /// Page position and page size. The response interface has fields with the same names, plus
        /// isEndOfSet.
        /// </summary>
        int blockNumber { get; set; }
        int numItemsPerBlock { get; set; }
        string minDate { get; set; }
        string maxDate { get; set; }
        bool notRetrievedOnly { get; set; }
    }
}
