// Does the host's part: creates GARMENIXFunctions and CTPFunctions and calls them, as the ERP does.
// Usage: mono HostExample.exe <base URL of the stand-ins> <gateway username> <gateway password> <CTP apiKey> <CTP companyId>
using System;
using TalriLix;

namespace HostExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Exactly five arguments are read by position with no check, so running with fewer
            // throws IndexOutOfRangeException before any call is made.
            string url = args[0], username = args[1], password = args[2], apiKey = args[3], companyId = args[4];

            GARMENIXFunctions garmenix = new GARMENIXFunctions();
            garmenix.GARMENIXInit(username, password, url + "gateway");
            // The expiry is month 12 followed by the last two digits of next year, so the test
            // card has not yet expired.
            GARMENIXFunctionsResponse added = garmenix.AddCardCustomerToVault(new GARMENIXAddCardCustomerInVaultObj
            {
                garmenix_ccnumber = "4111111111111111", garmenix_ccexp = "12" + (DateTime.Today.Year + 1) % 100, garmenix_currency = "USD",
                garmenix_firstname = "Ada", garmenix_lastname = "Lovelace", garmenix_address1 = "1 Main St", garmenix_city = "Springfield",
                garmenix_state = "IL", garmenix_zip = "62701", garmenix_country = "US"
            });
            Console.WriteLine("Vault add: " + added.status + " " + added.message + ", customer_vault_id " + added.garmenix_customer_vault_id);
            // The sale charges the vault id returned by the add above, so the vault call must come
            // first.
            GARMENIXFunctionsResponse sold = garmenix.Sale(new GARMENIXSaleObj { garmenix_customer_vault_id = added.garmenix_customer_vault_id, garmenix_amount = 120, garmenix_currency = "USD", garmenix_orderid = "SO-1001" });
            Console.WriteLine("Sale: " + sold.status + " " + sold.message + ", transactionid " + sold.garmenix_transactionid + ", authcode " + sold.garmenix_authcode);

            CTPFunctions ctp = new CTPFunctions();
            CTPInvoicesCreateObj invoice = new CTPInvoicesCreateObj { apiKey = apiKey, companyId = companyId, invoiceId = "INV-1001", customerId = "CUST-1", customerName = "Ada Lovelace", currency = "USD", amount = 120 };
            // The one line item, 2 at 60, adds up to the invoice amount of 120, which also matches
            // the earlier sale.
            ctp.add_invoice_products(invoice, new CTPInvoiceProductsObj { sku = "WIDGET", description = "Widget", quantity = 2, unitPrice = 60, extendedPrice = 120 });
            // The same CTPFunctions instance is pointed at a new endpoint before each call, so
            // CTPInit must run before InvoicesCreate and again before InvoicesQuery.
            ctp.CTPInit(url + "ctp/invoices/create");
            CTPResponseInvoicesCreate created = ctp.InvoicesCreate(invoice);
            Console.WriteLine("Invoice create: " + created.statusCodeEnum + " " + created.statusCodeDesc + " " + created.errorMessage + ", clickToPayLinkCode " + created.clickToPayLinkCode);
            ctp.CTPInit(url + "ctp/invoices/query");
            // The query uses the same invoiceId and customerId as the create call.
            CTPResponseInvoicesQuery queried = ctp.InvoicesQuery(new CTPInvoicesQueryObj { apiKey = apiKey, companyId = companyId, invoiceId = "INV-1001", customerId = "CUST-1" });
            Console.WriteLine("Invoice query: " + queried.statusCodeEnum + " " + queried.statusCodeDesc + " " + queried.errorMessage + ", outstandingAmount " + queried.outstandingAmount + ", isPaid " + queried.isPaid);
        }
    }
}
