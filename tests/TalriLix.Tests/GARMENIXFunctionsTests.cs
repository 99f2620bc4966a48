/*
 * Runs GARMENIXFunctions against the StubServer started by StandInTests, one fresh server per
 * test. Each test builds request objects, sends them through the matching GARMENIXFunctions method
 * and checks the status code, message and gateway fields in the response. Most tests first put a
 * customer card in the vault through VaultId and then use the returned vault id for sales,
 * authorizations, captures, refunds, voids and credits. Other tests point the client at a port
 * with no listener, or use a wrong password, to reach the missing-field, HTTP-failure and
 * credential paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TalriLix.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the base constructor starts a new server and
    /// no vault or transaction state carries over between tests.
    /// </summary>
    public class GARMENIXFunctionsTests : StandInTests
    {
        private const string GoodCard = "4111111111111111";
        private readonly GARMENIXFunctions garmenix = new GARMENIXFunctions();

        public GARMENIXFunctionsTests()
        {
            // Runs after the base constructor, so server is already listening. Tests that call
            // GARMENIXInit again replace this target for that test only.
            garmenix.GARMENIXInit(Username, Password, server.BaseUrl + "gateway");
        }

        private static string NextYear()
        {
            // Builds an MMYY expiry in December of next year, so a good card is never treated as
            // expired. DeclinedCards uses the past date "0120" for the opposite case.
            return "12" + (DateTime.Today.Year + 1) % 100;
        }

        /// <summary>
        /// Only the card number and expiry vary. The name, address and email fields are filled so
        /// that adding to the vault is not stopped by a missing field.
        /// </summary>
        private GARMENIXAddCardCustomerInVaultObj Customer(string ccnumber, string ccexp)
        {
            return new GARMENIXAddCardCustomerInVaultObj
            {
                garmenix_ccnumber = ccnumber, garmenix_ccexp = ccexp, garmenix_currency = "USD", garmenix_firstname = "Ada", garmenix_lastname = "Lovelace",
                garmenix_address1 = "1 Main St", garmenix_city = "Springfield", garmenix_state = "IL", garmenix_zip = "62701", garmenix_country = "US", garmenix_email = "ada@example.com"
            };
        }

        /// <summary>
        /// Asserts approval here, so a test that needs a vault customer fails at this point rather
        /// than later with a confusing error.
        /// </summary>
        private string VaultId()
        {
            GARMENIXFunctionsResponse added = garmenix.AddCardCustomerToVault(Customer(GoodCard, NextYear()));
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, added.status);
            return added.garmenix_customer_vault_id;
        }

        /// <summary>
        /// An order id is always set, because Sale without garmenix_orderid returns Missing_Field
        /// (see MissingRequiredFieldsAreNotSent).
        /// </summary>
        private GARMENIXFunctionsResponse Sale(string vault_id, double amount)
        {
            return garmenix.Sale(new GARMENIXSaleObj { garmenix_customer_vault_id = vault_id, garmenix_amount = amount, garmenix_currency = "USD", garmenix_orderid = "SO-1" });
        }

        private GARMENIXFunctionsResponse Authorize(string vault_id, double amount)
        {
            return garmenix.AuthorizeSale(new GARMENIXAuthorizeSaleObj { garmenix_customer_vault_id = vault_id, garmenix_amount = amount, garmenix_currency = "USD", garmenix_orderid = "SO-2" });
        }

        [Fact]
        public void AddCardCustomerToVault()
        {
            GARMENIXFunctionsResponse added = garmenix.AddCardCustomerToVault(Customer(GoodCard, NextYear()));
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, added.status);
            Assert.Equal("Ok", added.message);
            // The server uses response code 100 for approval, 200 for a decline (DeclinedCards)
            // and 300 for an error (UnknownTransactionOrCustomer).
            Assert.Equal("100", added.garmenix_response_code);
            Assert.False(string.IsNullOrEmpty(added.garmenix_customer_vault_id));
        }

        [Fact]
        public void UpdateCardCustomerInVault()
        {
            string vault_id = VaultId();
            // Only the vault id and the fields being changed are set. The response must carry back
            // the same vault id.
            GARMENIXFunctionsResponse updated = garmenix.UpdateCardCustomerInVault(new GARMENIXUpdateCardCustomerInVaultObj { garmenix_customer_vault_id = vault_id, garmenix_ccnumber = "5555555555554444", garmenix_city = "Chicago" });
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, updated.status);
            Assert.Equal(vault_id, updated.garmenix_customer_vault_id);
        }

        [Fact]
        public void DeleteCardCustomerInVault()
        {
            string vault_id = VaultId();
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, garmenix.DeleteCardCustomerInVault(vault_id).status);
            // A sale on the deleted vault id now errors, which shows the delete took effect on the
            // server.
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Error, Sale(vault_id, 10).status);
        }

        [Fact]
        public void SaleWithLevel3FieldsAndALineItem()
        {
            GARMENIXSaleObj sale = new GARMENIXSaleObj
            {
                garmenix_customer_vault_id = VaultId(), garmenix_amount = 25.5, garmenix_currency = "USD", garmenix_orderid = "SO-100", garmenix_cvv = "123",
                include_level3_fields = true, level3_ponumber = "PO-7", level3_shipping_postal = "62701", level3_tax = "1.50", level3_vat_tax_rate = "0.08"
            };
            // The line item is attached to the sale object before Sale is called.
            // include_level3_fields is set above, so the level 3 fields and this item go out with
            // the sale.
            garmenix.add_Level3_Sale_Line_Item_Detail(sale, new GARMENIXLevel3LineItemDetailObj { line_item_number = "1", item_product_code = "WIDGET", item_quantity = "2", item_unit_cost = "12.75", item_total_amount = "25.50" });
            GARMENIXFunctionsResponse sold = garmenix.Sale(sale);
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, sold.status);
            Assert.False(string.IsNullOrEmpty(sold.garmenix_transactionid));
            // The test expects an approved sale to return an auth code of exactly six characters.
            Assert.Equal(6, sold.garmenix_authcode.Length);
            Assert.Equal("SO-100", sold.garmenix_orderid);
        }

        [Fact]
        public void AuthorizeThenCaptureOnce()
        {
            string vault_id = VaultId();
            GARMENIXFunctionsResponse authorized = Authorize(vault_id, 40);
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, authorized.status);
            // The capture asks for 50 against an authorization of 40, so the server must refuse
            // it.
            GARMENIXCaptureObj capture = new GARMENIXCaptureObj { garmenix_customer_vault_id = vault_id, garmenix_transactionid = authorized.garmenix_transactionid, garmenix_amount = 50 };
            GARMENIXFunctionsResponse too_much = garmenix.Capture(capture);
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Error, too_much.status);
            Assert.Contains("authorized amount", too_much.garmenix_responsetext);
            // The same capture object is reused with the exact authorized amount, which is
            // approved.
            capture.garmenix_amount = 40;
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, garmenix.Capture(capture).status);
            // A second capture of the same authorization errors, so a transaction can be captured
            // only once.
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Error, garmenix.Capture(capture).status);
        }

        [Fact]
        public void RefundNoMoreThanIsLeft()
        {
            string vault_id = VaultId();
            // Refunds 20 of a 30 sale. The refund gets its own transaction id, distinct from the
            // sale's.
            GARMENIXRefundObj refund = new GARMENIXRefundObj { garmenix_customer_vault_id = vault_id, garmenix_transactionid = Sale(vault_id, 30).garmenix_transactionid, garmenix_amount = 20 };
            GARMENIXFunctionsResponse refunded = garmenix.Refund(refund);
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, refunded.status);
            Assert.NotEqual(refund.garmenix_transactionid, refunded.garmenix_transactionid);
            // Repeating the 20 refund exceeds the 30 − 20 = 10 still refundable, so it errors and
            // the text reports 10 left.
            GARMENIXFunctionsResponse again = garmenix.Refund(refund);
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Error, again.status);
            Assert.Contains("10 left", again.garmenix_responsetext);
        }

        [Fact]
        public void VoidASaleOnce()
        {
            string vault_id = VaultId();
            GARMENIXVoidObj void_obj = new GARMENIXVoidObj { garmenix_customer_vault_id = vault_id, garmenix_transactionid = Sale(vault_id, 15).garmenix_transactionid };
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, garmenix.Void(void_obj).status);
            // Voiding the same sale a second time errors.
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Error, garmenix.Void(void_obj).status);
        }

        [Fact]
        public void Credit()
        {
            // Credit needs only a vault customer and an amount, not an earlier transaction.
            GARMENIXFunctionsResponse credited = garmenix.Credit(new GARMENIXCreditObj { garmenix_customer_vault_id = VaultId(), garmenix_amount = 12.25 });
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, credited.status);
            Assert.False(string.IsNullOrEmpty(credited.garmenix_transactionid));
        }

        [Fact]
        public void ValidateCard()
        {
            GARMENIXFunctionsResponse validated = garmenix.ValidateCard(new GARMENIXValidateCardObj { garmenix_ccnumber = GoodCard, garmenix_ccexp = NextYear(), garmenix_currency = "USD", garmenix_zip = "62701" });
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, validated.status);
        }

        [Fact]
        public void UpdateTransaction()
        {
            string transactionid = Sale(VaultId(), 30).garmenix_transactionid;
            // Adds shipping and tax details to an existing sale. The response must name the same
            // transaction id rather than a new one.
            GARMENIXTransactionUpdateObj update = new GARMENIXTransactionUpdateObj { garmenix_transactionid = transactionid, garmenix_tracking_number = "1Z999", garmenix_shipping_carrier = "ups", garmenix_tax = 2.4 };
            GARMENIXFunctionsResponse updated = garmenix.UpdateTransaction(update);
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, updated.status);
            Assert.Equal(transactionid, updated.garmenix_transactionid);
        }

        [Fact]
        public void DebugPrintingShowsEachRequestInAMessageBox()
        {
            // With debug printing on, each request is shown in a window before it is sent, and the
            // call waits until that window closes.
            garmenix.Debug_Print_Request_String(true);
            List<Form> shown = new List<Form>();
            // A Windows Forms timer raises Tick through this thread's message loop, so it can only
            // run while the shown window is pumping messages. Each tick records every open form
            // and closes it, which lets the blocked call go on.
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    shown.Add(box);
                    box.Close();
                }
            };
            closer.Start();
            GARMENIXFunctionsResponse added = garmenix.AddCardCustomerToVault(Customer(GoodCard, NextYear()));
            // One request produced exactly one window.
            Assert.Single(shown);
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved, added.status);
            // Debug printing is switched off before the clean-up delete, so that request must open
            // no window. The final assert checks the count is still one.
            garmenix.Debug_Print_Request_String(false);
            garmenix.DeleteCardCustomerInVault(added.garmenix_customer_vault_id);
            closer.Stop();
            Assert.Single(shown);
        }

        [Fact]
        public void MissingRequiredFieldsAreNotSent()
        {
            // Points at a free port with no listener, so any request that was really sent would
            // fail with an HTTP or exception status. A Missing_Field status therefore shows that
            // fields are checked before sending.
            garmenix.GARMENIXInit(Username, Password, "http://127.0.0.1:" + FreePort() + "/gateway");
            GARMENIXFunctionsResponse no_orderid = garmenix.Sale(new GARMENIXSaleObj { garmenix_customer_vault_id = "1", garmenix_amount = 5, garmenix_currency = "USD" });
            Assert.Equal(GARMENIXFunctionsStatusCode.Missing_Field, no_orderid.status);
            // The message is "Missing field: " followed by the field's name.
            Assert.Equal("Missing field: garmenix_orderid", no_orderid.message);
            GARMENIXCaptureObj capture = new GARMENIXCaptureObj { garmenix_customer_vault_id = "1", garmenix_transactionid = "2", garmenix_amount = 5, include_level3_fields = true };
            // The line item lacks line_item_number. Line item fields are reported with a
            // "line_item." prefix.
            garmenix.add_Level3_Capture_Line_Item_Detail(capture, new GARMENIXLevel3LineItemDetailObj { item_product_code = "WIDGET" });
            Assert.Equal("Missing field: line_item.line_item_number", garmenix.Capture(capture).message);
            // An empty vault id counts as missing, and the request is never sent.
            Assert.Equal(GARMENIXFunctionsStatusCode.Missing_Field, garmenix.DeleteCardCustomerInVault("").status);
        }

        [Fact]
        public void DeclinedCards()
        {
            // A card number that differs from GoodCard only in its last digit is declined, with
            // response code 200.
            GARMENIXFunctionsResponse bad_number = garmenix.AddCardCustomerToVault(Customer("4111111111111112", NextYear()));
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Declined, bad_number.status);
            Assert.Equal("200", bad_number.garmenix_response_code);
            // A past expiry is declined both when validating a card and when updating a vault
            // customer's card.
            GARMENIXValidateCardObj expired = new GARMENIXValidateCardObj { garmenix_ccnumber = GoodCard, garmenix_ccexp = "0120", garmenix_currency = "USD" };
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Declined, garmenix.ValidateCard(expired).status);
            GARMENIXUpdateCardCustomerInVaultObj update = new GARMENIXUpdateCardCustomerInVaultObj { garmenix_customer_vault_id = VaultId(), garmenix_ccexp = "0120" };
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Declined, garmenix.UpdateCardCustomerInVault(update).status);
        }

        [Fact]
        public void UnknownTransactionOrCustomer()
        {
            string vault_id = VaultId();
            // A transaction id the server never issued gives an error status, the message
            // "GARMENIX Error", the server's response text and code 300.
            GARMENIXFunctionsResponse refund = garmenix.Refund(new GARMENIXRefundObj { garmenix_customer_vault_id = vault_id, garmenix_transactionid = "999999", garmenix_amount = 1 });
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Error, refund.status);
            Assert.Equal("GARMENIX Error", refund.message);
            Assert.Equal("Transaction not found", refund.garmenix_responsetext);
            Assert.Equal("300", refund.garmenix_response_code);
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Error, garmenix.UpdateTransaction(new GARMENIXTransactionUpdateObj { garmenix_transactionid = "999999" }).status);
            // The sale belongs to vault_id, but the void names a second customer, so the server
            // refuses it.
            GARMENIXVoidObj other_customer = new GARMENIXVoidObj { garmenix_customer_vault_id = VaultId(), garmenix_transactionid = Sale(vault_id, 5).garmenix_transactionid };
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Error, garmenix.Void(other_customer).status);
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Error, garmenix.DeleteCardCustomerInVault("999999").status);
        }

        [Fact]
        public void WrongCredentials()
        {
            // Same user and URL, but a password the server does not accept. The response carries
            // no vault id at all (null, not empty).
            garmenix.GARMENIXInit(Username, "wrong", server.BaseUrl + "gateway");
            GARMENIXFunctionsResponse added = garmenix.AddCardCustomerToVault(Customer(GoodCard, NextYear()));
            Assert.Equal(GARMENIXFunctionsStatusCode.GARMENIX_Error, added.status);
            Assert.Null(added.garmenix_customer_vault_id);
        }

        [Fact]
        public void UnreachableUrl()
        {
            // Nothing listens on this port, so the send fails. Either exception status is
            // accepted, and the message starts with the name of the method that sent the request.
            garmenix.GARMENIXInit(Username, Password, "http://127.0.0.1:" + FreePort() + "/gateway");
            GARMENIXFunctionsResponse added = garmenix.AddCardCustomerToVault(Customer(GoodCard, NextYear()));
            Assert.Contains(added.status, new[] { GARMENIXFunctionsStatusCode.HTTP_Exception, GARMENIXFunctionsStatusCode.Exception });
            Assert.StartsWith("Send_GARMENIX_HTTP_Request", added.message);
        }
    }
}
