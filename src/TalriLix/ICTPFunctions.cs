/*
 * Declares the client operations for invoices and payments. CTPInit takes the API URL, and three
 * helpers take an invoice-create object together with products, a shipping address or a billing
 * address. The remaining methods cover one operation each, taking a request object and returning a
 * response type of their own.
 */
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace TalriLix
{
    public interface ICTPFunctions
    {
        void CTPInit(string api_url);
        void add_invoice_products(CTPInvoicesCreateObj obj, ICTPInvoiceProductsObj line_products);
        void add_invoice_shipping(CTPInvoicesCreateObj obj, ICTPInvoiceShippingObj ship_address);
        void add_invoice_billing(CTPInvoicesCreateObj obj, ICTPInvoiceBillingObj bill_address);
        CTPResponseInvoicesCreate InvoicesCreate(CTPInvoicesCreateObj obj);
        /// <summary>
        /// Update takes the same create request type as InvoicesCreate; there is no separate update
        /// object.
        /// </summary>
        CTPResponseInvoicesUpdate InvoicesUpdate(CTPInvoicesCreateObj obj);
        CTPResponseInvoicesDelete InvoicesDelete(CTPInvoicesDeleteObj obj);
        CTPResponseInvoicesGetcode InvoicesGetCode(CTPInvoicesGetcodeObj obj);
        CTPResponseInvoicesQuery InvoicesQuery(CTPInvoicesQueryObj obj);
        CTPResponsePaymentsMarkRetrieved PaymentsMarkRetrieved(CTPPaymentsMarkRetrievedObj obj);
        CTPResponsePaymentsQuery PaymentsQuery(CTPPaymentsQueryObj obj);
        CTPResponsePaymentsReverse PaymentsReverse(CTPPaymentsReverseObj obj);
        /// <summary>
        /// Takes and returns the payments-query response type, the same type PaymentsQuery returns,
        /// rather than a request object.
        /// </summary>
        CTPResponsePaymentsQuery GetPaidInvoices(CTPResponsePaymentsQuery obj);
    }
}
