/*
 * Collects the fields of an invoice-creation request in one mutable object, nesting shipping and
 * billing through their interfaces and line items in an untyped list. Nothing here checks or
 * totals values, so amount is not computed from products, tax or shippingAmount, and both dates
 * stay unparsed strings.
 */
using System;
using System.Collections;

namespace TalriLix
{
    public class CTPInvoicesCreateObj : ICTPInvoicesCreateObj
    {
        public String apiKey { get; set; }
        public double amount { get; set; }
        public string companyId { get; set; }
        public string customerId { get; set; }
        public string currency { get; set; }
        public string customerName { get; set; }
        public string invoiceId { get; set; }
        public string customerEmail { get; set; }
        public string dueDate { get; set; }
        public string invoiceDate { get; set; }
        public Boolean isLevel3 { get; set; }
        public string orderDescription { get; set; }
        public string poNumber { get; set; }
        public Boolean sendClickToPayEmail { get; set; }
        public string orderId { get; set; }
        public string shipFromPostal { get; set; }
        public double shippingAmount { get; set; }
        public string summaryCommodityCode { get; set; }
        public double tax { get; set; }
        public ICTPInvoiceShippingObj shipping { get; set; }
        public ICTPInvoiceBillingObj billing { get; set; }
        /// <summary>
        /// ArrayList does not enforce an element type, and the list stays null until assigned.
        /// </summary>
        public ArrayList products { get; set; }
    }
}
