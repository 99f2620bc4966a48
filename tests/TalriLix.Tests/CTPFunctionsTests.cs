/*
 * Runs CTPFunctions against server.BaseUrl from the base class, one operation per test. Each test
 * builds a request with the shared ApiKey and CompanyId, sends it through CTPFunctions and checks
 * the typed response's status enum, description, class code and data. Payments are posted straight
 * to the server's pay path, outside CTPFunctions, so the invoice and payment queries have
 * something to report. Two tests point CTPFunctions at a URL built from FreePort to see what it
 * returns when no answer comes back.
 */
using System.Collections.Generic;
using System.Net;
using System.Web.Script.Serialization;
using Xunit;

namespace TalriLix.Tests
{
    public class CTPFunctionsTests : StandInTests
    {
        /// <summary>
        /// xUnit makes a new instance of this class for each test, so every test starts with its
        /// own CTPFunctions, and At re-points it at one operation's URL before each call.
        /// </summary>
        private readonly CTPFunctions ctp = new CTPFunctions();

        private CTPFunctions At(string path)
        {
            ctp.CTPInit(server.BaseUrl + "ctp/" + path);
            return ctp;
        }

        /// <summary>
        /// Builds a complete create request for CUST-1 in USD, with dueDate as yyyyMMdd text; the
        /// same customerId is sent by Query, Payments and the delete requests.
        /// </summary>
        private static CTPInvoicesCreateObj Invoice(string invoiceId, double amount)
        {
            return new CTPInvoicesCreateObj { apiKey = ApiKey, companyId = CompanyId, invoiceId = invoiceId, customerId = "CUST-1", customerName = "Ada Lovelace", currency = "USD", amount = amount, dueDate = "20270131" };
        }

        private string Create(string invoiceId, double amount)
        {
            // Fails the test unless the answer is Success, so a duplicate invoiceId stops the
            // caller here; the returned link code is what Pay needs.
            CTPResponseInvoicesCreate created = At("invoices/create").InvoicesCreate(Invoice(invoiceId, amount));
            Assert.Equal(CTPFunctionsStatusCode.Success, created.statusCodeEnum);
            return created.clickToPayLinkCode;
        }

        // The customer pays through the click-to-pay link, which is not part of TalriLix: the stand-in's own path.
        private string Pay(string code, decimal amount)
        {
            JavaScriptSerializer json = new JavaScriptSerializer();
            // The ccTypeCode sent here comes back as paymentCode in a payments query, as the
            // grouping test asserts.
            string body = json.Serialize(new Dictionary<string, object> { { "clickToPayLinkCode", code }, { "amount", amount }, { "paymentType", "CC" }, { "ccTypeCode", "VISA" }, { "ccLast4", "1111" } });
            using (WebClient client = new WebClient())
            {
                // A refused payment answers without an id, so this indexer then throws
                // KeyNotFoundException instead of returning null.
                return (string)json.Deserialize<Dictionary<string, object>>(client.UploadString(server.BaseUrl + "ctp/pay", body))["id"];
            }
        }

        private CTPResponseInvoicesQuery Query(string invoiceId)
        {
            return At("invoices/query").InvoicesQuery(new CTPInvoicesQueryObj { apiKey = ApiKey, companyId = CompanyId, invoiceId = invoiceId, customerId = "CUST-1" });
        }

        private CTPResponsePaymentsQuery Payments(bool notRetrievedOnly)
        {
            // With notRetrievedOnly true, payments already marked retrieved are left out, as the
            // mark-retrieved test asserts.
            return At("payments/query").PaymentsQuery(new CTPPaymentsQueryObj { apiKey = ApiKey, companyId = CompanyId, customerId = "CUST-1", notRetrievedOnly = notRetrievedOnly });
        }

        [Fact]
        public void InvoicesCreateWithProductsShippingAndBilling()
        {
            CTPInvoicesCreateObj invoice = Invoice("INV-1", 120);
            ctp.add_invoice_products(invoice, new CTPInvoiceProductsObj { sku = "WIDGET", description = "Widget", quantity = 2, unitPrice = 50, extendedPrice = 100 });
            ctp.add_invoice_products(invoice, new CTPInvoiceProductsObj { sku = "SHIP", quantity = 1, unitPrice = 20, extendedPrice = 20 });
            ctp.add_invoice_shipping(invoice, new CTPInvoiceShippingObj { firstName = "Ada", line1 = "1 Main St", city = "Springfield", postalCode = "62701" });
            ctp.add_invoice_billing(invoice, new CTPInvoiceBillingObj { firstName = "Ada", line1 = "2 Bank St", city = "Springfield" });
            CTPResponseInvoicesCreate created = At("invoices/create").InvoicesCreate(invoice);
            Assert.Equal(CTPFunctionsStatusCode.Success, created.statusCodeEnum);
            Assert.Equal("Success.", created.statusCodeDesc);
            Assert.Equal(1, created.statusClassCode);
            Assert.False(string.IsNullOrEmpty(created.clickToPayLinkCode));
            // With no payments yet, the outstanding amount equals the whole 120.
            Assert.Equal(120m, Query("INV-1").outstandingAmount);
            // InvoicesCreate rewrote the request object's dueDate in place, from yyyyMMdd text to
            // an ISO 8601 UTC timestamp at midnight, so a reused object no longer holds the value
            // the caller set.
            Assert.Equal("2027-01-31T00:00:00.0000000Z", invoice.dueDate);
            // Two ids that differ only in an accented letter must be kept as separate invoices;
            // Create's assert fails if the second is taken for a duplicate of the first.
            Create("INV-É", 10);
            Create("INV-È", 10);
        }

        [Fact]
        public void RequestsCarryOnlyTheFieldsThatAreSet()
        {
            CTPInvoicesCreateObj invoice = Invoice("INV-1", 10);
            ctp.add_invoice_shipping(invoice, new CTPInvoiceShippingObj { city = "Springfield" });
            ctp.add_invoice_products(invoice, new CTPInvoiceProductsObj { sku = "WIDGET" });
            // No request is sent: the object is serialized locally with RemoveNullProperties, so
            // the assertions can check the JSON text itself.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.RegisterConverters(new[] { new RemoveNullProperties() });
            string sent = serializer.Serialize(invoice);
            // Billing was never added, so it is absent rather than null, while shipping and the
            // product keep only the one property set on each.
            Assert.DoesNotContain("null", sent);
            Assert.DoesNotContain("billing", sent);
            Assert.Contains("\"shipping\":{\"city\":\"Springfield\"}", sent);
            Assert.Contains("\"sku\":\"WIDGET\"", sent);
            Assert.DoesNotContain("description", sent);
        }

        [Fact]
        public void InvoicesUpdate()
        {
            string code = Create("INV-1", 100);
            // Update takes the same CTPInvoicesCreateObj as create; sending amount 80 for INV-1
            // must keep the link code from create and bring the outstanding amount from 100 down
            // to 80.
            CTPInvoicesCreateObj invoice = Invoice("INV-1", 80);
            CTPResponseInvoicesUpdate updated = At("invoices/update").InvoicesUpdate(invoice);
            Assert.Equal(CTPFunctionsStatusCode.Success, updated.statusCodeEnum);
            Assert.Equal(code, updated.clickToPayLinkCode);
            Assert.Equal(80m, Query("INV-1").outstandingAmount);
        }

        [Fact]
        public void InvoicesDelete()
        {
            Create("INV-1", 100);
            CTPInvoicesDeleteObj delete = new CTPInvoicesDeleteObj { apiKey = ApiKey, companyId = CompanyId, invoiceId = "INV-1", customerId = "CUST-1" };
            Assert.Equal(CTPFunctionsStatusCode.Success, At("invoices/delete").InvoicesDelete(delete).statusCodeEnum);
            // Once the invoice is deleted, querying the same id gives InvoiceDoesNotExist.
            Assert.Equal(CTPFunctionsStatusCode.InvoiceDoesNotExist, Query("INV-1").statusCodeEnum);
        }

        [Fact]
        public void InvoicesGetCode()
        {
            string code = Create("INV-1", 100);
            CTPResponseInvoicesGetcode got = At("invoices/getcode").InvoicesGetCode(new CTPInvoicesGetcodeObj { apiKey = ApiKey, companyId = CompanyId, invoiceId = "INV-1", customerId = "CUST-1" });
            Assert.Equal(CTPFunctionsStatusCode.Success, got.statusCodeEnum);
            // getcode returns the link code that create handed out, not a new one.
            Assert.Equal(code, got.clickToPayLinkCode);
        }

        [Fact]
        public void InvoicesQueryAfterAPayment()
        {
            // This pays 40 of 100, so the query should show 100 - 40 = 60 outstanding, isPaid
            // false, one payment and no credits.
            Pay(Create("INV-1", 100), 40);
            CTPResponseInvoicesQuery queried = Query("INV-1");
            Assert.Equal(CTPFunctionsStatusCode.Success, queried.statusCodeEnum);
            Assert.False(queried.isPaid);
            Assert.Equal(60m, queried.outstandingAmount);
            Assert.Single(queried.payments);
            Assert.Empty(queried.credits);
        }

        [Fact]
        public void PaymentsQueryGroupsThePaymentsOfAnInvoice()
        {
            string code = Create("INV-1", 100);
            string first = Pay(code, 30), second = Pay(code, 20);
            Pay(Create("INV-2", 10), 10);
            CTPResponsePaymentsQuery queried = Payments(false);
            Assert.Equal(CTPFunctionsStatusCode.Success, queried.statusCodeEnum);
            Assert.True(queried.isEndOfSet);
            // paymentsList has one entry per payment, so 3, and paidInvoicesList one per invoice,
            // so 2, with the two payments of INV-1 merged into a single entry.
            Assert.Equal(3, queried.paymentsList.Count);
            Assert.Equal(2, queried.paidInvoicesList.Count);
            ICTPResponsePaidInvoices paid = queried.paidInvoicesList[0];
            Assert.Equal("INV-1", paid.invoiceId);
            // The merged entry sums 30 + 20 = 50, joins the two payment ids with a comma in paying
            // order and reports 100 - 50 = 50 still due; INV-2, paid 10 of 10, has 0 left.
            Assert.Equal(50m, paid.amount);
            Assert.Equal(first + "," + second, paid.id);
            Assert.Equal(50m, paid.remainingBalance);
            Assert.Equal("VISA", paid.paymentCode);
            Assert.Equal(0m, queried.paidInvoicesList[1].remainingBalance);
        }

        [Fact]
        public void PaymentsMarkRetrieved()
        {
            string code = Create("INV-1", 100);
            string retrieved = Pay(code, 30), other = Pay(code, 20);
            // Only the 30 payment is marked, so a not-retrieved-only query must list just the 20
            // one.
            CTPResponsePaymentsMarkRetrieved marked = At("payments/markretrieved").PaymentsMarkRetrieved(new CTPPaymentsMarkRetrievedObj { apiKey = ApiKey, id = retrieved });
            Assert.Equal(CTPFunctionsStatusCode.Success, marked.statusCodeEnum);
            CTPResponsePaymentsQuery left = Payments(true);
            Assert.Equal(other, Assert.Single(left.paymentsList).id);
        }

        [Fact]
        public void PaymentsReverse()
        {
            string id = Pay(Create("INV-1", 100), 40);
            CTPResponsePaymentsReverse reversed = At("payments/reverse").PaymentsReverse(new CTPPaymentsReverseObj { apiKey = ApiKey, id = id });
            Assert.Equal(CTPFunctionsStatusCode.Success, reversed.statusCodeEnum);
            // Reversing the 40 payment brings the outstanding amount back to the full 100, and a
            // second reverse of the same id gives ItemNotFound.
            Assert.Equal(100m, Query("INV-1").outstandingAmount);
            CTPResponsePaymentsReverse again = At("payments/reverse").PaymentsReverse(new CTPPaymentsReverseObj { apiKey = ApiKey, id = id });
            Assert.Equal(CTPFunctionsStatusCode.ItemNotFound, again.statusCodeEnum);
        }

        [Fact]
        public void MissingFieldIsNotSent()
        {
            // This URL is built the same way as the one that gives HTTP_Exception in the last
            // test, so getting Missing_Field here shows the field check runs before any request
            // goes out.
            ctp.CTPInit("http://127.0.0.1:" + FreePort() + "/ctp/invoices/create");
            CTPInvoicesCreateObj invoice = Invoice("INV-1", 100);
            invoice.customerName = null;
            CTPResponseInvoicesCreate created = ctp.InvoicesCreate(invoice);
            Assert.Equal(CTPFunctionsStatusCode.Missing_Field, created.statusCodeEnum);
            Assert.Equal("Missing field: customerName", created.errorMessage);
            // A reverse request that carries only apiKey is refused in the same way.
            Assert.Equal(CTPFunctionsStatusCode.Missing_Field, ctp.PaymentsReverse(new CTPPaymentsReverseObj { apiKey = ApiKey }).statusCodeEnum);
        }

        [Fact]
        public void InvoiceAlreadyExistsOrDoesNotExistOrIsPaid()
        {
            // Paying the full 100 marks INV-1 paid, which both the delete refusal and the final
            // isPaid check depend on.
            Pay(Create("INV-1", 100), 100);
            CTPResponseInvoicesCreate twice = At("invoices/create").InvoicesCreate(Invoice("INV-1", 100));
            Assert.Equal(CTPFunctionsStatusCode.InvoiceAlreadyExists, twice.statusCodeEnum);
            Assert.Equal("Invoice already exists.", twice.statusCodeDesc);
            // InvoiceAlreadyExists falls in class 3, the error class.
            Assert.Equal(3, twice.statusClassCode);
            Assert.Equal(CTPFunctionsStatusCode.InvoiceDoesNotExist, At("invoices/update").InvoicesUpdate(Invoice("INV-9", 100)).statusCodeEnum);
            CTPInvoicesDeleteObj delete = new CTPInvoicesDeleteObj { apiKey = ApiKey, companyId = CompanyId, invoiceId = "INV-1", customerId = "CUST-1" };
            Assert.Equal(CTPFunctionsStatusCode.AttemptToDeletePaidInvoice, At("invoices/delete").InvoicesDelete(delete).statusCodeEnum);
            Assert.True(Query("INV-1").isPaid);
        }

        [Fact]
        public void WrongApiKeyOrCompany()
        {
            CTPInvoicesCreateObj invoice = Invoice("INV-1", 100);
            invoice.apiKey = "wrong";
            CTPResponseInvoicesCreate refused = At("invoices/create").InvoicesCreate(invoice);
            Assert.Equal(CTPFunctionsStatusCode.AuthorizationFailure, refused.statusCodeEnum);
            // A wrong apiKey maps to class 2, and the answer still carries an error message.
            Assert.Equal(2, refused.statusClassCode);
            Assert.False(string.IsNullOrEmpty(refused.errorMessage));
            // With the right key but the wrong companyId, the payments query answers
            // CompanyDoesNotExist.
            CTPPaymentsQueryObj other_company = new CTPPaymentsQueryObj { apiKey = ApiKey, companyId = "company-2" };
            Assert.Equal(CTPFunctionsStatusCode.CompanyDoesNotExist, At("payments/query").PaymentsQuery(other_company).statusCodeEnum);
        }

        [Fact]
        public void UnreachableUrlGivesHttpException()
        {
            ctp.CTPInit("http://127.0.0.1:" + FreePort() + "/ctp/invoices/create");
            CTPResponseInvoicesCreate created = ctp.InvoicesCreate(Invoice("INV-1", 100));
            Assert.Equal(CTPFunctionsStatusCode.HTTP_Exception, created.statusCodeEnum);
            // With no answer from the server, CTPFunctions reports HTTP_Exception itself, with an
            // errorMessage that begins with Send_CTP_HTTP_Request.
            Assert.Equal("HTTP Exception", created.statusCodeDesc);
            Assert.StartsWith("Send_CTP_HTTP_Request", created.errorMessage);
        }
    }
}
