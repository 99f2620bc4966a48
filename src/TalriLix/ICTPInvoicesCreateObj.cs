/*
 * Holds the credentials, customer, amount and date fields of an invoice. It also carries level-3
 * order fields, a billing address, a shipping address and a product list.
 */
using System.Collections;

namespace TalriLix
{
    public interface ICTPInvoicesCreateObj
    {
        string apiKey { get; set; }
        string companyId { get; set; }
        string currency { get; set; }
        string invoiceId { get; set; }
        string customerId { get; set; }
        string customerName { get; set; }
        double amount { get; set; }
        string customerEmail { get; set; }
        /// <summary>
        /// Dates are plain strings, and this interface does not fix their format.
        /// </summary>
        string dueDate { get; set; }
        string invoiceDate { get; set; }
        bool isLevel3 { get; set; }
        string orderId { get; set; }
        string orderDescription { get; set; }
        string poNumber { get; set; }
        bool sendClickToPayEmail { get; set; }
        string shipFromPostal { get; set; }
        double shippingAmount { get; set; }
        string summaryCommodityCode { get; set; }
        double tax { get; set; }

        ICTPInvoiceBillingObj billing { get; set; }
        ICTPInvoiceShippingObj shipping { get; set; }
        /// <summary>
        /// Held as an untyped ArrayList, so nothing here requires its entries to be
        /// ICTPInvoiceProductsObj, and readers must cast each one.
        /// </summary>
        ArrayList products { get; set; }
    }
}
