/*
 * Payment query response carrying paging state and its results in two forms, an untyped ArrayList
 * and a typed List for both payments and paid invoices. This class copies nothing between each
 * pair, so each list is set on its own and either one may be null.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TalriLix
{
    public class CTPResponsePaymentsQuery : CTPResponseCommon, ICTPResponsePaymentsQuery
    {
        public int blockNumber { get; set; }
        public Boolean isEndOfSet { get; set; }
        public Int32 numItemsPerBlock { get; set; }
        public ArrayList payments { get; set; }
        public List<ICTPResponsePaymentsQuery_Payments> paymentsList { get; set; }
        public ArrayList paidInvoices { get; set; }
        public List<ICTPResponsePaidInvoices> paidInvoicesList { get; set; }
    }
}
