/*
 * Invoice query response that adds a paid flag, a decimal outstanding amount, and two untyped
 * lists of payments and credits that start null.
 */
using System.Collections;


namespace TalriLix
{
    public class CTPResponseInvoicesQuery : CTPResponseCommon, ICTPResponseInvoicesQuery
    {
        public bool isPaid { get; set; }
        public decimal outstandingAmount { get; set; }
        public ArrayList payments { get; set; }
        public ArrayList credits { get; set; }
    
    }
}
