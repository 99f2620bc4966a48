/*
 * Wraps a JSON-over-HTTPS invoice and payment API behind one class: each public operation checks
 * required fields on its request object, serializes it with JavaScriptSerializer, and posts it
 * through Send_CTP_HTTP_Request to the single URL stored by CTPInit. Transport and parse failures
 * are not thrown to the caller; they become a status enum, its text from getStatusCodeDescription,
 * and an errorMessage on the returned response object. When the server replies with a body, that
 * body is deserialized into the operation's response type and its numeric statusCode is mapped
 * back onto the enum. PaymentsQuery also passes its result through GetPaidInvoices, which flattens
 * payments into per-invoice rows and sums them into grouped paid-invoice entries. CTPInit must run
 * before any operation, because the URL field is set only there.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Net;
using System.IO;
using System.Collections.Generic;

namespace TalriLix
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CTPFunctions : ICTPFunctions
    {
        /// <summary>
        /// Endpoint for every request; assigned only by CTPInit and read by Send_CTP_HTTP_Request.
        /// All operations post to this one URL and nothing here appends a path or query string, so
        /// the JSON body is the only thing that tells one operation from another. If it is still
        /// null when a request is sent, WebRequest.Create throws and the send reports
        /// CTPFunctionsStatusCode.Exception with an "Exception (1)" message.
        /// </summary>
        private string CTP_API_URL;
        /// <summary>
        /// Maps a status enum to the text stored in statusCodeDesc. Each place in this class that
        /// assigns statusCodeEnum calls this straight after, so the description follows the enum.
        /// Values with no case fall to the default branch and yield an empty string rather than an
        /// error. This includes numeric codes from the server that match no enum member.
        /// </summary>
        private string getStatusCodeDescription(CTPFunctionsStatusCode statusCode)
        {
            string ret = string.Empty;
            switch (statusCode)
            {
                case CTPFunctionsStatusCode.Success:
                    ret = "Success.";
                    break;
                case CTPFunctionsStatusCode.AuthorizationFailure:
                    ret = "Authorization failure.";
                    break;
                case CTPFunctionsStatusCode.Exception:
                    ret = "Exception.";
                    break;
                case CTPFunctionsStatusCode.Missing_Field:
                    ret = "Field Missing.";
                    break;
                case CTPFunctionsStatusCode.HTTP_Exception:
                    ret = "HTTP Exception";
                    break;
                case CTPFunctionsStatusCode.CTP_Unknown:
                    ret = "Unknown Error.";
                    break;
                case CTPFunctionsStatusCode.UnspecifiedSystem_Error:
                    ret = "Unspecified system error.";
                    break;
                case CTPFunctionsStatusCode.GeneralValidationError:
                    ret = "General validation error.";
                    break;
                case CTPFunctionsStatusCode.AttemptToMarkPaidInvoice:
                    ret = "Invalid operation exception; for instance, attempting to mark an invoice as paid which is already marked as such.";
                    break;
                case CTPFunctionsStatusCode.ItemNotFound:
                    ret = "Item not found exception; the specified item to query or manipulate does not exist.";
                    break;
                case CTPFunctionsStatusCode.MalformedException:
                    ret = "Malformed exception; the request could not be parsed or understood. Examples include invalid JSON or an improperly formatted date/time string.";
                    break;
                case CTPFunctionsStatusCode.AttemptToDeletePaidInvoice:
                    ret = "Invoice cannot be deleted from the system as requested because, e.g., payments have already been made against it.";
                    break;
                case CTPFunctionsStatusCode.AmountUpdated:
                    ret = " Amount updated.";
                    break;
                case CTPFunctionsStatusCode.LevelIIIValidationError:
                    ret = "Level III validation error.";
                    break;
                case CTPFunctionsStatusCode.CompanyDoesNotExist:
                    ret = "Company does not exist.";
                    break;
                case CTPFunctionsStatusCode.InvoiceAlreadyExists:
                    ret = "Invoice already exists.";
                    break;
                case CTPFunctionsStatusCode.InvoiceDoesNotExist:
                    ret = "Invoice does not exist.";
                    break;
                // Reached for any value not named above, for example a server statusCode cast to
                // the enum with no matching member; callers then see an empty statusCodeDesc while
                // statusCode keeps the raw number.
                default:
                    ret = "";
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Posts request_string as a UTF-8 JSON body to CTP_API_URL and returns the raw reply. On
        /// success only responseText is filled and the status fields stay as the new
        /// CTPResponseCommon set them; on failure responseText stays empty and statusCodeEnum,
        /// statusCodeDesc and errorMessage describe what went wrong. Callers rely on this split:
        /// non-blank responseText means there is a body to deserialize, blank means the error
        /// fields should be copied instead. Exceptions are reported through the returned object
        /// rather than propagated.
        /// </summary>
        private CTPResponseCommon Send_CTP_HTTP_Request(string request_string)
        {
            CTPResponseCommon retObj = new CTPResponseCommon();
            // Held across the nested try blocks; body receives either the success reply text or
            // the text of an error response.
            Stream stream = null;
            string body = string.Empty;
            try
            {
                // The body is encoded once up front so ContentLength can be the byte count, not
                // the character count: a body containing one 'é' is one character but two UTF-8
                // bytes, and the length sent must match the bytes written below.
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] postByteArray = encoding.GetBytes(request_string);

                // Sets the process-wide ServicePointManager setting to TLS 1.2 only, on every
                // call; it affects every later connection made through ServicePointManager in the
                // application domain, not just this request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // WebRequest.Create picks the request class from the URL scheme; an unsupported
                // scheme or malformed URL throws here and is reported by the outermost handler
                // with the "Exception (1)" prefix.
                WebRequest httpReq = WebRequest.Create(CTP_API_URL);
                httpReq.Method = "POST";
                // ContentLength is set before GetRequestStream so the request is sent with a
                // fixed-length body; the write below must supply exactly postByteArray.Length
                // bytes.
                httpReq.ContentLength = postByteArray.Length;
                httpReq.ContentType = "application/json";

                // Write phase: errors while opening, writing or closing the request stream are
                // labelled APIBODY or "[closing stream writer]" in errorMessage, with (1) or (2)
                // naming the handler, and each handler returns at once so no response is read.
                try
                {
                    // GetRequestStream opens the connection, so name resolution, connect and TLS
                    // failures typically surface here as a WebException rather than later at
                    // GetResponse.
                    stream = httpReq.GetRequestStream();
                    stream.Write(postByteArray, 0, postByteArray.Length);
                    try
                    {
                        // Closing the stream completes the request body; a failure here gets its
                        // own "[closing stream writer]" message and the method returns without
                        // asking for a response.
                        stream.Close();
                    }
                    catch (Exception ex2)
                    {
                        retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                        retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                        retObj.errorMessage = "Send_CTP_HTTP_Request Exception [closing stream writer]: " + ex2.Message;
                        return retObj;
                    }
                }
                catch (WebException webex1)
                {
                    try
                    {
                        if (webex1.Response != null)
                        {
                            using (Stream errorResponse = webex1.Response.GetResponseStream())
                            {
                                using (StreamReader erreader = new StreamReader(errorResponse))
                                {
                                    body = erreader.ReadToEnd();
                                    retObj.statusCodeEnum = CTPFunctionsStatusCode.HTTP_Exception;
                                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                                    retObj.errorMessage = "Send_CTP_HTTP_Request WebException APIBODY (2): " + body;
                                }
                            }
                        }
                        else
                        {
                            retObj.statusCodeEnum = CTPFunctionsStatusCode.HTTP_Exception;
                            retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                            retObj.errorMessage = "Send_CTP_HTTP_Request WebException APIBODY (1): " + webex1.Message;
                        }
                    }
                    catch (Exception ex3)
                    {
                        retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                        retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                        retObj.errorMessage = "Send_CTP_HTTP_Request Exception APIBODY (2): " + ex3.Message;
                    }
                    return retObj;
                }
                catch (Exception ex4)
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Send_CTP_HTTP_Request Exception APIBODY (1): " + ex4.Message;
                    return retObj;
                }
                // Response phase: reached only after the body was written and the stream closed.
                // Errors here carry the APIRESPONSE prefix, mirroring the write-phase handlers.
                try
                {
                    // GetResponse throws a WebException for HTTP error statuses such as 4xx and
                    // 5xx, so this block runs only for success statuses; the whole body is read as
                    // text and returned unparsed, with statusCodeEnum left untouched. StreamReader
                    // decodes with its default UTF-8 handling, not any charset named in the
                    // response headers, and disposing it also disposes the response stream.
                    using (StreamReader sr = new StreamReader(httpReq.GetResponse().GetResponseStream()))
                    {
                        body = sr.ReadToEnd();
                        sr.Close();
                        retObj.responseText = body;
                        return retObj;
                    }
                }
                catch (WebException webex2)
                {
                    try
                    {
                        if (webex2.Response != null)
                        {
                            using (Stream errorResponse = webex2.Response.GetResponseStream())
                            {
                                using (StreamReader erreader = new StreamReader(errorResponse))
                                {
                                    body = erreader.ReadToEnd();
                                    retObj.statusCodeEnum = CTPFunctionsStatusCode.HTTP_Exception;
                                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                                    retObj.errorMessage = "Send_CTP_HTTP_Request WebException APIRESPONSE (2): " + body;
                                }
                            }
                        }
                        else
                        {
                            retObj.statusCodeEnum = CTPFunctionsStatusCode.HTTP_Exception;
                            retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                            retObj.errorMessage = "Send_CTP_HTTP_Request WebException APIRESPONSE (1): " + webex2.Message;
                        }
                    }
                    catch (Exception ex3)
                    {
                        retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                        retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                        retObj.errorMessage = "Send_CTP_HTTP_Request Exception APIRESPONSE (2): " + ex3.Message;
                    }
                    return retObj;
                }
                catch (Exception ex5)
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Send_CTP_HTTP_Request Exception APIRESPONSE (1): " + ex5.Message;
                    return retObj;
                }
            }
            catch (WebException webexCommon)
            {
                try
                {
                    using (Stream errorResponse = webexCommon.Response.GetResponseStream())
                    {
                        using (StreamReader erreader = new StreamReader(errorResponse))
                        {
                            body = erreader.ReadToEnd();
                            retObj.statusCodeEnum = CTPFunctionsStatusCode.HTTP_Exception;
                            retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                            retObj.errorMessage = "Send_CTP_HTTP_Request WebException (1): " + body;
                        }
                    }
                }
                catch (Exception ex4)
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Send_CTP_HTTP_Request Exception (2): " + ex4.Message;
                }
                return retObj;
            }
            catch (Exception ex6)
            {
                retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                retObj.errorMessage = "Send_CTP_HTTP_Request Exception (1): " + ex6.Message;
                return retObj;
            }
        }
        /// <summary>
        /// Converts a compact date string into ISO 8601 round-trip text in UTC. An 8-character
        /// input is read as yyyyMMdd at 00:00:00, a 14-character input as yyyyMMddHHmmss; output
        /// has the form yyyy-MM-ddTHH:mm:ss.fffffffZ, so trailing digits 143005 give a time of
        /// 14:30:05.0000000Z. The digits are taken as UTC as-is, with no zone conversion. Any other
        /// length leaves year, month and day at zero, which the DateTime constructor rejects with
        /// an exception, and non-digit characters make Convert.ToInt32 throw; callers report either
        /// as a generic Exception.
        /// </summary>
        private string getRoundTripOFormatUTCTime(string datetime)
        {
            int yr = 0;
            int mth = 0;
            int day = 0;
            int hr = 0;
            int min = 0;
            int sec = 0;
            // Lengths 8 and 14 share the date prefix, so the date parts are parsed for both; hour,
            // minute and second stay 0 unless the second check also passes.
            if (datetime.Length == 8 || datetime.Length == 14)
            {
                yr = Convert.ToInt32(datetime.Substring(0, 4));
                mth = Convert.ToInt32(datetime.Substring(4, 2));
                day = Convert.ToInt32(datetime.Substring(6, 2));
            }
            if (datetime.Length == 14)
            {
                hr = Convert.ToInt32(datetime.Substring(8, 2));
                min = Convert.ToInt32(datetime.Substring(10, 2));
                sec = Convert.ToInt32(datetime.Substring(12, 2));
            }
            // SpecifyKind marks the value as UTC without shifting it, which makes the "o" format
            // end in Z; a value of unspecified kind would be printed with no zone at all.
            DateTime raw_dt = DateTime.SpecifyKind(new DateTime(yr, mth, day, hr, min, sec), DateTimeKind.Utc);
            return raw_dt.ToString("o");
        }
        /// <summary>
        /// Stores the endpoint used by every later request on this instance. It must be called
        /// before any operation; it does no validation, so a bad URL only shows up as an error on
        /// the first send. Calling it again redirects all subsequent requests.
        /// </summary>
        public void CTPInit(string ctp_api_url)
        {
            this.CTP_API_URL = ctp_api_url;
        }
        /// <summary>
        /// Creates an invoice: checks required fields, normalizes both date fields, serializes obj
        /// and posts it, then maps the reply or transport error onto a CTPResponseInvoicesCreate.
        /// Only the first missing field is reported, so a request lacking both companyId and
        /// currency reports companyId. The date fields of the caller's obj are overwritten in place
        /// with their ISO form, so after the call they no longer hold the 8- or 14-character form
        /// the converter reads.
        /// </summary>
        public CTPResponseInvoicesCreate InvoicesCreate(CTPInvoicesCreateObj obj)
        {
            CTPResponseInvoicesCreate retObj = new CTPResponseInvoicesCreate();
            StringBuilder sb = new StringBuilder();
            // Request and response use separate serializer instances, so the converter registered
            // for the request is never applied when parsing the reply.
            JavaScriptSerializer RQserializer = new JavaScriptSerializer();
            JavaScriptSerializer RSdeserializer = new JavaScriptSerializer();
            try
            {
                // Checks run in this order and stop at the first failure: apiKey, companyId,
                // invoiceId, customerId, customerName, currency, then amount. Null and empty
                // strings both count as missing, but whitespace-only strings pass.
                if (string.IsNullOrEmpty(obj.apiKey))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: apiKey";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.companyId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: companyId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.invoiceId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: invoiceId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.customerId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: customerId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.customerName))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: customerName";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.currency))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: currency";
                    return retObj;
                }
                // An amount of exactly zero is treated as missing; a negative amount passes this
                // check.
                if (obj.amount == 0)
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: amount";
                    return retObj;
                }
                // A blank or whitespace-only dueDate defaults to the current UTC time, formatted
                // as a 14-character yyyyMMddHHmmss string and run through the same converter, so
                // both paths produce the same output format.
                if (!string.IsNullOrWhiteSpace(obj.dueDate))
                {
                    obj.dueDate = getRoundTripOFormatUTCTime(obj.dueDate);
                }
                else
                {
                    obj.dueDate = getRoundTripOFormatUTCTime(DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                }
                // invoiceDate follows the same rule as dueDate; the two defaults come from
                // separate UtcNow reads, so they can differ when a second boundary falls between
                // the calls.
                if (!string.IsNullOrWhiteSpace(obj.invoiceDate))
                {
                    obj.invoiceDate = getRoundTripOFormatUTCTime(obj.invoiceDate);
                }
                else
                {
                    obj.invoiceDate = getRoundTripOFormatUTCTime(DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                }
                // Registered on the serializer created for this call; converters belong to the
                // instance and nothing is kept between calls.
                RQserializer.RegisterConverters(new[] { new RemoveNullProperties() });
                sb.Append(RQserializer.Serialize(obj));
                // The send does not throw; its responseText decides between parsing a reply and
                // copying transport error fields.
                CTPResponseCommon response_common = Send_CTP_HTTP_Request(sb.ToString());
                // Non-blank responseText only comes from a success status with a body;
                // deserializing it replaces retObj entirely, so the status in the server's JSON
                // becomes the result. A body that is not valid JSON for this type makes
                // Deserialize throw, which the catch below reports as Exception (1).
                if (!string.IsNullOrWhiteSpace(response_common.responseText))
                {
                    retObj = RSdeserializer.Deserialize<CTPResponseInvoicesCreate>(response_common.responseText);
                }
                else
                {
                    retObj.responseText = response_common.responseText;
                    retObj.errorMessage = response_common.errorMessage;
                    retObj.statusClassCode = response_common.statusClassCode;
                    retObj.statusCodeEnum = response_common.statusCodeEnum;
                    retObj.statusCode = (decimal)response_common.statusCodeEnum;
                    retObj.statusCodeDesc = response_common.statusCodeDesc;
                    retObj.exceptionId = response_common.exceptionId;
                }
                // Both branches meet here: the enum is re-derived from the numeric statusCode and
                // the description from the enum. On the deserialized path this is what turns the
                // server's number into the enum; a number with no enum member stays an undefined
                // enum value with an empty description.
                retObj.statusCodeEnum = (CTPFunctionsStatusCode)retObj.statusCode;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                return retObj;
            }
            catch (Exception ex)
            {
                retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                retObj.errorMessage = "Exception (1): " + ex.Message;
                return retObj;
            }
        }
        /// <summary>
        /// Updates an invoice using the same request type as creation and the same steps as
        /// InvoicesCreate, but with fewer required fields: apiKey, companyId, invoiceId, customerId
        /// and a non-zero amount are checked, customerName and currency are not. The caller's date
        /// fields are rewritten in place the same way, and the reply is parsed as
        /// CTPResponseInvoicesUpdate.
        /// </summary>
        public CTPResponseInvoicesUpdate InvoicesUpdate(CTPInvoicesCreateObj obj)
        {
            CTPResponseInvoicesUpdate retObj = new CTPResponseInvoicesUpdate();
            StringBuilder sb = new StringBuilder();
            JavaScriptSerializer RQserializer = new JavaScriptSerializer();
            JavaScriptSerializer RSdeserializer = new JavaScriptSerializer();
            try
            {
                // As in creation, whitespace-only strings pass these checks because only null and
                // empty are rejected.
                if (string.IsNullOrEmpty(obj.apiKey))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: apiKey";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.companyId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: companyId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.invoiceId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: invoiceId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.customerId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: customerId";
                    return retObj;
                }
                if (obj.amount == 0)
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: amount";
                    return retObj;
                }
                // As in InvoicesCreate, a blank due date becomes the current UTC time, so an
                // update without a due date still sends one, set to the time of the call.
                if (!string.IsNullOrWhiteSpace(obj.dueDate))
                {
                    obj.dueDate = getRoundTripOFormatUTCTime(obj.dueDate);
                }
                else
                {
                    obj.dueDate = getRoundTripOFormatUTCTime(DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                }
                if (!string.IsNullOrWhiteSpace(obj.invoiceDate))
                {
                    obj.invoiceDate = getRoundTripOFormatUTCTime(obj.invoiceDate);
                }
                else
                {
                    obj.invoiceDate = getRoundTripOFormatUTCTime(DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                }
                RQserializer.RegisterConverters(new[] { new RemoveNullProperties() });
                sb.Append(RQserializer.Serialize(obj));
                CTPResponseCommon response_common = Send_CTP_HTTP_Request(sb.ToString());
                // Same reply handling as creation: a body means a parsed reply that replaces
                // retObj, a blank one means copied error fields.
                if (!string.IsNullOrWhiteSpace(response_common.responseText))
                {
                    retObj = RSdeserializer.Deserialize<CTPResponseInvoicesUpdate>(response_common.responseText);
                }
                else
                {
                    retObj.responseText = response_common.responseText;
                    retObj.errorMessage = response_common.errorMessage;
                    retObj.statusClassCode = response_common.statusClassCode;
                    retObj.statusCodeEnum = response_common.statusCodeEnum;
                    retObj.statusCode = (decimal)response_common.statusCodeEnum;
                    retObj.statusCodeDesc = response_common.statusCodeDesc;
                    retObj.exceptionId = response_common.exceptionId;
                }
                retObj.statusCodeEnum = (CTPFunctionsStatusCode)retObj.statusCode;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                return retObj;
            }
            catch (Exception ex)
            {
                retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                retObj.errorMessage = "Exception (1): " + ex.Message;
                return retObj;
            }
        }
        /// <summary>
        /// Attaches a shipping address to the invoice request by reference, replacing any earlier
        /// one; it has to run before InvoicesCreate or InvoicesUpdate serializes obj for the
        /// address to be included.
        /// </summary>
        public void add_invoice_shipping(CTPInvoicesCreateObj obj, ICTPInvoiceShippingObj ship_address)
        {
            obj.shipping = ship_address;
        }
        /// <summary>
        /// Same as add_invoice_shipping for the billing address: the last call wins.
        /// </summary>
        public void add_invoice_billing(CTPInvoicesCreateObj obj, ICTPInvoiceBillingObj bill_address)
        {
            obj.billing = bill_address;
        }
        /// <summary>
        /// Appends one product line to the invoice request, creating the ArrayList on first use so
        /// callers need not initialize it. Each call adds another entry, and adding the same object
        /// twice lists it twice; nothing here removes or deduplicates lines. Entries are serialized
        /// in the order they were added.
        /// </summary>
        public void add_invoice_products(CTPInvoicesCreateObj obj, ICTPInvoiceProductsObj line_products)
        {
            if (obj.products == null)
            {
                obj.products = new ArrayList();
            }
            obj.products.Add(line_products);
        }
        /// <summary>
        /// Deletes an invoice: requires apiKey, companyId, invoiceId and customerId, then posts obj
        /// with no date handling and parses the reply as CTPResponseInvoicesDelete. Error and
        /// status mapping follow the same pattern as InvoicesCreate.
        /// </summary>
        public CTPResponseInvoicesDelete InvoicesDelete(CTPInvoicesDeleteObj obj)
        {
            CTPResponseInvoicesDelete retObj = new CTPResponseInvoicesDelete();
            StringBuilder sb = new StringBuilder();
            JavaScriptSerializer RQserializer = new JavaScriptSerializer();
            JavaScriptSerializer RSdeserializer = new JavaScriptSerializer();
            try
            {
                if (string.IsNullOrEmpty(obj.apiKey))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: apiKey";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.companyId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: companyId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.invoiceId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: invoiceId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.customerId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: customerId";
                    return retObj;
                }
                // The delete request is serialized as given; unlike create and update, nothing on
                // obj is changed before sending.
                RQserializer.RegisterConverters(new[] { new RemoveNullProperties() });
                sb.Append(RQserializer.Serialize(obj));
                CTPResponseCommon response_common = Send_CTP_HTTP_Request(sb.ToString());
                if (!string.IsNullOrWhiteSpace(response_common.responseText))
                {
                    retObj = RSdeserializer.Deserialize<CTPResponseInvoicesDelete>(response_common.responseText);
                }
                else
                {
                    retObj.responseText = response_common.responseText;
                    retObj.errorMessage = response_common.errorMessage;
                    retObj.statusClassCode = response_common.statusClassCode;
                    retObj.statusCodeEnum = response_common.statusCodeEnum;
                    retObj.statusCode = (decimal)response_common.statusCodeEnum;
                    retObj.statusCodeDesc = response_common.statusCodeDesc;
                    retObj.exceptionId = response_common.exceptionId;
                }
                retObj.statusCodeEnum = (CTPFunctionsStatusCode)retObj.statusCode;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                return retObj;
            }
            catch (Exception ex)
            {
                retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                retObj.errorMessage = "Exception (1): " + ex.Message;
                return retObj;
            }
        }
        /// <summary>
        /// Runs the same check, serialize, send and parse sequence as InvoicesDelete for a
        /// CTPInvoicesGetcodeObj, with the same four required fields, and parses the reply as
        /// CTPResponseInvoicesGetcode.
        /// </summary>
        public CTPResponseInvoicesGetcode InvoicesGetCode(CTPInvoicesGetcodeObj obj)
        {
            CTPResponseInvoicesGetcode retObj = new CTPResponseInvoicesGetcode();
            StringBuilder sb = new StringBuilder();
            JavaScriptSerializer RQserializer = new JavaScriptSerializer();
            JavaScriptSerializer RSdeserializer = new JavaScriptSerializer();
            try
            {
                if (string.IsNullOrEmpty(obj.apiKey))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: apiKey";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.companyId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: companyId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.invoiceId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: invoiceId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.customerId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: customerId";
                    return retObj;
                }
                RQserializer.RegisterConverters(new[] { new RemoveNullProperties() });
                sb.Append(RQserializer.Serialize(obj));
                CTPResponseCommon response_common = Send_CTP_HTTP_Request(sb.ToString());
                // When the reply has a body, deserialization builds a new instance, so properties
                // absent from the JSON keep CTPResponseInvoicesGetcode's defaults rather than
                // anything set on the discarded instance.
                if (!string.IsNullOrWhiteSpace(response_common.responseText))
                {
                    retObj = RSdeserializer.Deserialize<CTPResponseInvoicesGetcode>(response_common.responseText);
                }
                else
                {
                    retObj.responseText = response_common.responseText;
                    retObj.errorMessage = response_common.errorMessage;
                    retObj.statusClassCode = response_common.statusClassCode;
                    retObj.statusCodeEnum = response_common.statusCodeEnum;
                    retObj.statusCode = (decimal)response_common.statusCodeEnum;
                    retObj.statusCodeDesc = response_common.statusCodeDesc;
                    retObj.exceptionId = response_common.exceptionId;
                }
                retObj.statusCodeEnum = (CTPFunctionsStatusCode)retObj.statusCode;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                return retObj;
            }
            catch (Exception ex)
            {
                retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                retObj.errorMessage = "Exception (1): " + ex.Message;
                return retObj;
            }
        }
        /// <summary>
        /// Queries invoices with the same four required fields as delete; any other properties on
        /// the query object are serialized without being checked here.
        /// </summary>
        public CTPResponseInvoicesQuery InvoicesQuery(CTPInvoicesQueryObj obj)
        {
            CTPResponseInvoicesQuery retObj = new CTPResponseInvoicesQuery();
            StringBuilder sb = new StringBuilder();
            JavaScriptSerializer RQserializer = new JavaScriptSerializer();
            JavaScriptSerializer RSdeserializer = new JavaScriptSerializer();
            try
            {
                if (string.IsNullOrEmpty(obj.apiKey))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: apiKey";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.companyId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: companyId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.invoiceId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: invoiceId";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.customerId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: customerId";
                    return retObj;
                }
                RQserializer.RegisterConverters(new[] { new RemoveNullProperties() });
                sb.Append(RQserializer.Serialize(obj));
                CTPResponseCommon response_common = Send_CTP_HTTP_Request(sb.ToString());
                // The parsed reply is returned after status mapping only; unlike PaymentsQuery, no
                // further processing runs on it.
                if (!string.IsNullOrWhiteSpace(response_common.responseText))
                {
                    retObj = RSdeserializer.Deserialize<CTPResponseInvoicesQuery>(response_common.responseText);
                }
                else
                {
                    retObj.responseText = response_common.responseText;
                    retObj.errorMessage = response_common.errorMessage;
                    retObj.statusClassCode = response_common.statusClassCode;
                    retObj.statusCodeEnum = response_common.statusCodeEnum;
                    retObj.statusCode = (decimal)response_common.statusCodeEnum;
                    retObj.statusCodeDesc = response_common.statusCodeDesc;
                    retObj.exceptionId = response_common.exceptionId;
                }
                retObj.statusCodeEnum = (CTPFunctionsStatusCode)retObj.statusCode;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                return retObj;
            }
            catch (Exception ex)
            {
                retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                retObj.errorMessage = "Exception (1): " + ex.Message;
                return retObj;
            }
        }

        /// <summary>
        /// Marks a payment as retrieved: only apiKey and id are required, then obj is posted
        /// unchanged and the reply parsed as CTPResponsePaymentsMarkRetrieved.
        /// </summary>
        public CTPResponsePaymentsMarkRetrieved PaymentsMarkRetrieved(CTPPaymentsMarkRetrievedObj obj)
        {
            CTPResponsePaymentsMarkRetrieved retObj = new CTPResponsePaymentsMarkRetrieved();
            StringBuilder sb = new StringBuilder();
            JavaScriptSerializer RQserializer = new JavaScriptSerializer();
            JavaScriptSerializer RSdeserializer = new JavaScriptSerializer();
            try
            {
                if (string.IsNullOrEmpty(obj.apiKey))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: apiKey";
                    return retObj;
                }
                // Payment operations key on id rather than the invoice fields, so companyId,
                // invoiceId and customerId are not checked.
                if (string.IsNullOrEmpty(obj.id))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: id";
                    return retObj;
                }
                RQserializer.RegisterConverters(new[] { new RemoveNullProperties() });
                sb.Append(RQserializer.Serialize(obj));
                CTPResponseCommon response_common = Send_CTP_HTTP_Request(sb.ToString());
                if (!string.IsNullOrWhiteSpace(response_common.responseText))
                {
                    retObj = RSdeserializer.Deserialize<CTPResponsePaymentsMarkRetrieved>(response_common.responseText);
                }
                else
                {
                    retObj.responseText = response_common.responseText;
                    retObj.errorMessage = response_common.errorMessage;
                    retObj.statusClassCode = response_common.statusClassCode;
                    retObj.statusCodeEnum = response_common.statusCodeEnum;
                    retObj.statusCode = (decimal)response_common.statusCodeEnum;
                    retObj.statusCodeDesc = response_common.statusCodeDesc;
                    retObj.exceptionId = response_common.exceptionId;
                }
                retObj.statusCodeEnum = (CTPFunctionsStatusCode)retObj.statusCode;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                return retObj;
            }
            catch (Exception ex)
            {
                retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                retObj.errorMessage = "Exception (1): " + ex.Message;
                return retObj;
            }
        }
        /// <summary>
        /// Queries payments in blocks, then passes the parsed reply through GetPaidInvoices. Only
        /// apiKey and companyId are required, and paging values default when left at zero. Status
        /// mapping runs before that step, so GetPaidInvoices receives a result whose statusCodeEnum
        /// and description are already set.
        /// </summary>
        public CTPResponsePaymentsQuery PaymentsQuery(CTPPaymentsQueryObj obj)
        {
            CTPResponsePaymentsQuery retObj = new CTPResponsePaymentsQuery();
            StringBuilder sb = new StringBuilder();
            JavaScriptSerializer RQserializer = new JavaScriptSerializer();
            JavaScriptSerializer RSdeserializer = new JavaScriptSerializer();
            try
            {
                if (string.IsNullOrEmpty(obj.apiKey))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: apiKey";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.companyId))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: companyId";
                    return retObj;
                }
                // Zero means unset: blockNumber defaults to 1 and numItemsPerBlock to 100, so a
                // request with both at 0 asks for the first block of 100 items. The defaults are
                // written back into the caller's obj.
                if (obj.blockNumber == 0)
                {
                    obj.blockNumber = 1;
                }
                if (obj.numItemsPerBlock == 0)
                {
                    obj.numItemsPerBlock = 100;
                }
                RQserializer.RegisterConverters(new[] { new RemoveNullProperties() });
                sb.Append(RQserializer.Serialize(obj));
                CTPResponseCommon response_common = Send_CTP_HTTP_Request(sb.ToString());
                if (!string.IsNullOrWhiteSpace(response_common.responseText))
                {
                    retObj = RSdeserializer.Deserialize<CTPResponsePaymentsQuery>(response_common.responseText);
                }
                else
                {
                    retObj.responseText = response_common.responseText;
                    retObj.errorMessage = response_common.errorMessage;
                    retObj.statusClassCode = response_common.statusClassCode;
                    retObj.statusCodeEnum = response_common.statusCodeEnum;
                    retObj.statusCode = (decimal)response_common.statusCodeEnum;
                    retObj.statusCodeDesc = response_common.statusCodeDesc;
                    retObj.exceptionId = response_common.exceptionId;
                }

                retObj.statusCodeEnum = (CTPFunctionsStatusCode)retObj.statusCode;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                // Runs on every path that reaches here, including transport errors where no
                // payments were parsed; GetPaidInvoices returns the same instance with typed and
                // grouped lists added when there are payments, and any failure inside it is
                // appended to errorMessage rather than thrown.
                retObj = GetPaidInvoices(retObj);

                return retObj;
            }
            catch (Exception ex)
            {
                retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                retObj.errorMessage = "Exception (1): " + ex.Message;
                return retObj;
            }
        }
        /// <summary>
        /// Reverses a payment: like PaymentsMarkRetrieved it requires only apiKey and id, posts obj
        /// unchanged and parses the reply as CTPResponsePaymentsReverse.
        /// </summary>
        public CTPResponsePaymentsReverse PaymentsReverse(CTPPaymentsReverseObj obj)
        {
            CTPResponsePaymentsReverse retObj = new CTPResponsePaymentsReverse();
            StringBuilder sb = new StringBuilder();
            JavaScriptSerializer RQserializer = new JavaScriptSerializer();
            JavaScriptSerializer RSdeserializer = new JavaScriptSerializer();
            try
            {
                if (string.IsNullOrEmpty(obj.apiKey))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: apiKey";
                    return retObj;
                }
                if (string.IsNullOrEmpty(obj.id))
                {
                    retObj.statusCodeEnum = CTPFunctionsStatusCode.Missing_Field;
                    retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                    retObj.errorMessage = "Missing field: id";
                    return retObj;
                }
                RQserializer.RegisterConverters(new[] { new RemoveNullProperties() });
                sb.Append(RQserializer.Serialize(obj));
                CTPResponseCommon response_common = Send_CTP_HTTP_Request(sb.ToString());
                if (!string.IsNullOrWhiteSpace(response_common.responseText))
                {
                    retObj = RSdeserializer.Deserialize<CTPResponsePaymentsReverse>(response_common.responseText);
                }
                else
                {
                    retObj.responseText = response_common.responseText;
                    retObj.errorMessage = response_common.errorMessage;
                    retObj.statusClassCode = response_common.statusClassCode;
                    retObj.statusCodeEnum = response_common.statusCodeEnum;
                    retObj.statusCode = (decimal)response_common.statusCodeEnum;
                    retObj.statusCodeDesc = response_common.statusCodeDesc;
                    retObj.exceptionId = response_common.exceptionId;
                }
                retObj.statusCodeEnum = (CTPFunctionsStatusCode)retObj.statusCode;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                return retObj;
            }
            catch (Exception ex)
            {
                retObj.statusCodeEnum = CTPFunctionsStatusCode.Exception;
                retObj.statusCodeDesc = getStatusCodeDescription(retObj.statusCodeEnum);
                retObj.errorMessage = "Exception (1): " + ex.Message;
                return retObj;
            }
        }
        /// <summary>
        /// Turns the payments collection of a query reply into typed lists and a per-invoice
        /// summary. First each payment and each of its invoices is converted to its typed class,
        /// and one DataTable row is written per invoice within a payment. Then the rows are grouped
        /// by invoice, payment type, payment code, customer and remaining balance, with amounts
        /// summed and payment ids joined by commas, and the groups are stored in paidInvoicesList
        /// and paidInvoices. Errors in either stage are appended to errorMessage and the same obj
        /// is returned.
        /// </summary>
        public CTPResponsePaymentsQuery GetPaidInvoices(CTPResponsePaymentsQuery obj)
        {
            JavaScriptSerializer RDserializer = new JavaScriptSerializer();
            // The table is only an intermediate for sorting and grouping; with no payments it
            // stays empty with no columns, which the second stage detects through its row count.
            System.Data.DataTable paymentDt = new System.Data.DataTable();
            try
            {
                // With zero payments nothing is built, so paymentsList, paidInvoicesList and
                // paidInvoices keep whatever the deserialized reply held.
                if (obj != null && obj.payments.Count > 0)
                {
                    // These column names are the ones written by the row assignments, read back by
                    // Field<T> and used in the sort string below; renaming one requires changing
                    // all of those places.
                    paymentDt.Columns.Add("customerId", typeof(string));
                    paymentDt.Columns.Add("invoiceId", typeof(string));
                    paymentDt.Columns.Add("amount", typeof(decimal));
                    paymentDt.Columns.Add("paymentType", typeof(string));
                    paymentDt.Columns.Add("paymentCode", typeof(string));
                    paymentDt.Columns.Add("id", typeof(string));
                    paymentDt.Columns.Add("remainingBalance", typeof(decimal));
                    // Created fresh on each call, so running this twice on the same obj rebuilds
                    // the typed list rather than appending duplicates.
                    obj.paymentsList = new List<ICTPResponsePaymentsQuery_Payments>();
                    foreach (var payment in obj.payments)
                    {
                        // Serializing the element and deserializing it as
                        // CTPResponsePaymentsQuery_Payments converts whatever object the reply
                        // deserializer produced for this entry into the typed class, matching by
                        // property name; properties the JSON lacks keep their defaults.
                        CTPResponsePaymentsQuery_Payments payment_deserialized = RDserializer.Deserialize<CTPResponsePaymentsQuery_Payments>(RDserializer.Serialize(payment));
                        payment_deserialized.invoicesList = new List<ICTPResponsePaymentsQuery_Invoices>();
                        // One row per invoice inside each payment: a payment applied to three
                        // invoices yields three rows, each carrying the payment's customer, type,
                        // code and id together with that invoice's amount and remaining balance.
                        foreach (var invoice in payment_deserialized.invoices)
                        {
                            CTPResponsePaymentsQuery_Invoices invoice_deserialized = RDserializer.Deserialize<CTPResponsePaymentsQuery_Invoices>(RDserializer.Serialize(invoice));
                            payment_deserialized.invoicesList.Add(invoice_deserialized);
                            var newRow = paymentDt.NewRow();
                            newRow["customerId"] = payment_deserialized.customerId;
                            newRow["invoiceId"] = invoice_deserialized.invoiceId;
                            newRow["amount"] = invoice_deserialized.amount;
                            newRow["paymentType"] = payment_deserialized.paymentType;
                            // The paymentCode column is filled from the payment's ccTypeCode, and
                            // the summary exposes it under the name paymentCode.
                            newRow["paymentCode"] = payment_deserialized.ccTypeCode;
                            newRow["id"] = payment_deserialized.id;
                            newRow["remainingBalance"] = invoice_deserialized.remainingBalance;
                            paymentDt.Rows.Add(newRow);
                        }
                        // The typed payment is added after its invoices, so if an invoice
                        // conversion throws, that payment is absent from paymentsList while rows
                        // for its earlier invoices are already in the table.
                        obj.paymentsList.Add(payment_deserialized);
                    }
                }
            }
            catch (Exception ex)
            {
                obj.errorMessage = obj.errorMessage + Environment.NewLine + ex.Message.Trim();
            }
            // A failure in the first stage does not stop this one: rows added before the exception
            // are still grouped here.
            try
            {
                // Runs only when at least one row was written; otherwise paidInvoicesList and
                // paidInvoices are left as they were.
                if (paymentDt != null && paymentDt.Rows.Count > 0)
                {
                    // Sorting the view and copying it with ToTable gives a new table in invoiceId,
                    // paymentType, paymentCode order; the query below orders its output by the
                    // same keys again.
                    paymentDt.DefaultView.Sort = "invoiceId,paymentType,paymentCode";
                    paymentDt = paymentDt.DefaultView.ToTable();
                    // remainingBalance is part of the group key, so rows for the same invoice,
                    // type, code and customer split into separate entries when their balances
                    // differ. Example: two rows for one invoice with the same type, code, customer
                    // and balance, amounts 10 and 15 and ids a and b, become one entry with amount
                    // 25 and id "a,b"; with balances 40 and 25 they stay two entries of 10 and 15.
                    var group = paymentDt.AsEnumerable().Select(data => new
                    {
                        invoiceId = data.Field<string>("invoiceId"),
                        paymentType = data.Field<string>("paymentType"),
                        paymentCode = data.Field<string>("paymentCode"),
                        customerId = data.Field<string>("customerId"),
                        remainingBalance = data.Field<decimal>("remainingBalance"),
                        amount = data.Field<decimal>("amount"),
                        id = data.Field<string>("id")
                    })
                    .GroupBy(g => new { g.invoiceId, g.paymentType, g.paymentCode, g.customerId, g.remainingBalance })
                    .Select(g => new
                    {
                        invoiceId = g.Key.invoiceId,
                        paymentType = g.Key.paymentType,
                        paymentCode = g.Key.paymentCode,
                        customerId = g.Key.customerId,
                        remainingBalance = g.Key.remainingBalance,
                        amount = g.Sum(x => x.amount),
                        id = string.Join(",", g.Select(i => i.id))
                    })
                    .OrderBy(x => x.invoiceId).ThenBy(x => x.paymentType).ThenBy(x => x.paymentCode);
                    // Both collections receive the same CTPResponsePaidInvoices instances in the
                    // same order, so the typed list and the ArrayList are two views of one result.
                    obj.paidInvoicesList = new List<ICTPResponsePaidInvoices>();
                    obj.paidInvoices = new ArrayList();
                    // The grouping query is deferred and runs as this loop enumerates it, so
                    // exceptions from Field<T> or the grouping surface here inside the try.
                    foreach (var paid_invoice in group)
                    {
                        CTPResponsePaidInvoices paid_invoice_deserialized = new CTPResponsePaidInvoices();
                        paid_invoice_deserialized.invoiceId = paid_invoice.invoiceId;
                        paid_invoice_deserialized.paymentType = paid_invoice.paymentType;
                        paid_invoice_deserialized.paymentCode = paid_invoice.paymentCode;
                        paid_invoice_deserialized.customerId = paid_invoice.customerId;
                        paid_invoice_deserialized.remainingBalance = paid_invoice.remainingBalance;
                        paid_invoice_deserialized.amount = paid_invoice.amount;
                        paid_invoice_deserialized.id = paid_invoice.id;
                        obj.paidInvoicesList.Add(paid_invoice_deserialized);
                        obj.paidInvoices.Add(paid_invoice_deserialized);
                    }
                }
            }
            catch (Exception ex)
            {
                obj.errorMessage = obj.errorMessage + Environment.NewLine + ex.Message.Trim();
            }
            // The same instance that was passed in is returned, so the assignment in PaymentsQuery
            // keeps the object it already had.
            return obj;
        }
    }
}
