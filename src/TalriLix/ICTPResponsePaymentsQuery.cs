/*
 * Describes a paged payments result and the types of its elements. The result holds a block
 * number, a page size and an end-of-set flag. Payments appear both as an untyped ArrayList and as
 * a typed list, and paid invoices take the same two forms. Each payment in turn carries its
 * invoices in both forms.
 */
using System.Collections;
using System.Collections.Generic;

namespace TalriLix
{
    public interface ICTPResponsePaymentsQuery : ICTPResponseCommon
    {
        int blockNumber { get; set; }
        bool isEndOfSet { get; set; }
        int numItemsPerBlock { get; set; }
        ArrayList payments { get; set; }
        /// <summary>
        /// Nothing here keeps paymentsList in step with the payments ArrayList, so a reader sees
        /// only what the implementing code put in each.
        /// </summary>
        List<ICTPResponsePaymentsQuery_Payments> paymentsList { get; set; } 
        /// <summary>
        /// Paid invoices follow the same pairing: an untyped ArrayList and a typed list of
        /// ICTPResponsePaidInvoices.
        /// </summary>
        ArrayList paidInvoices { get; set; }
        List<ICTPResponsePaidInvoices> paidInvoicesList { get; set; }
    }
    public interface ICTPResponsePaymentsQuery_Invoices
    {
        decimal amount { get; set; }
        string invoiceId { get; set; }
        decimal remainingBalance { get; set; }
    }

    public interface ICTPResponsePaymentsQuery_Payments
    {
        string accountName { get; set; }
        decimal amount { get; set; }
        string garmenixTransactionId { get; set; }
        string bankAccountType { get; set; }
        string ccBrand { get; set; }
        string ccLast4 { get; set; }
        string ccTypeCode { get; set; }
        string ccTypeName { get; set; }
        string companyId { get; set; }
        string currency { get; set; }
        string customerId { get; set; }
        string date { get; set; }
        bool isMarkedRetrieved { get; set; }
        string id { get; set; }
        string maskedBankAccountNumber { get; set; }
        string maskedCcNumber { get; set; }
        string maskedBankRoutingNumber { get; set; }
        string paymentType { get; set; }

        /// <summary>
        /// Invoices on this payment appear as an ArrayList and again as a typed list, with the same
        /// pairing as the outer payments members.
        /// </summary>
        ArrayList invoices { get; set; }
        List<ICTPResponsePaymentsQuery_Invoices> invoicesList { get; set; }
    }
}
