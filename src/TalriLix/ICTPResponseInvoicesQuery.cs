/*
 * Describes the result of an invoice lookup: paid status, a decimal outstanding amount, and
 * untyped lists of payments and credits. It also declares element interfaces for invoices, credits
 * and payments.
 */
using System.Collections;

namespace TalriLix
{
    public interface ICTPResponseInvoicesQuery : ICTPResponseCommon
    {
        bool isPaid { get; set; }
        decimal outstandingAmount { get; set; }
        /// <summary>
        /// Both lists are ArrayLists, so their elements must be cast, and nothing here ties them to
        /// the _Payments or _Credits interfaces below.
        /// </summary>
        ArrayList payments { get; set; }
        ArrayList credits { get; set; }
    }

    /// <summary>
    /// Has the same members as ICTPResponsePaymentsQuery_Invoices but is a separate type, so one
    /// cannot be passed where the other is expected.
    /// </summary>
    public interface ICTPResponseInvoicesQuery_Invoices
    {
        decimal amount { get; set; }
        string invoiceId { get; set; }
        decimal remainingBalance { get; set; }
    }

    public interface ICTPResponseInvoicesQuery_Credits
    {
    }

    public interface ICTPResponseInvoicesQuery_Payments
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
        /// <summary>
        /// adjustment and flags appear here but not in the payments-query payment interface, which
        /// carries an invoices list instead.
        /// </summary>
        decimal adjustment { get; set; }
        decimal flags { get; set; }
        bool isMarkedRetrieved { get; set; }
        string id { get; set; }
        string maskedBankAccountNumber { get; set; }
        string maskedCcNumber { get; set; }
        string maskedBankRoutingNumber { get; set; }
        string paymentType { get; set; }
    }
}
