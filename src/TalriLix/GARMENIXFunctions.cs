/*
 * Sends payment-gateway requests as URL-encoded form posts and hands the parsed reply back to the
 * caller. Each public operation checks the required fields on its request object, then builds a
 * name=value string that starts with the stored username and password. It passes that string to
 * Send_GARMENIX_HTTP_Request, which POSTs it to the stored URL and turns the reply into a response
 * object with a status code. GARMENIXInit must run before any operation, because every request
 * reads the credentials and endpoint that it stores. The add_Level3_*_Line_Item_Detail helpers
 * fill the list that each builder walks when include_level3_fields is true. The request and
 * hex-encoding methods report failures through their returned objects rather than by throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using System.IO;
using System.Text;
using System.Web;
using System.Collections;
using System.Windows.Forms;

namespace TalriLix
{
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating an automatic class interface, so
    /// COM clients reach these members through IAPSFunctions rather than through a dispatch
    /// interface built from the class layout. Each instance keeps its own credentials, endpoint and
    /// debug flag, and every call on that instance shares them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class GARMENIXFunctions : IAPSFunctions
    {
        /// <summary>
        /// Written only by GARMENIXInit and sent URL-encoded as the first pair of every request.
        /// Until GARMENIXInit runs it is null, and getString turns that into an empty value, so the
        /// request goes out as "username=&amp;password=...".
        /// </summary>
        private String username;
        /// <summary>
        /// Stored as given and URL-encoded into every request body directly after the username. It
        /// therefore also appears in the text shown by the debug message box.
        /// </summary>
        private String password;
        /// <summary>
        /// The endpoint every request is POSTed to. If GARMENIXInit was never called it is null,
        /// WebRequest.Create throws, and the sender reports this as "Send_GARMENIX_HTTP_Request
        /// Exception (2)" instead of sending anything.
        /// </summary>
        private String GARMENIX_API_URL;
        /// <summary>
        /// Defaults to false. Only Debug_Print_Request_String changes it, and the sender reads it
        /// once per request to decide whether to show the outgoing body before posting.
        /// </summary>
        private bool debug_print_request_string;

        /// <summary>
        /// Leaves every field at its default, so the object cannot reach the gateway until
        /// GARMENIXInit supplies credentials and a URL. A public parameterless constructor is also
        /// what COM activation needs to create the class.
        /// </summary>
        public GARMENIXFunctions()
        {
        }

        /// <summary>
        /// Reverses GARMENIX_Encrypt by reading fixed groups of four hex digits, each of which
        /// becomes one UTF-16 character. For example "00410042" splits into "0041" and "0042",
        /// which are 65 and 66, giving "AB". It never throws; any failure comes back with error
        /// set, the exception text in message, and an empty value.
        /// </summary>
        public GARMENIXEncryption GARMENIX_Decrypt(string encryptedString)
        {
            // Filled in on both the success and the failure path, so the caller always gets an
            // object back and must check error rather than test value for emptiness.
            GARMENIXEncryption decrypt_obj = new GARMENIXEncryption();
            // Everything that can fail sits inside this try: null input, a length that is not a
            // multiple of four, or a group that is not valid hex.
            try
            {
                //loop from the beginning of the string to the end with a jump of 4 positions
                //NOTE: you must use +=4 because every 4 characters are translated in a hex-string
                string finalString = string.Empty;
                // The step of four matches the fixed width GARMENIX_Encrypt writes. An empty
                // string skips the loop and returns an empty value with error false. A length such
                // as 6 makes the second Substring(4, 4) run past the end and throw
                // ArgumentOutOfRangeException, which the catch turns into an error result. A null
                // string throws on .Length and is caught the same way.
                for (int i = 0; i < encryptedString.Length; i += 4)
                {
                    // Takes exactly four characters starting at i. Because of the loop condition,
                    // i is always a valid start index, but the slice can still overrun on a short
                    // tail.
                    string hexChar = encryptedString.Substring(i, 4);
                    // Base-16 parsing accepts both upper- and lowercase digits, so "006a" and
                    // "006A" both give 106. A group with a non-hex character such as "00G1" throws
                    // FormatException and ends the whole decode with error set.
                    int hexVal = Convert.ToInt32(hexChar, 16);
                    // Four hex digits give at most 0xFFFF (65535), which is the largest char
                    // value, so this conversion cannot overflow for any group the loop reads.
                    // Surrogate halves come back as separate chars and rejoin into the original
                    // character inside the string.
                    char character = Convert.ToChar(hexVal);
                    // Characters are appended in input order, so the output holds one character
                    // for every four input digits.
                    finalString += character;
                }
                // Success resets the flag and the message explicitly, so the object's state does
                // not depend on its constructor defaults.
                decrypt_obj.error = false;
                decrypt_obj.message = "";
                // Holds the decoded text, for example "Hi" from "00480069".
                decrypt_obj.value = finalString;
                return decrypt_obj;
            }
            catch (Exception e)
            {
                // On failure the value is forced to an empty string, so a partly decoded result
                // never reaches the caller.
                decrypt_obj.error = true;
                // Carries the raw exception text, for example the FormatException message for a
                // bad hex group.
                decrypt_obj.message = e.Message;
                decrypt_obj.value = "";
                return decrypt_obj;
            }
        }

        /// <summary>
        /// Turns each UTF-16 code unit into exactly four uppercase hex digits, so the output is
        /// always four times as long as the input. For example 'H' is 72 (0x48) and 'i' is 105
        /// (0x69), so "Hi" becomes "00480069". GARMENIX_Decrypt relies on this fixed width to split
        /// the string back apart.
        /// </summary>
        public GARMENIXEncryption GARMENIX_Encrypt(string plainString)
        {
            // Returned on both paths, so callers always test error before using value.
            GARMENIXEncryption encrypt_obj = new GARMENIXEncryption();
            // The only expected failure is a null plainString, which throws NullReferenceException
            // when the foreach starts and is reported through the error fields.
            try
            {
                // Collects the hex groups in input order. An empty input leaves it empty and
                // returns "" with error false.
                StringBuilder sb = new StringBuilder();
                // Iterates over UTF-16 code units, not Unicode code points. A character outside
                // the Basic Multilingual Plane therefore produces two four-digit groups, one per
                // surrogate half, and both still fit the fixed width.
                foreach (char c in plainString)
                {
                    //extract all the charaters and translate it per number in a hexadecimal system
                    //so this.aa => 00610061 in hex
                    sb.Append(Convert.ToInt32(c).ToString("X4"));
                }
                // Success clears the error state and the message, and value holds the full hex
                // string.
                encrypt_obj.error = false;
                encrypt_obj.message = "";
                // For the existing example "aa", this holds "00610061": 'a' is 97, or 0x61, padded
                // to four digits.
                encrypt_obj.value = sb.ToString();
                return encrypt_obj;
            }
            catch (Exception e)
            {
                // Reached only through an exception. The value is emptied so a failed encode
                // cannot be mistaken for a valid empty input.
                encrypt_obj.error = true;
                // Passes the exception text through unchanged for the caller to log or show.
                encrypt_obj.message = e.Message;
                encrypt_obj.value = "";
                return encrypt_obj;
            }
        }

        /// <summary>
        /// Stores the account credentials and endpoint that every later request uses. Nothing is
        /// checked here, so a null or empty value only shows up when a request is built or sent.
        /// Calling it again replaces all three values for later calls on this instance only.
        /// </summary>
        public void GARMENIXInit(String u, String p, String garmenix_api_url)
        {
            // Passed through getString into each request body, so a null here becomes an empty
            // username value rather than an exception.
            username = u;
            password = p;
            // Read by WebRequest.Create on each send, so a malformed URL fails there rather than
            // here.
            GARMENIX_API_URL = garmenix_api_url;
        }

        /// <summary>
        /// Turns on the pre-send display of the request body. The setting stays on this instance
        /// until it is set again.
        /// </summary>
        public void Debug_Print_Request_String(bool enabled)
        {
            // When true, every request waits on a modal message box before it is posted, so this
            // should stay false wherever no one is at the screen.
            debug_print_request_string = enabled;
        }
        /// <summary>
        /// Converts any value to form-encoded text and serves both to build request pairs and to
        /// test for missing values. Null becomes "". Anything else goes through ToString and then
        /// HttpUtility.UrlEncode, which turns a space into '+', '&amp;' into "%26" and '=' into
        /// "%3D". For example "a b&amp;c" becomes "a+b%26c", so a value can never break the
        /// name=value&amp;name=value layout.
        /// </summary>
        private String getString(Object val)
        {
            // A null value yields an empty string, which is why the builders can test non-string
            // fields such as amounts with String.IsNullOrEmpty(getString(...)).
            if (val == null)
            {
                return "";
            }
            else
            {
                // A value whose ToString returns an empty string also encodes to "", so it counts
                // as missing. A numeric zero gives "0" and passes as present.
                return HttpUtility.UrlEncode(val.ToString());
            }
        }

        /// <summary>
        /// Adds one line item to a sale request, creating the list on first use. Items are kept in
        /// call order, and Sale later emits them in that order when include_level3_fields is true.
        /// There is no try block and no null check on obj, so a null obj throws
        /// NullReferenceException straight to the caller. Adding the same item twice is accepted
        /// and produces two sets of pairs.
        /// </summary>
        public void add_Level3_Sale_Line_Item_Detail(GARMENIXSaleObj obj,GARMENIXLevel3LineItemDetailObj line_item)
        {
            // Creates the list lazily so a request object that never gets line items can keep a
            // null list. Sale will then throw inside its own try if the level-3 flag is set.
            if (obj.level3_line_items == null)
            {
                // Create a new collection.
                obj.level3_line_items = new ArrayList(); 
            }
            // ArrayList takes any object, so the type only matters later, when the builders cast
            // each entry to IAPSLevel3LineItemDetailObj in their foreach.
            obj.level3_line_items.Add(line_item);
        }
        /// <summary>
        /// Same lazy-create-and-append pattern as the sale helper, for authorization requests that
        /// AuthorizeSale walks. A null obj throws to the caller here, because nothing in this
        /// method catches.
        /// </summary>
        public void add_Level3_Auth_Line_Item_Detail(GARMENIXAuthorizeSaleObj obj, GARMENIXLevel3LineItemDetailObj line_item)
        {
            // The first call on a request object creates the list, and later calls reuse it, so
            // items accumulate until the object is discarded.
            if (obj.level3_line_items == null)
            {
                // Create a new collection.
                obj.level3_line_items = new ArrayList();
            }
            // The item joins the end of the list, and AuthorizeSale emits its pairs after all the
            // order-level level-3 pairs.
            obj.level3_line_items.Add(line_item);
        }
        /// <summary>
        /// Appends a line item to a credit request. Credit emits these only when
        /// include_level3_fields is true, and then the list must have been created by this helper
        /// or set by the caller.
        /// </summary>
        public void add_Level3_Credit_Line_Item_Detail(GARMENIXCreditObj obj, GARMENIXLevel3LineItemDetailObj line_item)
        {
            // Without this lazy creation, the first Add would throw on a null list.
            if (obj.level3_line_items == null)
            {
                // Create a new collection.
                obj.level3_line_items = new ArrayList();
            }
            // Items keep their call order, which sets the order of the item_* pairs in the posted
            // body.
            obj.level3_line_items.Add(line_item);
        }
        /// <summary>
        /// Appends a line item to a capture request, creating the list on first use. Capture walks
        /// it only inside its level-3 block.
        /// </summary>
        public void add_Level3_Capture_Line_Item_Detail(GARMENIXCaptureObj obj, GARMENIXLevel3LineItemDetailObj line_item)
        {
            // A capture object that never receives items keeps a null list, which is fine as long
            // as include_level3_fields stays false.
            if (obj.level3_line_items == null)
            {
                // Create a new collection.
                obj.level3_line_items = new ArrayList();
            }
            // No duplicate check is made, so two items with the same line_item_number produce
            // repeated keys such as item_quantity_1 twice.
            obj.level3_line_items.Add(line_item);
        }
        /// <summary>
        /// Appends a line item to a transaction-update request. UpdateTransaction reads the list
        /// only when its level-3 flag is set.
        /// </summary>
        public void add_Level3_TransactionUpdate_Line_Item_Detail(GARMENIXTransactionUpdateObj obj, GARMENIXLevel3LineItemDetailObj line_item)
        {
            // The list is created here rather than when the update object is built, so this helper
            // is the usual way to make it non-null.
            if (obj.level3_line_items == null)
            {
                // Create a new collection.
                obj.level3_line_items = new ArrayList();
            }
            // Order of calls equals the order of the emitted item_* pairs.
            obj.level3_line_items.Add(line_item);
        }
        /// <summary>
        /// Appends a line item to a refund request, with the same lazy list creation as the other
        /// helpers. A null obj is not caught.
        /// </summary>
        public void add_Level3_Refund_Line_Item_Detail(GARMENIXRefundObj obj, GARMENIXLevel3LineItemDetailObj line_item)
        {
            // The list is created only once per request object, and later items are appended to
            // it.
            if (obj.level3_line_items == null)
            {
                // Create a new collection.
                obj.level3_line_items = new ArrayList();
            }
            // Refund later casts each entry to IAPSLevel3LineItemDetailObj, so anything added must
            // be usable as that interface or Refund returns its generic exception result.
            obj.level3_line_items.Add(line_item);
        }

        /// <summary>
        /// The single network path for every operation. It POSTs the prepared body as a form and
        /// parses the reply as a query string. It always returns a response object: approved,
        /// declined, gateway error or unknown comes from the reply's "response" value, and
        /// HTTP_Exception or Exception comes from transport failures. The bracketed numbers in
        /// messages tell where it failed: (1) sending or reading the reply, (2) opening or writing
        /// the upload, or any non-web failure before the reply, (3) and (4) reading an error body,
        /// and (6) closing the upload stream.
        /// </summary>
        private GARMENIXFunctionsResponse Send_GARMENIX_HTTP_Request(String request_string)
        {
            // Checked on every call, so toggling the flag affects the next request immediately.
            if (debug_print_request_string == true)
            {
                // MessageBox.Show is modal, so the request is not sent until the box is closed.
                // The text includes the credentials and any card fields in the body.
                MessageBox.Show(request_string);
            }

            // Declared outside the inner try so the upload steps share one stream variable.
            Stream postData = null;
            // Reused to hold either the gateway's success body or the text of an HTTP error
            // response.
            String resultParam = "";

            try
            {
                // ContentLength must count bytes, not characters. Since getString encodes every
                // value and all keys are ASCII, the two counts match here, but the byte array is
                // what gets written.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(request_string);
                // ServicePointManager.SecurityProtocol is process-wide, so this assignment limits
                // every later ServicePointManager-based connection in the process to TLS 1.2, not
                // just this one. It is set on each send, before the request object is created.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // Chooses the request class from the URL scheme, so an http or https URL gives an
                // HTTP request. A null URL throws ArgumentNullException, and a malformed one
                // throws UriFormatException. Both land in the outer generic catch as "Exception
                // (2)".
                WebRequest request = WebRequest.Create(GARMENIX_API_URL);
                // The gateway receives the fields as a form body rather than in the URL.
                request.Method = "POST";
                // Declaring the exact length up front lets the request stream enforce it. Writing
                // more or fewer bytes than this makes the write or the close fail.
                request.ContentLength = bytes.Length;
                // This content type tells the server to decode the body as name=value pairs, which
                // matches the UrlEncode applied by getString.
                request.ContentType = "application/x-www-form-urlencoded";

                // This inner try covers only the upload, so connection and write failures get
                // their own (2), (4) and (6) messages before the reply is requested.
                try
                {
                    // Opening the request stream is where connection, name-resolution and TLS
                    // failures usually appear, as a WebException with no Response attached.
                    postData = request.GetRequestStream();
                    // Writes the whole payload in one call. The byte count must equal
                    // ContentLength set above.
                    postData.Write(bytes, 0, bytes.Length);

                    // Closing is wrapped separately because it completes the upload, and a failure
                    // here has its own message.
                    try
                    {
                        // The body is complete only once the stream is closed. Without this close,
                        // GetResponse below would not have a finished request to send.
                        postData.Close();
                    }
                    catch (Exception ex)
                    {
                        // A failed close returns at once, so no reply is requested for an upload
                        // that did not complete.
                        GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                        f_response.status = GARMENIXFunctionsStatusCode.Exception;
                        // Tagged (6) so logs can tell a close failure apart from the open and
                        // write failures.
                        f_response.message = "Send_GARMENIX_HTTP_Request Exception (6) [closing stream writer]: " + ex.Message;
                        return f_response;
                    }
                }
                catch (WebException ex)
                {
                    // Built before the response check so both branches and the nested catch fill
                    // the same object.
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    try
                    {
                        // A non-null Response means the server answered with an HTTP error while
                        // the body was being sent. Its body is more useful than the exception
                        // text, so it is read and reported.
                        if (ex.Response != null)
                        {
                            // Both the stream and the reader are disposed even if ReadToEnd
                            // throws, and that throw drops into the (4) catch.
                            using (Stream resp = ex.Response.GetResponseStream())
                            {
                                using (StreamReader sr = new StreamReader(resp))
                                {
                                    // The full error body becomes part of the message, so a large
                                    // HTML error page ends up in the message text.
                                    resultParam = sr.ReadToEnd();
                                    // Any web-level failure during upload maps to HTTP_Exception,
                                    // whether or not a body came back.
                                    f_response.status = GARMENIXFunctionsStatusCode.HTTP_Exception;
                                    f_response.message = "Send_GARMENIX_HTTP_Request Web Exception (2): " + resultParam;
                                }
                            }
                        }
                        else
                        {
                            // With no server reply, for example on a refused connection or
                            // timeout, only the exception text is available.
                            f_response.status = GARMENIXFunctionsStatusCode.HTTP_Exception;
                            f_response.message = "Send_GARMENIX_HTTP_Request Web Exception (2): " + ex.Message;
                        }
                    }
                    catch (Exception ex1)
                    {
                        // If reading the error body itself fails, the status drops to the generic
                        // Exception and the message is tagged (4).
                        f_response.status = GARMENIXFunctionsStatusCode.Exception;
                        f_response.message = "Send_GARMENIX_HTTP_Request Exception (4): " + ex1.Message;
                    }
                    // A failed upload always returns here, and GetResponse is never called.
                    return f_response;
                }
                catch (Exception ex)
                {
                    // Catches non-web failures during upload, such as an I/O error while writing
                    // the bytes.
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Exception;
                    // This message text matches the outer generic catch word for word, so "(2)"
                    // alone does not tell whether the failure came during upload or during request
                    // setup.
                    f_response.message = "Send_GARMENIX_HTTP_Request Exception (2): " + ex.Message;
                    return f_response;
                }

                // GetResponse sends the request and waits for the reply. Under HttpWebRequest, an
                // HTTP error status throws a WebException here, which skips this block and reaches
                // the outer (1) handler.
                using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    // Reads the whole reply as text. An empty body leaves every parsed field null,
                    // and the status becomes Unknown.
                    resultParam = reader.ReadToEnd();
                    reader.Close();
                    // A fresh response object is filled only from the reply. No field from the
                    // request is copied in.
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    // ParseQueryString URL-decodes names and values. A missing key gives null, and
                    // a key repeated in the reply gives its values joined by commas. For example
                    // "response=2&responsetext=DECLINE&transactionid=123" gives "2", "DECLINE" and
                    // "123" for the first, second and fourth of the fields below.
                    var queryDict = HttpUtility.ParseQueryString(resultParam);
                    // This value alone decides the status below. The other fields are copied
                    // whatever it says.
                    f_response.garmenix_response = queryDict["response"];
                    f_response.garmenix_responsetext = queryDict["responsetext"];
                    f_response.garmenix_authcode = queryDict["authcode"];
                    // Capture, Refund, Void and UpdateTransaction need this transaction id from an
                    // earlier reply as their garmenix_transactionid.
                    f_response.garmenix_transactionid = queryDict["transactionid"];
                    f_response.garmenix_avsresponse = queryDict["avsresponse"];
                    f_response.garmenix_cvvresponse = queryDict["cvvresponse"];
                    f_response.garmenix_orderid = queryDict["orderid"];
                    f_response.garmenix_response_code = queryDict["response_code"];
                    // AddCardCustomerToVault's reply is read here. The id is what the later
                    // vault-based operations require as garmenix_customer_vault_id.
                    f_response.garmenix_customer_vault_id = queryDict["customer_vault_id"];
                    // A plain string comparison, so "1" must match exactly. " 1" or "01" would
                    // fall through to Unknown.
                    if (f_response.garmenix_response == "1")
                    {
                        // An approved result carries the fixed message "Ok". The gateway's own
                        // text stays in garmenix_responsetext.
                        f_response.status = GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Approved;
                        f_response.message = "Ok";
                    }
                    else if (f_response.garmenix_response == "2")
                    {
                        // A decline is still a successful exchange at the HTTP level. Only the
                        // gateway's code marks it as declined.
                        f_response.status = GARMENIXFunctionsStatusCode.GARMENIX_Transaction_Declined;
                        f_response.message = "GARMENIX Request Declined";
                    }
                    else if (f_response.garmenix_response == "3")
                    {
                        // Code "3" means the gateway reported an error of its own, as opposed to a
                        // transport failure.
                        f_response.status = GARMENIXFunctionsStatusCode.GARMENIX_Error;
                        f_response.message = "GARMENIX Error";
                    }
                    else
                    {
                        // Covers a missing "response" key (null), an empty body, and any value
                        // other than 1, 2 or 3, such as an HTML page returned with status 200.
                        f_response.status = GARMENIXFunctionsStatusCode.GARMENIX_Unknown;
                        f_response.message = "Unknown GARMENIX code received";
                    }
                    // This is the only path that yields one of the approved, declined,
                    // gateway-error or unknown statuses.
                    return f_response;

                }

            }
            catch (WebException ex)
            {
                // Catches web failures outside the upload block, mainly from GetResponse: HTTP
                // error statuses, timeouts and dropped connections while waiting for the reply.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                try
                {
                    // With no Response there is no body to read, so the exception text goes into
                    // the (1) message and the method returns at once.
                    if (ex.Response == null)
                    {
                        f_response.status = GARMENIXFunctionsStatusCode.HTTP_Exception;
                        f_response.message = "Send_GARMENIX_HTTP_Request Web Exception (1): " + ex.Message;
                        return f_response;
                    }
                    // The stream and the reader are disposed even if reading fails, and that
                    // failure falls to the (3) catch.
                    using (Stream resp = ex.Response.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(resp))
                        {
                            // The error body replaces the exception text in the message, which
                            // keeps any gateway explanation the server sent with its HTTP error.
                            resultParam = sr.ReadToEnd();
                            f_response.status = GARMENIXFunctionsStatusCode.HTTP_Exception;
                            f_response.message = "Send_GARMENIX_HTTP_Request Web Exception (1): " + resultParam;
                        }
                    }
                }
                catch (Exception ex1)
                {
                    // Reading the error body failed, so the status becomes the generic Exception
                    // rather than HTTP_Exception.
                    f_response.status = GARMENIXFunctionsStatusCode.Exception;
                    f_response.message = "Send_GARMENIX_HTTP_Request Exception (3): " + ex1.Message;
                }
                return f_response;
            }
            catch (Exception ex)
            {
                // Catches everything else in the outer try, such as a null or malformed URL at
                // WebRequest.Create, or a reader failure on the success path.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                // Same text as the inner non-web catch, so "(2)" covers both request setup and
                // upload.
                f_response.message = "Send_GARMENIX_HTTP_Request Exception (2): " + ex.Message;
                return f_response;
            }
        }

        /// <summary>
        /// Stores a card and billing identity with the gateway using customer_vault=add_customer
        /// and payment=creditcard. Ten fields are required and are checked in a fixed order; the
        /// first empty one returns Missing_Field without any network call. The four optional fields
        /// are appended only when non-empty. A null cust_obj throws on the first check and comes
        /// back as "Exception (1): ...". The new vault id arrives in the response's
        /// garmenix_customer_vault_id.
        /// </summary>
        public GARMENIXFunctionsResponse AddCardCustomerToVault(GARMENIXAddCardCustomerInVaultObj cust_obj)
        {
            try
            {
                // The order of these checks decides which field is reported. If ccnumber and zip
                // are both empty, the message names garmenix_ccnumber.
                if (String.IsNullOrEmpty(cust_obj.garmenix_ccnumber))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_ccnumber";
                    return f_response;
                }
                // A whitespace-only value such as " " passes IsNullOrEmpty and is sent encoded as
                // "+".
                if (String.IsNullOrEmpty(cust_obj.garmenix_ccexp))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_ccexp";
                    return f_response;
                }
                // Currency is required here even though no amount is sent.
                if (String.IsNullOrEmpty(cust_obj.garmenix_currency))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_currency";
                    return f_response;
                }
                if (String.IsNullOrEmpty(cust_obj.garmenix_firstname))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_firstname";
                    return f_response;
                }
                // The lastname check runs after firstname, but lastname is appended later in the
                // body. The check order and the pair order are independent.
                if (String.IsNullOrEmpty(cust_obj.garmenix_lastname))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_lastname";
                    return f_response;
                }
                if (String.IsNullOrEmpty(cust_obj.garmenix_address1))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_address1";
                    return f_response;
                }
                // city, state, zip and country are checked in that order.
                if (String.IsNullOrEmpty(cust_obj.garmenix_city))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_city";
                    return f_response;
                }
                if (String.IsNullOrEmpty(cust_obj.garmenix_state))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_state";
                    return f_response;
                }
                if (String.IsNullOrEmpty(cust_obj.garmenix_zip))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_zip";
                    return f_response;
                }
                if (String.IsNullOrEmpty(cust_obj.garmenix_country))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_country";
                    return f_response;
                }
                // Every request body begins with the URL-encoded credentials, so GARMENIXInit must
                // have run. Null credentials become empty values rather than an error.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&customer_vault=add_customer&payment=creditcard";
                // Each required value goes through getString, so characters such as '&' in a card
                // field become "%26" and cannot split the body.
                transaction_request = String.Concat(transaction_request, "&ccnumber=" + getString(cust_obj.garmenix_ccnumber));
                transaction_request = String.Concat(transaction_request, "&ccexp=" + getString(cust_obj.garmenix_ccexp));
                transaction_request = String.Concat(transaction_request, "&currency=" + getString(cust_obj.garmenix_currency));
                transaction_request = String.Concat(transaction_request, "&firstname=" + getString(cust_obj.garmenix_firstname));
                // Pair order in a form body does not affect how the gateway reads it, so the order
                // here differs from the validation order without effect.
                transaction_request = String.Concat(transaction_request, "&address1=" + getString(cust_obj.garmenix_address1));
                transaction_request = String.Concat(transaction_request, "&state=" + getString(cust_obj.garmenix_state));
                transaction_request = String.Concat(transaction_request, "&city=" + getString(cust_obj.garmenix_city));
                transaction_request = String.Concat(transaction_request, "&lastname=" + getString(cust_obj.garmenix_lastname));
                transaction_request = String.Concat(transaction_request, "&zip=" + getString(cust_obj.garmenix_zip));
                // After this pair, all ten required fields are in the body.
                transaction_request = String.Concat(transaction_request, "&country=" + getString(cust_obj.garmenix_country));

                // Optional fields left empty are not sent at all, so an empty value here does not
                // send a blank address2.
                if (!String.IsNullOrEmpty(cust_obj.garmenix_address2))
                {
                    transaction_request = String.Concat(transaction_request, "&address2=" + getString(cust_obj.garmenix_address2));
                }
                // email follows the same rule: it is sent only when non-empty.
                if (!String.IsNullOrEmpty(cust_obj.garmenix_email))
                {
                    transaction_request = String.Concat(transaction_request, "&email=" + getString(cust_obj.garmenix_email));
                }
                // company is sent only when non-empty.
                if (!String.IsNullOrEmpty(cust_obj.garmenix_company))
                {
                    transaction_request = String.Concat(transaction_request, "&company=" + getString(cust_obj.garmenix_company));
                }
                // cvv is optional for storing a card and is appended last when present.
                if (!String.IsNullOrEmpty(cust_obj.garmenix_cvv))
                {
                    transaction_request = String.Concat(transaction_request, "&cvv=" + getString(cust_obj.garmenix_cvv));
                }
                // The sender's response is returned unchanged, including its HTTP or parse failure
                // statuses.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Catches anything thrown while building the body, chiefly a null cust_obj. No
                // request is sent in that case.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                // The "(1)" tag marks a failure in a public builder, as opposed to the sender's
                // "Send_GARMENIX_HTTP_Request" messages.
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }
        }

        /// <summary>
        /// Changes a stored vault record through customer_vault=update_customer. Only the vault id
        /// is required, and every other field is sent only when it holds text. A field left empty
        /// is therefore left out of the request altogether. No local check requires any field
        /// beyond the id, so a request carrying only the id is still sent.
        /// </summary>
        public GARMENIXFunctionsResponse UpdateCardCustomerInVault(GARMENIXUpdateCardCustomerInVaultObj cust_obj)
        {
            try
            {
                // The vault id is the one field the update cannot go without, and it is checked
                // before any pair is built.
                if (String.IsNullOrEmpty(cust_obj.garmenix_customer_vault_id))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_customer_vault_id";
                    return f_response;
                }
                // The vault id sits in the base string, so it always comes directly after the
                // operation name.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&customer_vault=update_customer&customer_vault_id=" + getString(cust_obj.garmenix_customer_vault_id);

                // The card number is optional here, so billing details can be changed without
                // sending the card again.
                if (!String.IsNullOrEmpty(cust_obj.garmenix_ccnumber))
                {
                    transaction_request = String.Concat(transaction_request, "&ccnumber=" + getString(cust_obj.garmenix_ccnumber));
                }

                // The expiry date is sent only when present, on the same rule as every other
                // optional field.
                if (!String.IsNullOrEmpty(cust_obj.garmenix_ccexp))
                {
                    transaction_request = String.Concat(transaction_request, "&ccexp=" + getString(cust_obj.garmenix_ccexp));
                }
                // cvv is sent only when present.
                if (!String.IsNullOrEmpty(cust_obj.garmenix_cvv))
                {
                    transaction_request = String.Concat(transaction_request, "&cvv=" + getString(cust_obj.garmenix_cvv));
                }
                if (!String.IsNullOrEmpty(cust_obj.garmenix_currency))
                {
                    transaction_request = String.Concat(transaction_request, "&currency=" + getString(cust_obj.garmenix_currency));
                }
                // Names, address, location and contact fields below all follow the same non-empty
                // rule, one pair each.
                if (!String.IsNullOrEmpty(cust_obj.garmenix_firstname))
                {
                    transaction_request = String.Concat(transaction_request, "&firstname=" + getString(cust_obj.garmenix_firstname));
                }
                if (!String.IsNullOrEmpty(cust_obj.garmenix_lastname))
                {
                    transaction_request = String.Concat(transaction_request, "&lastname=" + getString(cust_obj.garmenix_lastname));
                }
                if (!String.IsNullOrEmpty(cust_obj.garmenix_address1))
                {
                    transaction_request = String.Concat(transaction_request, "&address1=" + getString(cust_obj.garmenix_address1));
                }
                if (!String.IsNullOrEmpty(cust_obj.garmenix_address2))
                {
                    transaction_request = String.Concat(transaction_request, "&address2=" + getString(cust_obj.garmenix_address2));
                }
                if (!String.IsNullOrEmpty(cust_obj.garmenix_city))
                {
                    transaction_request = String.Concat(transaction_request, "&city=" + getString(cust_obj.garmenix_city));
                }
                if (!String.IsNullOrEmpty(cust_obj.garmenix_state))
                {
                    transaction_request = String.Concat(transaction_request, "&state=" + getString(cust_obj.garmenix_state));
                }
                if (!String.IsNullOrEmpty(cust_obj.garmenix_zip))
                {
                    transaction_request = String.Concat(transaction_request, "&zip=" + getString(cust_obj.garmenix_zip));
                }
                if (!String.IsNullOrEmpty(cust_obj.garmenix_country))
                {
                    transaction_request = String.Concat(transaction_request, "&country=" + getString(cust_obj.garmenix_country));
                }
                // email is appended only when it holds text.
                if (!String.IsNullOrEmpty(cust_obj.garmenix_email))
                {
                    transaction_request = String.Concat(transaction_request, "&email=" + getString(cust_obj.garmenix_email));
                }
                // company is appended only when it holds text.
                if (!String.IsNullOrEmpty(cust_obj.garmenix_company))
                {
                    transaction_request = String.Concat(transaction_request, "&company=" + getString(cust_obj.garmenix_company));
                }

                // Sent exactly as built. Any reply field, including garmenix_customer_vault_id,
                // comes back unchanged in the response object.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Reached only if building the body throws, for example on a null cust_obj.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }
        }

        /// <summary>
        /// Removes a stored vault record through customer_vault=delete_customer. The id is the only
        /// input and must be non-empty; otherwise Missing_Field is returned without any network
        /// call.
        /// </summary>
        public GARMENIXFunctionsResponse DeleteCardCustomerInVault(String customer_vault_id)
        {
            try
            {
                // The check uses the raw id, so a whitespace-only id passes and is sent encoded.
                if (String.IsNullOrEmpty(customer_vault_id))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: customer_vault_id";
                    return f_response;
                }
                // Only the credentials, the operation and the encoded id are posted. No type= pair
                // is sent for vault operations.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&customer_vault=delete_customer&customer_vault_id=" + getString(customer_vault_id);
                // The sender's status tells whether the delete was accepted.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Building this short body can hardly throw, but the catch keeps the same no-throw
                // contract as the other operations.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }
        }

        /// <summary>
        /// Charges a stored vault customer with type=sale. Four fields are required: vault id,
        /// currency, amount and order id. A processor_id is derived from the currency. When
        /// include_level3_fields is true, optional order-level pairs are appended and then one
        /// group of item pairs per line item. Any line item without a line_item_number aborts the
        /// whole request with Missing_Field.
        /// </summary>
        public GARMENIXFunctionsResponse Sale(GARMENIXSaleObj sale_obj)
        {
            try
            {
                // The sale targets a stored card, so the vault id must come first. No raw card
                // fields are read in this method.
                if (String.IsNullOrEmpty(sale_obj.garmenix_customer_vault_id))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_customer_vault_id";
                    return f_response;
                }
                // Currency is required both for its own pair and for the processor_id built from
                // it below.
                if (String.IsNullOrEmpty(sale_obj.garmenix_currency))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_currency";
                    return f_response;
                }
                // The amount is tested through getString because it need not be a string. Null or
                // empty text counts as missing, while a value such as 0 gives "0" and is sent.
                if (String.IsNullOrEmpty(getString(sale_obj.garmenix_amount)))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_amount";
                    return f_response;
                }
                // The order id is checked after the amount, so a request missing both reports the
                // amount.
                if (String.IsNullOrEmpty(sale_obj.garmenix_orderid))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_orderid";
                    return f_response;
                }
                // Derived by prefixing "garmenix" to the lowercased currency, for example "EUR"
                // becomes "garmenixeur". Currency already passed the non-empty check above, so the
                // condition is always true here and processor_id is always set.
                String processor_id = "";
                if (!String.IsNullOrEmpty(getString(sale_obj.garmenix_currency)))
                {
                    // The raw currency is lowercased here, and getString encodes it later when the
                    // pair is appended.
                    processor_id = "garmenix" + sale_obj.garmenix_currency.ToLower();
                }

                // type=sale with the vault id starts the body, right after the credentials.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&type=sale&customer_vault_id=" + getString(sale_obj.garmenix_customer_vault_id);
                transaction_request = String.Concat(transaction_request, "&currency=" + getString(sale_obj.garmenix_currency));
                // The amount is sent as its encoded ToString text, so its format, such as decimal
                // separator and places, comes from the caller's value.
                transaction_request = String.Concat(transaction_request, "&amount=" + getString(sale_obj.garmenix_amount));
                transaction_request = String.Concat(transaction_request, "&orderid=" + getString(sale_obj.garmenix_orderid));
                // Sent on every sale.
                transaction_request = String.Concat(transaction_request, "&processor_id=" + getString(processor_id));

                // The order description is optional and independent of the level-3 flag.
                if (!String.IsNullOrEmpty(sale_obj.garmenix_order_description))
                {
                    transaction_request = String.Concat(transaction_request, "&order_description=" + getString(sale_obj.garmenix_order_description));
                }

                // A cvv can be supplied for a vault sale and is sent only when non-empty.
                if (!String.IsNullOrEmpty(sale_obj.garmenix_cvv))
                {
                    transaction_request = String.Concat(transaction_request, "&cvv=" + getString(sale_obj.garmenix_cvv));
                }

                // All level-3 data depends on this flag. When it is false, line items and level-3
                // fields on the object are ignored, even if set.
                if (sale_obj.include_level3_fields == true)
                {
                    // Each order-level field inside the block is optional and is appended only
                    // when non-empty.
                    if (!String.IsNullOrEmpty(sale_obj.level3_ponumber))
                    {
                        transaction_request = String.Concat(transaction_request, "&ponumber=" + getString(sale_obj.level3_ponumber));
                    }

                    // When set, this adds a second "orderid" pair after the required one. For
                    // example garmenix_orderid "A100" and level3_orderid "L100" give
                    // "&orderid=A100...&orderid=L100" in the same body.
                    if (!String.IsNullOrEmpty(sale_obj.level3_orderid))
                    {
                        transaction_request = String.Concat(transaction_request, "&orderid=" + getString(sale_obj.level3_orderid));
                    }

                    // The shipping name, company, address, city, state, email, country and postal
                    // fields are each sent under their own shipping_ key when present.
                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_first_name))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_firstname=" + getString(sale_obj.level3_shipping_first_name));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_last_name))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_lastname=" + getString(sale_obj.level3_shipping_last_name));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_company))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_company=" + getString(sale_obj.level3_shipping_company));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_address1))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_address1=" + getString(sale_obj.level3_shipping_address1));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_address2))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_address2=" + getString(sale_obj.level3_shipping_address2));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_city))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_city=" + getString(sale_obj.level3_shipping_city));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_state))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_state=" + getString(sale_obj.level3_shipping_state));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_email))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_email=" + getString(sale_obj.level3_shipping_email));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_country))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_country=" + getString(sale_obj.level3_shipping_country));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_postal=" + getString(sale_obj.level3_shipping_postal));
                    }

                    // The ship-from postal code is sent as its own pair, separate from the
                    // shipping_postal destination code.
                    if (!String.IsNullOrEmpty(sale_obj.level3_ship_from_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&ship_from_postal=" + getString(sale_obj.level3_ship_from_postal));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_summary_commodity_code))
                    {
                        transaction_request = String.Concat(transaction_request, "&summary_commodity_code=" + getString(sale_obj.level3_summary_commodity_code));
                    }

                    // The shipping amount goes out under the key "shipping", not
                    // "shipping_amount".
                    if (!String.IsNullOrEmpty(sale_obj.level3_shipping_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping=" + getString(sale_obj.level3_shipping_amount));
                    }

                    // Order-level tax is sent as "tax". Per-item tax is added separately with an
                    // item suffix in the loop below.
                    if (!String.IsNullOrEmpty(sale_obj.level3_tax))
                    {
                        transaction_request = String.Concat(transaction_request, "&tax=" + getString(sale_obj.level3_tax));
                    }

                    // Duty, discount, national tax and alternate tax amounts follow, each sent
                    // only if present.
                    if (!String.IsNullOrEmpty(sale_obj.level3_duty_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&duty_amount=" + getString(sale_obj.level3_duty_amount));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_discount_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&discount_amount=" + getString(sale_obj.level3_discount_amount));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_national_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&national_tax_amount=" + getString(sale_obj.level3_national_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_alternate_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_amount=" + getString(sale_obj.level3_alternate_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_alternate_tax_id))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_id=" + getString(sale_obj.level3_alternate_tax_id));
                    }

                    // The VAT amount, rate, invoice reference and both registration numbers are
                    // each sent only when non-empty.
                    if (!String.IsNullOrEmpty(sale_obj.level3_vat_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_amount=" + getString(sale_obj.level3_vat_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_vat_tax_rate))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_rate=" + getString(sale_obj.level3_vat_tax_rate));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_vat_invoice_reference_number))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_invoice_reference_number=" + getString(sale_obj.level3_vat_invoice_reference_number));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_customer_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&customer_vat_registration=" + getString(sale_obj.level3_customer_vat_registration));
                    }

                    if (!String.IsNullOrEmpty(sale_obj.level3_merchant_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&merchant_vat_registration=" + getString(sale_obj.level3_merchant_vat_registration));
                    }

                    // The order date is passed through as text. No date format is applied here.
                    if (!String.IsNullOrEmpty(sale_obj.level3_order_date))
                    {
                        transaction_request = String.Concat(transaction_request, "&order_date=" + getString(sale_obj.level3_order_date));
                    }

                    // The line-item list must be non-null whenever the flag is true. A null list
                    // makes this foreach throw NullReferenceException, which returns "Exception
                    // (1): ..." instead of sending. An empty list is fine and adds no item pairs.
                    // Each entry is cast to IAPSLevel3LineItemDetailObj, and a failed cast is
                    // caught the same way.
                    foreach (IAPSLevel3LineItemDetailObj level3_line_item in sale_obj.level3_line_items)
                    {
                        // Checked item by item inside the loop. The first item without a number
                        // ends the call, and pairs built for earlier items are discarded with the
                        // unsent body.
                        if (String.IsNullOrEmpty(level3_line_item.line_item_number))
                        {
                            GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                            f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                            f_response.message = "Missing field: line_item.line_item_number";
                            return f_response;
                        }
                        // The encoded number becomes the suffix on every pair for this item. For
                        // example number "2" with unit cost "4.50" gives "&item_unit_cost_2=4.50",
                        // and number "A 1" gives suffix "A+1". Two items with the same number
                        // produce repeated keys.
                        String item_number = getString(level3_line_item.line_item_number);
                        // Each of the thirteen per-item fields below is optional and sent only
                        // when non-empty, so an item can carry as few as zero pairs besides its
                        // number check.
                        if (!String.IsNullOrEmpty(level3_line_item.item_product_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_product_code_" + item_number + "=" + getString(level3_line_item.item_product_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_description))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_description_" + item_number + "=" + getString(level3_line_item.item_description));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_commodity_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_commodity_code_" + item_number + "=" + getString(level3_line_item.item_commodity_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_of_measure))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_of_measure_" + item_number + "=" + getString(level3_line_item.item_unit_of_measure));
                        }
                        // Unit cost, quantity and total amount are sent as separate pairs. Nothing
                        // here checks that cost times quantity equals the total.
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_cost))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_cost_" + item_number + "=" + getString(level3_line_item.item_unit_cost));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_quantity))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_quantity_" + item_number + "=" + getString(level3_line_item.item_quantity));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_total_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_total_amount_" + item_number + "=" + getString(level3_line_item.item_total_amount));
                        }
                        // Item tax amount and tax rate are independent pairs, and either can be
                        // sent without the other.
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_amount_" + item_number + "=" + getString(level3_line_item.item_tax_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_rate_" + item_number + "=" + getString(level3_line_item.item_tax_rate));
                        }
                        // Item discount amount and discount rate are likewise independent.
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_amount_" + item_number + "=" + getString(level3_line_item.item_discount_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_rate_" + item_number + "=" + getString(level3_line_item.item_discount_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_type))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_type_" + item_number + "=" + getString(level3_line_item.item_tax_type));
                        }
                        // The last per-item pair. After this the loop moves to the next item in
                        // insertion order.
                        if (!String.IsNullOrEmpty(level3_line_item.item_alternate_tax_id))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_alternate_tax_id_" + item_number + "=" + getString(level3_line_item.item_alternate_tax_id));
                        }
                    }
                }
                // Reached only after every check passed and every item had a number.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Catches null request objects, a null line-item list when the flag is set, failed
                // item casts, and any other build error. No request is sent.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }


        }
        /// <summary>
        /// Places an authorization hold on a stored vault customer with type=auth. It uses the same
        /// required fields, the same processor_id rule and the same optional and level-3 handling
        /// as Sale. The difference from Sale is that order_description is appended before
        /// processor_id. Its response's transaction id is what Capture and Void take later.
        /// </summary>
        public GARMENIXFunctionsResponse AuthorizeSale(GARMENIXAuthorizeSaleObj auth_sale_obj)
        {
            try
            {
                // The vault id is checked first, so a missing vault id is reported ahead of any
                // other missing field.
                if (String.IsNullOrEmpty(auth_sale_obj.garmenix_customer_vault_id))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_customer_vault_id";
                    return f_response;
                }
                // Currency is needed for its own pair and to build processor_id.
                if (String.IsNullOrEmpty(auth_sale_obj.garmenix_currency))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_currency";
                    return f_response;
                }
                // As in Sale, a null amount, or one whose text is empty, is missing, while zero
                // passes.
                if (String.IsNullOrEmpty(getString(auth_sale_obj.garmenix_amount)))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_amount";
                    return f_response;
                }
                // The order id is required for authorizations, just as for sales.
                if (String.IsNullOrEmpty(auth_sale_obj.garmenix_orderid))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_orderid";
                    return f_response;
                }

                // With currency "USD", processor_id becomes "garmenixusd". The earlier currency
                // check makes this branch always run.
                String processor_id = "";
                if (!String.IsNullOrEmpty(getString(auth_sale_obj.garmenix_currency)))
                {
                    processor_id = "garmenix" + auth_sale_obj.garmenix_currency.ToLower();
                }

                // type=auth distinguishes this body from a sale. Everything else in the base
                // string matches Sale.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&type=auth&customer_vault_id=" + getString(auth_sale_obj.garmenix_customer_vault_id);
                transaction_request = String.Concat(transaction_request, "&currency=" + getString(auth_sale_obj.garmenix_currency));
                transaction_request = String.Concat(transaction_request, "&amount=" + getString(auth_sale_obj.garmenix_amount));
                transaction_request = String.Concat(transaction_request, "&orderid=" + getString(auth_sale_obj.garmenix_orderid));
                // Placed before processor_id here, unlike Sale. Order within a form body does not
                // change the parsed values.
                if (!String.IsNullOrEmpty(auth_sale_obj.garmenix_order_description))
                {
                    transaction_request = String.Concat(transaction_request, "&order_description=" + getString(auth_sale_obj.garmenix_order_description));
                }
                // processor_id is sent on every authorization.
                transaction_request = String.Concat(transaction_request, "&processor_id=" + getString(processor_id));

                // cvv is appended only when supplied.
                if (!String.IsNullOrEmpty(auth_sale_obj.garmenix_cvv))
                {
                    transaction_request = String.Concat(transaction_request, "&cvv=" + getString(auth_sale_obj.garmenix_cvv));
                }

                // When false, nothing below is sent, including line items.
                if (auth_sale_obj.include_level3_fields == true)
                {
                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_ponumber))
                    {
                        transaction_request = String.Concat(transaction_request, "&ponumber=" + getString(auth_sale_obj.level3_ponumber));
                    }

                    // A non-empty level-3 order id becomes a second "orderid" pair after the
                    // required one.
                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_orderid))
                    {
                        transaction_request = String.Concat(transaction_request, "&orderid=" + getString(auth_sale_obj.level3_orderid));
                    }

                    // Shipping contact and address fields each become one shipping_ pair when
                    // present.
                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_first_name))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_firstname=" + getString(auth_sale_obj.level3_shipping_first_name));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_last_name))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_lastname=" + getString(auth_sale_obj.level3_shipping_last_name));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_company))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_company=" + getString(auth_sale_obj.level3_shipping_company));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_address1))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_address1=" + getString(auth_sale_obj.level3_shipping_address1));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_address2))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_address2=" + getString(auth_sale_obj.level3_shipping_address2));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_city))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_city=" + getString(auth_sale_obj.level3_shipping_city));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_state))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_state=" + getString(auth_sale_obj.level3_shipping_state));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_email))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_email=" + getString(auth_sale_obj.level3_shipping_email));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_country))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_country=" + getString(auth_sale_obj.level3_shipping_country));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_postal=" + getString(auth_sale_obj.level3_shipping_postal));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_ship_from_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&ship_from_postal=" + getString(auth_sale_obj.level3_ship_from_postal));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_summary_commodity_code))
                    {
                        transaction_request = String.Concat(transaction_request, "&summary_commodity_code=" + getString(auth_sale_obj.level3_summary_commodity_code));
                    }

                    // The shipping amount goes under "shipping".
                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_shipping_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping=" + getString(auth_sale_obj.level3_shipping_amount));
                    }

                    // Order-level tax goes under "tax".
                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_tax))
                    {
                        transaction_request = String.Concat(transaction_request, "&tax=" + getString(auth_sale_obj.level3_tax));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_duty_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&duty_amount=" + getString(auth_sale_obj.level3_duty_amount));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_discount_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&discount_amount=" + getString(auth_sale_obj.level3_discount_amount));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_national_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&national_tax_amount=" + getString(auth_sale_obj.level3_national_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_alternate_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_amount=" + getString(auth_sale_obj.level3_alternate_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_alternate_tax_id))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_id=" + getString(auth_sale_obj.level3_alternate_tax_id));
                    }

                    // The VAT fields are optional, each checked on its own.
                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_vat_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_amount=" + getString(auth_sale_obj.level3_vat_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_vat_tax_rate))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_rate=" + getString(auth_sale_obj.level3_vat_tax_rate));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_vat_invoice_reference_number))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_invoice_reference_number=" + getString(auth_sale_obj.level3_vat_invoice_reference_number));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_customer_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&customer_vat_registration=" + getString(auth_sale_obj.level3_customer_vat_registration));
                    }

                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_merchant_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&merchant_vat_registration=" + getString(auth_sale_obj.level3_merchant_vat_registration));
                    }

                    // order_date is passed through unchanged apart from URL encoding.
                    if (!String.IsNullOrEmpty(auth_sale_obj.level3_order_date))
                    {
                        transaction_request = String.Concat(transaction_request, "&order_date=" + getString(auth_sale_obj.level3_order_date));
                    }

                    // The list comes from add_Level3_Auth_Line_Item_Detail. If the flag is set and
                    // no item was ever added, the null list throws here and the call returns
                    // "Exception (1): ...".
                    foreach (IAPSLevel3LineItemDetailObj level3_line_item in auth_sale_obj.level3_line_items)
                    {
                        // A missing line_item_number stops the build for the whole authorization.
                        if (String.IsNullOrEmpty(level3_line_item.line_item_number))
                        {
                            GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                            f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                            f_response.message = "Missing field: line_item.line_item_number";
                            return f_response;
                        }
                        // This item's keys all end in "_" plus its encoded number, for example
                        // item_quantity_3 for item 3.
                        String item_number = getString(level3_line_item.line_item_number);
                        // Per-item fields are all optional and follow the same non-empty rule as
                        // the order-level ones.
                        if (!String.IsNullOrEmpty(level3_line_item.item_product_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_product_code_" + item_number + "=" + getString(level3_line_item.item_product_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_description))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_description_" + item_number + "=" + getString(level3_line_item.item_description));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_commodity_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_commodity_code_" + item_number + "=" + getString(level3_line_item.item_commodity_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_of_measure))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_of_measure_" + item_number + "=" + getString(level3_line_item.item_unit_of_measure));
                        }
                        // Costs and quantities are passed through as text, and no arithmetic is
                        // done on them.
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_cost))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_cost_" + item_number + "=" + getString(level3_line_item.item_unit_cost));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_quantity))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_quantity_" + item_number + "=" + getString(level3_line_item.item_quantity));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_total_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_total_amount_" + item_number + "=" + getString(level3_line_item.item_total_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_amount_" + item_number + "=" + getString(level3_line_item.item_tax_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_rate_" + item_number + "=" + getString(level3_line_item.item_tax_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_amount_" + item_number + "=" + getString(level3_line_item.item_discount_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_rate_" + item_number + "=" + getString(level3_line_item.item_discount_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_type))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_type_" + item_number + "=" + getString(level3_line_item.item_tax_type));
                        }
                        // The last optional per-item field.
                        if (!String.IsNullOrEmpty(level3_line_item.item_alternate_tax_id))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_alternate_tax_id_" + item_number + "=" + getString(level3_line_item.item_alternate_tax_id));
                        }
                    }
                }


                // The built body goes to the shared sender, and its status is returned as is.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Any throw while building, such as a null auth_sale_obj, becomes an Exception
                // status with the "(1)" tag.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }
        }
        /// <summary>
        /// Settles an earlier authorization with type=capture. It needs the vault id, the
        /// transaction id from the authorize reply, and an amount. No currency or processor_id is
        /// sent. Unlike Sale and AuthorizeSale, order_description is sent only inside the level-3
        /// block, so with the flag false a description on the object is dropped.
        /// </summary>
        public GARMENIXFunctionsResponse Capture(GARMENIXCaptureObj capture_obj)
        {
            try
            {
                // The vault id is required even though the transaction id already names the
                // authorization.
                if (String.IsNullOrEmpty(capture_obj.garmenix_customer_vault_id))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_customer_vault_id";
                    return f_response;
                }
                // This must be the garmenix_transactionid returned by the earlier authorization.
                if (String.IsNullOrEmpty(capture_obj.garmenix_transactionid))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_transactionid";
                    return f_response;
                }
                // The amount is tested through getString, so null or empty text is missing.
                if (String.IsNullOrEmpty(getString(capture_obj.garmenix_amount)))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_amount";
                    return f_response;
                }
                // type=capture, vault id and transaction id form the fixed head of the body.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&type=capture&customer_vault_id=" + getString(capture_obj.garmenix_customer_vault_id);
                transaction_request = String.Concat(transaction_request, "&transactionid=" + getString(capture_obj.garmenix_transactionid));
                // The capture amount is sent as given. Nothing here compares it with the
                // authorized amount.
                transaction_request = String.Concat(transaction_request, "&amount=" + getString(capture_obj.garmenix_amount));

                // Every optional field below, and every line item, is sent only when this flag is
                // true.
                if (capture_obj.include_level3_fields == true)
                {
                    if (!String.IsNullOrEmpty(capture_obj.level3_ponumber))
                    {
                        transaction_request = String.Concat(transaction_request, "&ponumber=" + getString(capture_obj.level3_ponumber));
                    }

                    // Unlike Sale, Capture has no required order id, so this level-3 order id is
                    // the only orderid pair sent.
                    if (!String.IsNullOrEmpty(capture_obj.level3_orderid))
                    {
                        transaction_request = String.Concat(transaction_request, "&orderid=" + getString(capture_obj.level3_orderid));
                    }

                    // The description is read from the garmenix_ field but sent only under the
                    // level-3 flag.
                    if (!String.IsNullOrEmpty(capture_obj.garmenix_order_description))
                    {
                        transaction_request = String.Concat(transaction_request, "&order_description=" + getString(capture_obj.garmenix_order_description));
                    }

                    // The shipping name, company, address, city, state, email, country and postal
                    // fields are each sent when present.
                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_first_name))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_firstname=" + getString(capture_obj.level3_shipping_first_name));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_last_name))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_lastname=" + getString(capture_obj.level3_shipping_last_name));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_company))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_company=" + getString(capture_obj.level3_shipping_company));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_address1))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_address1=" + getString(capture_obj.level3_shipping_address1));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_address2))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_address2=" + getString(capture_obj.level3_shipping_address2));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_city))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_city=" + getString(capture_obj.level3_shipping_city));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_state))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_state=" + getString(capture_obj.level3_shipping_state));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_email))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_email=" + getString(capture_obj.level3_shipping_email));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_country))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_country=" + getString(capture_obj.level3_shipping_country));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_postal=" + getString(capture_obj.level3_shipping_postal));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_ship_from_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&ship_from_postal=" + getString(capture_obj.level3_ship_from_postal));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_summary_commodity_code))
                    {
                        transaction_request = String.Concat(transaction_request, "&summary_commodity_code=" + getString(capture_obj.level3_summary_commodity_code));
                    }

                    // The shipping amount is sent under the key "shipping".
                    if (!String.IsNullOrEmpty(capture_obj.level3_shipping_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping=" + getString(capture_obj.level3_shipping_amount));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_tax))
                    {
                        transaction_request = String.Concat(transaction_request, "&tax=" + getString(capture_obj.level3_tax));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_duty_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&duty_amount=" + getString(capture_obj.level3_duty_amount));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_discount_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&discount_amount=" + getString(capture_obj.level3_discount_amount));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_national_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&national_tax_amount=" + getString(capture_obj.level3_national_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_alternate_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_amount=" + getString(capture_obj.level3_alternate_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_alternate_tax_id))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_id=" + getString(capture_obj.level3_alternate_tax_id));
                    }

                    // The VAT amount, rate, invoice reference and registrations follow the same
                    // optional rule.
                    if (!String.IsNullOrEmpty(capture_obj.level3_vat_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_amount=" + getString(capture_obj.level3_vat_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_vat_tax_rate))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_rate=" + getString(capture_obj.level3_vat_tax_rate));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_vat_invoice_reference_number))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_invoice_reference_number=" + getString(capture_obj.level3_vat_invoice_reference_number));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_customer_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&customer_vat_registration=" + getString(capture_obj.level3_customer_vat_registration));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_merchant_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&merchant_vat_registration=" + getString(capture_obj.level3_merchant_vat_registration));
                    }

                    if (!String.IsNullOrEmpty(capture_obj.level3_order_date))
                    {
                        transaction_request = String.Concat(transaction_request, "&order_date=" + getString(capture_obj.level3_order_date));
                    }

                    // Items added through add_Level3_Capture_Line_Item_Detail are emitted in
                    // insertion order. A null list with the flag set gives "Exception (1): ...".
                    foreach (IAPSLevel3LineItemDetailObj level3_line_item in capture_obj.level3_line_items)
                    {
                        // One unnumbered item aborts the entire capture before any network call.
                        if (String.IsNullOrEmpty(level3_line_item.line_item_number))
                        {
                            GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                            f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                            f_response.message = "Missing field: line_item.line_item_number";
                            return f_response;
                        }
                        // The encoded number is reused as the key suffix for all of this item's
                        // pairs.
                        String item_number = getString(level3_line_item.line_item_number);
                        // Product code, description and commodity code lead the per-item group,
                        // each optional.
                        if (!String.IsNullOrEmpty(level3_line_item.item_product_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_product_code_" + item_number + "=" + getString(level3_line_item.item_product_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_description))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_description_" + item_number + "=" + getString(level3_line_item.item_description));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_commodity_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_commodity_code_" + item_number + "=" + getString(level3_line_item.item_commodity_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_of_measure))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_of_measure_" + item_number + "=" + getString(level3_line_item.item_unit_of_measure));
                        }
                        // Unit cost, quantity and total go out as given, with no cross-check.
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_cost))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_cost_" + item_number + "=" + getString(level3_line_item.item_unit_cost));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_quantity))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_quantity_" + item_number + "=" + getString(level3_line_item.item_quantity));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_total_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_total_amount_" + item_number + "=" + getString(level3_line_item.item_total_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_amount_" + item_number + "=" + getString(level3_line_item.item_tax_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_rate_" + item_number + "=" + getString(level3_line_item.item_tax_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_amount_" + item_number + "=" + getString(level3_line_item.item_discount_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_rate_" + item_number + "=" + getString(level3_line_item.item_discount_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_type))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_type_" + item_number + "=" + getString(level3_line_item.item_tax_type));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_alternate_tax_id))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_alternate_tax_id_" + item_number + "=" + getString(level3_line_item.item_alternate_tax_id));
                        }
                    }
                }
                // Only fully built captures reach the sender.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Build failures, such as null objects or a null line-item list under the flag,
                // return here.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }
        }
        /// <summary>
        /// Returns money against an earlier transaction with type=refund, using the vault id, the
        /// transaction id and an amount. Its level-3 block covers fewer fields than Sale's. Among
        /// shipping data it sends only the country, the destination postal code and the ship-from
        /// postal code, with no shipping name, company, address, city, state or email, and no order
        /// description.
        /// </summary>
        public GARMENIXFunctionsResponse Refund(GARMENIXRefundObj refund_obj)
        {
            try
            {
                // The vault id is checked first, then the transaction id, then the amount.
                if (String.IsNullOrEmpty(refund_obj.garmenix_customer_vault_id))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_customer_vault_id";
                    return f_response;
                }
                // The transaction id names the earlier transaction being refunded.
                if (String.IsNullOrEmpty(refund_obj.garmenix_transactionid))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_transactionid";
                    return f_response;
                }
                // A missing amount is rejected locally. A value such as 0 passes and is sent.
                if (String.IsNullOrEmpty(getString(refund_obj.garmenix_amount)))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_amount";
                    return f_response;
                }
                // type=refund starts the body after the credentials.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&type=refund&customer_vault_id=" + getString(refund_obj.garmenix_customer_vault_id);
                transaction_request = String.Concat(transaction_request, "&transactionid=" + getString(refund_obj.garmenix_transactionid));
                // The refund amount is sent as given. Nothing here compares it with the original
                // charge.
                transaction_request = String.Concat(transaction_request, "&amount=" + getString(refund_obj.garmenix_amount));
                // With the flag false, the request carries only the three required pairs after the
                // credentials.
                if (refund_obj.include_level3_fields == true)
                {
                    if (!String.IsNullOrEmpty(refund_obj.level3_ponumber))
                    {
                        transaction_request = String.Concat(transaction_request, "&ponumber=" + getString(refund_obj.level3_ponumber));
                    }

                    // The level-3 order id is the only orderid pair a refund sends.
                    if (!String.IsNullOrEmpty(refund_obj.level3_orderid))
                    {
                        transaction_request = String.Concat(transaction_request, "&orderid=" + getString(refund_obj.level3_orderid));
                    }

                    // Shipping country is among the few shipping fields the refund level-3 block
                    // includes.
                    if (!String.IsNullOrEmpty(refund_obj.level3_shipping_country))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_country=" + getString(refund_obj.level3_shipping_country));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_shipping_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_postal=" + getString(refund_obj.level3_shipping_postal));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_ship_from_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&ship_from_postal=" + getString(refund_obj.level3_ship_from_postal));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_summary_commodity_code))
                    {
                        transaction_request = String.Concat(transaction_request, "&summary_commodity_code=" + getString(refund_obj.level3_summary_commodity_code));
                    }

                    // The shipping amount is sent under "shipping".
                    if (!String.IsNullOrEmpty(refund_obj.level3_shipping_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping=" + getString(refund_obj.level3_shipping_amount));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_tax))
                    {
                        transaction_request = String.Concat(transaction_request, "&tax=" + getString(refund_obj.level3_tax));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_duty_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&duty_amount=" + getString(refund_obj.level3_duty_amount));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_discount_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&discount_amount=" + getString(refund_obj.level3_discount_amount));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_national_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&national_tax_amount=" + getString(refund_obj.level3_national_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_alternate_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_amount=" + getString(refund_obj.level3_alternate_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_alternate_tax_id))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_id=" + getString(refund_obj.level3_alternate_tax_id));
                    }

                    // VAT data follows the same optional rule as in the other builders.
                    if (!String.IsNullOrEmpty(refund_obj.level3_vat_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_amount=" + getString(refund_obj.level3_vat_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_vat_tax_rate))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_rate=" + getString(refund_obj.level3_vat_tax_rate));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_vat_invoice_reference_number))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_invoice_reference_number=" + getString(refund_obj.level3_vat_invoice_reference_number));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_customer_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&customer_vat_registration=" + getString(refund_obj.level3_customer_vat_registration));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_merchant_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&merchant_vat_registration=" + getString(refund_obj.level3_merchant_vat_registration));
                    }

                    if (!String.IsNullOrEmpty(refund_obj.level3_order_date))
                    {
                        transaction_request = String.Concat(transaction_request, "&order_date=" + getString(refund_obj.level3_order_date));
                    }
                    // Walks items added by add_Level3_Refund_Line_Item_Detail. A null list when
                    // the flag is true ends the call in the catch below.
                    foreach (IAPSLevel3LineItemDetailObj level3_line_item in refund_obj.level3_line_items)
                    {
                        // Each item must carry its number, or the refund is not sent at all.
                        if (String.IsNullOrEmpty(level3_line_item.line_item_number))
                        {
                            GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                            f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                            f_response.message = "Missing field: line_item.line_item_number";
                            return f_response;
                        }
                        // For item number "5", the pairs read item_product_code_5, item_quantity_5
                        // and so on.
                        String item_number = getString(level3_line_item.line_item_number);
                        if (!String.IsNullOrEmpty(level3_line_item.item_product_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_product_code_" + item_number + "=" + getString(level3_line_item.item_product_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_description))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_description_" + item_number + "=" + getString(level3_line_item.item_description));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_commodity_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_commodity_code_" + item_number + "=" + getString(level3_line_item.item_commodity_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_of_measure))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_of_measure_" + item_number + "=" + getString(level3_line_item.item_unit_of_measure));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_cost))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_cost_" + item_number + "=" + getString(level3_line_item.item_unit_cost));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_quantity))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_quantity_" + item_number + "=" + getString(level3_line_item.item_quantity));
                        }
                        // Item totals are passed through as text.
                        if (!String.IsNullOrEmpty(level3_line_item.item_total_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_total_amount_" + item_number + "=" + getString(level3_line_item.item_total_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_amount_" + item_number + "=" + getString(level3_line_item.item_tax_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_rate_" + item_number + "=" + getString(level3_line_item.item_tax_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_amount_" + item_number + "=" + getString(level3_line_item.item_discount_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_rate_" + item_number + "=" + getString(level3_line_item.item_discount_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_type))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_type_" + item_number + "=" + getString(level3_line_item.item_tax_type));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_alternate_tax_id))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_alternate_tax_id_" + item_number + "=" + getString(level3_line_item.item_alternate_tax_id));
                        }
                    }
                }
                // Returns the sender's status unchanged.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Catches build-time failures only. Network failures are handled inside the
                // sender.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }
        }
        /// <summary>
        /// Cancels an earlier transaction with type=void. It needs only the vault id and the
        /// transaction id, and it sends no amount, no optional fields and no level-3 data.
        /// </summary>
        public GARMENIXFunctionsResponse Void(GARMENIXVoidObj void_obj)
        {
            try
            {
                // The vault id is checked first, so a request missing both ids reports the vault
                // id.
                if (String.IsNullOrEmpty(void_obj.garmenix_customer_vault_id))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_customer_vault_id";
                    return f_response;
                }
                // The transaction id is the reference from an earlier sale, auth or capture reply.
                if (String.IsNullOrEmpty(void_obj.garmenix_transactionid))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_transactionid";
                    return f_response;
                }
                // type=void and the vault id make up the fixed head of this shortest transaction
                // body.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&type=void&customer_vault_id=" + getString(void_obj.garmenix_customer_vault_id);
                transaction_request = String.Concat(transaction_request, "&transactionid=" + getString(void_obj.garmenix_transactionid));
                // The body holds five pairs: username, password, type, vault id and transaction
                // id.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Reached on a null void_obj or another build error.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }
        }
        /// <summary>
        /// Sends money to a stored vault customer with type=credit. Unlike Refund, it takes no
        /// transaction id, only the vault id and an amount. cvv is optional. Its level-3 block
        /// mirrors Refund's reduced field set, followed by the line items.
        /// </summary>
        public GARMENIXFunctionsResponse Credit(GARMENIXCreditObj credit_obj)
        {
            try
            {
                // Only the vault id and the amount are required for a credit.
                if (String.IsNullOrEmpty(credit_obj.garmenix_customer_vault_id))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_customer_vault_id";
                    return f_response;
                }
                // Tested through getString, so null or empty text is missing and zero is accepted.
                if (String.IsNullOrEmpty(getString(credit_obj.garmenix_amount)))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_amount";
                    return f_response;
                }
                // type=credit and the vault id open the body, after the credentials.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&type=credit&customer_vault_id=" + getString(credit_obj.garmenix_customer_vault_id);
                transaction_request = String.Concat(transaction_request, "&amount=" + getString(credit_obj.garmenix_amount));

                // cvv is sent only when non-empty, before any level-3 data.
                if (!String.IsNullOrEmpty(credit_obj.garmenix_cvv))
                {
                    transaction_request = String.Concat(transaction_request, "&cvv=" + getString(credit_obj.garmenix_cvv));
                }

                // With the flag false, the request holds only the credentials, type, vault id,
                // amount and optional cvv.
                if (credit_obj.include_level3_fields == true)
                {
                    if (!String.IsNullOrEmpty(credit_obj.level3_ponumber))
                    {
                        transaction_request = String.Concat(transaction_request, "&ponumber=" + getString(credit_obj.level3_ponumber));
                    }

                    // The level-3 order id is the only orderid a credit sends.
                    if (!String.IsNullOrEmpty(credit_obj.level3_orderid))
                    {
                        transaction_request = String.Concat(transaction_request, "&orderid=" + getString(credit_obj.level3_orderid));
                    }

                    // Among shipping data, only the country, the destination postal code and the
                    // ship-from postal code are sent.
                    if (!String.IsNullOrEmpty(credit_obj.level3_shipping_country))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_country=" + getString(credit_obj.level3_shipping_country));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_shipping_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_postal=" + getString(credit_obj.level3_shipping_postal));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_ship_from_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&ship_from_postal=" + getString(credit_obj.level3_ship_from_postal));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_summary_commodity_code))
                    {
                        transaction_request = String.Concat(transaction_request, "&summary_commodity_code=" + getString(credit_obj.level3_summary_commodity_code));
                    }

                    // The shipping amount is sent under "shipping".
                    if (!String.IsNullOrEmpty(credit_obj.level3_shipping_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping=" + getString(credit_obj.level3_shipping_amount));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_tax))
                    {
                        transaction_request = String.Concat(transaction_request, "&tax=" + getString(credit_obj.level3_tax));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_duty_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&duty_amount=" + getString(credit_obj.level3_duty_amount));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_discount_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&discount_amount=" + getString(credit_obj.level3_discount_amount));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_national_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&national_tax_amount=" + getString(credit_obj.level3_national_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_alternate_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_amount=" + getString(credit_obj.level3_alternate_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_alternate_tax_id))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_id=" + getString(credit_obj.level3_alternate_tax_id));
                    }

                    // VAT values are optional pairs, the same as elsewhere.
                    if (!String.IsNullOrEmpty(credit_obj.level3_vat_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_amount=" + getString(credit_obj.level3_vat_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_vat_tax_rate))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_rate=" + getString(credit_obj.level3_vat_tax_rate));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_vat_invoice_reference_number))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_invoice_reference_number=" + getString(credit_obj.level3_vat_invoice_reference_number));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_customer_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&customer_vat_registration=" + getString(credit_obj.level3_customer_vat_registration));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_merchant_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&merchant_vat_registration=" + getString(credit_obj.level3_merchant_vat_registration));
                    }

                    if (!String.IsNullOrEmpty(credit_obj.level3_order_date))
                    {
                        transaction_request = String.Concat(transaction_request, "&order_date=" + getString(credit_obj.level3_order_date));
                    }

                    // Items come from add_Level3_Credit_Line_Item_Detail. A null list under the
                    // flag gives "Exception (1): ...".
                    foreach (IAPSLevel3LineItemDetailObj level3_line_item in credit_obj.level3_line_items)
                    {
                        // One item without a number cancels the whole credit.
                        if (String.IsNullOrEmpty(level3_line_item.line_item_number))
                        {
                            GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                            f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                            f_response.message = "Missing field: line_item.line_item_number";
                            return f_response;
                        }
                        // Each item's pairs share this encoded suffix.
                        String item_number = getString(level3_line_item.line_item_number);
                        if (!String.IsNullOrEmpty(level3_line_item.item_product_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_product_code_" + item_number + "=" + getString(level3_line_item.item_product_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_description))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_description_" + item_number + "=" + getString(level3_line_item.item_description));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_commodity_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_commodity_code_" + item_number + "=" + getString(level3_line_item.item_commodity_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_of_measure))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_of_measure_" + item_number + "=" + getString(level3_line_item.item_unit_of_measure));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_cost))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_cost_" + item_number + "=" + getString(level3_line_item.item_unit_cost));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_quantity))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_quantity_" + item_number + "=" + getString(level3_line_item.item_quantity));
                        }
                        // The item total is sent as text, with no check against unit cost and
                        // quantity.
                        if (!String.IsNullOrEmpty(level3_line_item.item_total_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_total_amount_" + item_number + "=" + getString(level3_line_item.item_total_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_amount_" + item_number + "=" + getString(level3_line_item.item_tax_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_rate_" + item_number + "=" + getString(level3_line_item.item_tax_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_amount_" + item_number + "=" + getString(level3_line_item.item_discount_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_rate_" + item_number + "=" + getString(level3_line_item.item_discount_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_type))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_type_" + item_number + "=" + getString(level3_line_item.item_tax_type));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_alternate_tax_id))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_alternate_tax_id_" + item_number + "=" + getString(level3_line_item.item_alternate_tax_id));
                        }
                    }
                }
                // The sender's response is returned unchanged.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Build errors are reported with the "(1)" tag.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }
        }
        /// <summary>
        /// Checks a raw card with type=validate, without the vault. The card number, expiry and
        /// currency are required; no amount is sent. Billing and contact details and cvv are
        /// appended only when non-empty, and no level-3 data is involved.
        /// </summary>
        public GARMENIXFunctionsResponse ValidateCard(GARMENIXValidateCardObj validate_obj)
        {
            try
            {
                // The card number is checked first. This operation works on a raw card rather than
                // a vault id.
                if (String.IsNullOrEmpty(validate_obj.garmenix_ccnumber))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_ccnumber";
                    return f_response;
                }
                // The expiry is required alongside the number.
                if (String.IsNullOrEmpty(validate_obj.garmenix_ccexp))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_ccexp";
                    return f_response;
                }
                // Currency is required even though no amount or processor_id is sent.
                if (String.IsNullOrEmpty(validate_obj.garmenix_currency))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_currency";
                    return f_response;
                }
                // No vault id and no amount appear in this body, unlike the other type=
                // operations.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&type=validate";
                // The card values are encoded the same way as every other value.
                transaction_request = String.Concat(transaction_request, "&ccnumber=" + getString(validate_obj.garmenix_ccnumber));
                transaction_request = String.Concat(transaction_request, "&ccexp=" + getString(validate_obj.garmenix_ccexp));
                transaction_request = String.Concat(transaction_request, "&currency=" + getString(validate_obj.garmenix_currency));

                // All billing fields here are optional, unlike AddCardCustomerToVault, where most
                // are required.
                if (!String.IsNullOrEmpty(validate_obj.garmenix_firstname))
                {
                    transaction_request = String.Concat(transaction_request, "&firstname=" + getString(validate_obj.garmenix_firstname));
                }
                if (!String.IsNullOrEmpty(validate_obj.garmenix_lastname))
                {
                    transaction_request = String.Concat(transaction_request, "&lastname=" + getString(validate_obj.garmenix_lastname));
                }
                if (!String.IsNullOrEmpty(validate_obj.garmenix_address1))
                {
                    transaction_request = String.Concat(transaction_request, "&address1=" + getString(validate_obj.garmenix_address1));
                }
                if (!String.IsNullOrEmpty(validate_obj.garmenix_address2))
                {
                    transaction_request = String.Concat(transaction_request, "&address2=" + getString(validate_obj.garmenix_address2));
                }
                if (!String.IsNullOrEmpty(validate_obj.garmenix_city))
                {
                    transaction_request = String.Concat(transaction_request, "&city=" + getString(validate_obj.garmenix_city));
                }
                if (!String.IsNullOrEmpty(validate_obj.garmenix_state))
                {
                    transaction_request = String.Concat(transaction_request, "&state=" + getString(validate_obj.garmenix_state));
                }
                if (!String.IsNullOrEmpty(validate_obj.garmenix_zip))
                {
                    transaction_request = String.Concat(transaction_request, "&zip=" + getString(validate_obj.garmenix_zip));
                }
                // country is sent only when present.
                if (!String.IsNullOrEmpty(validate_obj.garmenix_country))
                {
                    transaction_request = String.Concat(transaction_request, "&country=" + getString(validate_obj.garmenix_country));
                }
                if (!String.IsNullOrEmpty(validate_obj.garmenix_email))
                {
                    transaction_request = String.Concat(transaction_request, "&email=" + getString(validate_obj.garmenix_email));
                }
                if (!String.IsNullOrEmpty(validate_obj.garmenix_company))
                {
                    transaction_request = String.Concat(transaction_request, "&company=" + getString(validate_obj.garmenix_company));
                }
                // cvv is appended last when present.
                if (!String.IsNullOrEmpty(validate_obj.garmenix_cvv))
                {
                    transaction_request = String.Concat(transaction_request, "&cvv=" + getString(validate_obj.garmenix_cvv));
                }
                // The gateway's verdict arrives through the usual approved, declined or error
                // mapping in the sender.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Catches a null validate_obj and other build errors.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }
        }
        /// <summary>
        /// Attaches shipping, order and tax details to an existing transaction with type=update.
        /// Only the transaction id is required; no vault id or amount is sent. Top-level fields are
        /// sent whenever they hold text, and the level3_ shipping name and address fields are among
        /// them even with the flag off. When include_level3_fields is true, a second group of
        /// level3_ fields can repeat keys already sent, such as ponumber, tax or shipping_country.
        /// </summary>
        public GARMENIXFunctionsResponse UpdateTransaction(GARMENIXTransactionUpdateObj update_obj)
        {
            try
            {
                // The transaction id is the only required field, so an update with no other data
                // is still sent.
                if (String.IsNullOrEmpty(update_obj.garmenix_transactionid))
                {
                    GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                    f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                    f_response.message = "Missing field: garmenix_transactionid";
                    return f_response;
                }
                // type=update opens the body, and no vault id is included.
                String transaction_request = "username=" + getString(username) + "&password=" + getString(password) + "&type=update";
                transaction_request = String.Concat(transaction_request, "&transactionid=" + getString(update_obj.garmenix_transactionid));
                // The tracking number is sent only when present.
                if (!String.IsNullOrEmpty(update_obj.garmenix_tracking_number))
                {
                    transaction_request = String.Concat(transaction_request, "&tracking_number=" + getString(update_obj.garmenix_tracking_number));
                }
                // garmenix_shipping is tested through getString, so null or empty text is skipped.
                // It is sent under "shipping", the same key the level-3 shipping amount uses
                // below.
                if (!String.IsNullOrEmpty(getString(update_obj.garmenix_shipping)))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping=" + getString(update_obj.garmenix_shipping));
                }
                // These level3_shipping_ name, company, address, city, state and email fields are
                // read outside the flag check, so they are sent whenever set.
                if (!String.IsNullOrEmpty(update_obj.level3_shipping_first_name))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_firstname=" + getString(update_obj.level3_shipping_first_name));
                }

                if (!String.IsNullOrEmpty(update_obj.level3_shipping_last_name))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_lastname=" + getString(update_obj.level3_shipping_last_name));
                }

                if (!String.IsNullOrEmpty(update_obj.level3_shipping_company))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_company=" + getString(update_obj.level3_shipping_company));
                }

                if (!String.IsNullOrEmpty(update_obj.level3_shipping_address1))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_address1=" + getString(update_obj.level3_shipping_address1));
                }

                if (!String.IsNullOrEmpty(update_obj.level3_shipping_address2))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_address2=" + getString(update_obj.level3_shipping_address2));
                }

                if (!String.IsNullOrEmpty(update_obj.level3_shipping_city))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_city=" + getString(update_obj.level3_shipping_city));
                }

                if (!String.IsNullOrEmpty(update_obj.level3_shipping_state))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_state=" + getString(update_obj.level3_shipping_state));
                }

                if (!String.IsNullOrEmpty(update_obj.level3_shipping_email))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_email=" + getString(update_obj.level3_shipping_email));
                }

                // This top-level postal code uses the shipping_postal key. If the flag is on and
                // level3_shipping_postal is also set, the body carries two shipping_postal pairs.
                if (!String.IsNullOrEmpty(update_obj.garmenix_shipping_postal))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_postal=" + getString(update_obj.garmenix_shipping_postal));
                }

                if (!String.IsNullOrEmpty(update_obj.garmenix_ship_from_postal))
                {
                    transaction_request = String.Concat(transaction_request, "&ship_from_postal=" + getString(update_obj.garmenix_ship_from_postal));
                }

                if (!String.IsNullOrEmpty(update_obj.garmenix_shipping_country))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_country=" + getString(update_obj.garmenix_shipping_country));
                }

                // The carrier and shipping date are sent only if present, and both are top-level
                // only.
                if (!String.IsNullOrEmpty(update_obj.garmenix_shipping_carrier))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_carrier=" + getString(update_obj.garmenix_shipping_carrier));
                }

                if (!String.IsNullOrEmpty(update_obj.garmenix_shipping_date))
                {
                    transaction_request = String.Concat(transaction_request, "&shipping_date=" + getString(update_obj.garmenix_shipping_date));
                }

                if (!String.IsNullOrEmpty(update_obj.garmenix_order_description))
                {
                    transaction_request = String.Concat(transaction_request, "&order_description=" + getString(update_obj.garmenix_order_description));
                }

                // The top-level order date. A level-3 order_date, if set under the flag, adds a
                // second pair.
                if (!String.IsNullOrEmpty(update_obj.garmenix_order_date))
                {
                    transaction_request = String.Concat(transaction_request, "&order_date=" + getString(update_obj.garmenix_order_date));
                }

                // If level3_ponumber is also set and the flag is on, this top-level ponumber is
                // followed by a second ponumber pair.
                if (!String.IsNullOrEmpty(update_obj.garmenix_ponumber))
                {
                    transaction_request = String.Concat(transaction_request, "&ponumber=" + getString(update_obj.garmenix_ponumber));
                }

                if (!String.IsNullOrEmpty(update_obj.garmenix_summary_commodity_code))
                {
                    transaction_request = String.Concat(transaction_request, "&summary_commodity_code=" + getString(update_obj.garmenix_summary_commodity_code));
                }

                if (!String.IsNullOrEmpty(update_obj.garmenix_duty_amount))
                {
                    transaction_request = String.Concat(transaction_request, "&duty_amount=" + getString(update_obj.garmenix_duty_amount));
                }

                // The amount-like fields from here on are tested through getString, so null or
                // empty text is skipped and zero is sent.
                if (!String.IsNullOrEmpty(getString(update_obj.garmenix_discount_amount)))
                {
                    transaction_request = String.Concat(transaction_request, "&discount_amount=" + getString(update_obj.garmenix_discount_amount));
                }

                // Top-level tax is sent as "tax". For example garmenix_tax "1.00" plus level3_tax
                // "1.20" under the flag gives "&tax=1.00...&tax=1.20".
                if (!String.IsNullOrEmpty(getString(update_obj.garmenix_tax)))
                {
                    transaction_request = String.Concat(transaction_request, "&tax=" + getString(update_obj.garmenix_tax));
                }
                if (!String.IsNullOrEmpty(getString(update_obj.garmenix_national_tax_amount)))
                {
                    transaction_request = String.Concat(transaction_request, "&national_tax_amount=" + getString(update_obj.garmenix_national_tax_amount));
                }

                if (!String.IsNullOrEmpty(getString(update_obj.garmenix_alternate_tax_amount)))
                {
                    transaction_request = String.Concat(transaction_request, "&alternate_tax_amount=" + getString(update_obj.garmenix_alternate_tax_amount));
                }

                // The alternate tax id is a string field and is checked directly.
                if (!String.IsNullOrEmpty(update_obj.garmenix_alternate_tax_id))
                {
                    transaction_request = String.Concat(transaction_request, "&alternate_tax_id=" + getString(update_obj.garmenix_alternate_tax_id));
                }

                // VAT amount and rate are tested through getString, while the reference and
                // registration fields below are tested directly.
                if (!String.IsNullOrEmpty(getString(update_obj.garmenix_vat_tax_amount)))
                {
                    transaction_request = String.Concat(transaction_request, "&vat_tax_amount=" + getString(update_obj.garmenix_vat_tax_amount));
                }

                if (!String.IsNullOrEmpty(getString(update_obj.garmenix_vat_tax_rate)))
                {
                    transaction_request = String.Concat(transaction_request, "&vat_tax_rate=" + getString(update_obj.garmenix_vat_tax_rate));
                }

                if (!String.IsNullOrEmpty(update_obj.garmenix_vat_invoice_reference_number))
                {
                    transaction_request = String.Concat(transaction_request, "&vat_invoice_reference_number=" + getString(update_obj.garmenix_vat_invoice_reference_number));
                }

                if (!String.IsNullOrEmpty(update_obj.garmenix_customer_vat_registration))
                {
                    transaction_request = String.Concat(transaction_request, "&customer_vat_registration=" + getString(update_obj.garmenix_customer_vat_registration));
                }

                if (!String.IsNullOrEmpty(update_obj.garmenix_merchant_vat_registration))
                {
                    transaction_request = String.Concat(transaction_request, "&merchant_vat_registration=" + getString(update_obj.garmenix_merchant_vat_registration));
                }

                // Adds the level-3 group on top of the top-level pairs. Nothing here stops a key
                // from appearing twice.
                if (update_obj.include_level3_fields == true)
                {
                    if (!String.IsNullOrEmpty(update_obj.level3_ponumber))
                    {
                        transaction_request = String.Concat(transaction_request, "&ponumber=" + getString(update_obj.level3_ponumber));
                    }

                    // The level-3 order id is the only orderid pair an update sends.
                    if (!String.IsNullOrEmpty(update_obj.level3_orderid))
                    {
                        transaction_request = String.Concat(transaction_request, "&orderid=" + getString(update_obj.level3_orderid));
                    }
                    // The shipping name and address fields were already handled above, so this
                    // block adds only the country and the two postal codes.
                    if (!String.IsNullOrEmpty(update_obj.level3_shipping_country))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_country=" + getString(update_obj.level3_shipping_country));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_shipping_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping_postal=" + getString(update_obj.level3_shipping_postal));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_ship_from_postal))
                    {
                        transaction_request = String.Concat(transaction_request, "&ship_from_postal=" + getString(update_obj.level3_ship_from_postal));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_summary_commodity_code))
                    {
                        transaction_request = String.Concat(transaction_request, "&summary_commodity_code=" + getString(update_obj.level3_summary_commodity_code));
                    }

                    // This can add a second "shipping" pair after garmenix_shipping.
                    if (!String.IsNullOrEmpty(update_obj.level3_shipping_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&shipping=" + getString(update_obj.level3_shipping_amount));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_tax))
                    {
                        transaction_request = String.Concat(transaction_request, "&tax=" + getString(update_obj.level3_tax));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_duty_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&duty_amount=" + getString(update_obj.level3_duty_amount));
                    }

                    // The discount, tax and VAT pairs in this block can repeat those sent from the
                    // top-level fields.
                    if (!String.IsNullOrEmpty(update_obj.level3_discount_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&discount_amount=" + getString(update_obj.level3_discount_amount));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_national_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&national_tax_amount=" + getString(update_obj.level3_national_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_alternate_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_amount=" + getString(update_obj.level3_alternate_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_alternate_tax_id))
                    {
                        transaction_request = String.Concat(transaction_request, "&alternate_tax_id=" + getString(update_obj.level3_alternate_tax_id));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_vat_tax_amount))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_amount=" + getString(update_obj.level3_vat_tax_amount));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_vat_tax_rate))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_tax_rate=" + getString(update_obj.level3_vat_tax_rate));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_vat_invoice_reference_number))
                    {
                        transaction_request = String.Concat(transaction_request, "&vat_invoice_reference_number=" + getString(update_obj.level3_vat_invoice_reference_number));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_customer_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&customer_vat_registration=" + getString(update_obj.level3_customer_vat_registration));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_merchant_vat_registration))
                    {
                        transaction_request = String.Concat(transaction_request, "&merchant_vat_registration=" + getString(update_obj.level3_merchant_vat_registration));
                    }

                    if (!String.IsNullOrEmpty(update_obj.level3_order_date))
                    {
                        transaction_request = String.Concat(transaction_request, "&order_date=" + getString(update_obj.level3_order_date));
                    }

                    // Items come from add_Level3_TransactionUpdate_Line_Item_Detail. A null list
                    // while the flag is set sends nothing and returns "Exception (1): ...".
                    foreach (IAPSLevel3LineItemDetailObj level3_line_item in update_obj.level3_line_items)
                    {
                        // A missing item number aborts the whole update, including the top-level
                        // pairs already built.
                        if (String.IsNullOrEmpty(level3_line_item.line_item_number))
                        {
                            GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                            f_response.status = GARMENIXFunctionsStatusCode.Missing_Field;
                            f_response.message = "Missing field: line_item.line_item_number";
                            return f_response;
                        }
                        // For item number "1", this item's pairs are keyed item_description_1,
                        // item_unit_cost_1 and so on.
                        String item_number = getString(level3_line_item.line_item_number);
                        if (!String.IsNullOrEmpty(level3_line_item.item_product_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_product_code_" + item_number + "=" + getString(level3_line_item.item_product_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_description))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_description_" + item_number + "=" + getString(level3_line_item.item_description));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_commodity_code))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_commodity_code_" + item_number + "=" + getString(level3_line_item.item_commodity_code));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_of_measure))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_of_measure_" + item_number + "=" + getString(level3_line_item.item_unit_of_measure));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_unit_cost))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_unit_cost_" + item_number + "=" + getString(level3_line_item.item_unit_cost));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_quantity))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_quantity_" + item_number + "=" + getString(level3_line_item.item_quantity));
                        }
                        // Item totals are sent as given.
                        if (!String.IsNullOrEmpty(level3_line_item.item_total_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_total_amount_" + item_number + "=" + getString(level3_line_item.item_total_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_amount_" + item_number + "=" + getString(level3_line_item.item_tax_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_rate_" + item_number + "=" + getString(level3_line_item.item_tax_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_amount))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_amount_" + item_number + "=" + getString(level3_line_item.item_discount_amount));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_discount_rate))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_discount_rate_" + item_number + "=" + getString(level3_line_item.item_discount_rate));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_tax_type))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_tax_type_" + item_number + "=" + getString(level3_line_item.item_tax_type));
                        }
                        if (!String.IsNullOrEmpty(level3_line_item.item_alternate_tax_id))
                        {
                            transaction_request = String.Concat(transaction_request, "&item_alternate_tax_id_" + item_number + "=" + getString(level3_line_item.item_alternate_tax_id));
                        }
                    }
                }
                // The assembled update goes to the shared sender, and its status is returned.
                return Send_GARMENIX_HTTP_Request(transaction_request);
            }
            catch (Exception e)
            {
                // Catches build errors such as a null update_obj or a failed item cast. No request
                // is sent.
                GARMENIXFunctionsResponse f_response = new GARMENIXFunctionsResponse();
                f_response.status = GARMENIXFunctionsStatusCode.Exception;
                f_response.message = "Exception (1): " + e.Message;
                return f_response;
            }
        }
    }
}
