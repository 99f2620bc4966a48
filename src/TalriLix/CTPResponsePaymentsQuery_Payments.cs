/*
 * One payment in a payment query result, holding payer, card and bank strings, ids and a decimal
 * amount. Unlike the invoice-query payment type it has no adjustment or flags properties, and it
 * holds its invoices both as an untyped ArrayList and as a typed invoicesList.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TalriLix
{
    public class CTPResponsePaymentsQuery_Payments : ICTPResponsePaymentsQuery_Payments
    {
        public string accountName { get; set; }
        public decimal amount { get; set; }
        public string garmenixTransactionId { get; set; }
        public string bankAccountType { get; set; }
        public string ccBrand { get; set; }
        public string ccLast4 { get; set; }
        public string ccTypeCode { get; set; }
        public string ccTypeName { get; set; }
        public string companyId { get; set; }
        public string currency { get; set; }
        public string customerId { get; set; }
        public string date { get; set; }
        public Boolean isMarkedRetrieved { get; set; }
        public string id { get; set; }
        public string maskedBankAccountNumber { get; set; }
        public string maskedCcNumber { get; set; }
        public string maskedBankRoutingNumber { get; set; }
        public string paymentType { get; set; }
        /// <summary>
        /// invoices and invoicesList are separate properties, and nothing here fills one from the
        /// other, so each starts null until assigned.
        /// </summary>
        public ArrayList invoices { get; set; }
        public List<ICTPResponsePaymentsQuery_Invoices> invoicesList { get; set; }
    }
}
