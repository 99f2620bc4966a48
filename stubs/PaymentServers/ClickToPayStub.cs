// Stand-in for the Click-to-Pay (CTP) invoicing API, not the real service: invoices and payments kept in memory, every
// answer computed from the JSON that CTPFunctions posts to invoices/create, update, delete, getcode, query and
// payments/query, markretrieved, reverse. Its own path "pay" takes the payment that a customer makes through the
// click-to-pay link, which is not part of TalriLix: clickToPayLinkCode, amount and the card's payment fields in, id out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace PaymentServers
{
    public class ClickToPayStub
    {
        private class Payment
        {
            public string id, invoiceId, date;
            public decimal amount;
            public bool retrieved, reversed;
            public Dictionary<string, object> fields;
        }

        private readonly string apiKey;
        private readonly string companyId;
        private readonly JavaScriptSerializer json = new JavaScriptSerializer();
        private readonly Dictionary<string, Dictionary<string, object>> invoices = new Dictionary<string, Dictionary<string, object>>();
        private readonly List<Payment> payments = new List<Payment>();

        public ClickToPayStub(string apiKey, string companyId)
        {
            this.apiKey = apiKey;
            this.companyId = companyId;
        }

        public string Handle(string operation, string body)
        {
            return json.Serialize(Process(operation, json.Deserialize<Dictionary<string, object>>(body)));
        }

        private Dictionary<string, object> Process(string operation, Dictionary<string, object> rq)
        {
            if (operation == "pay")
            {
                return Pay(rq);
            }
            if (Text(rq, "apiKey") != apiKey)
            {
                return Status(20000, "Authorization failure");
            }
            if ((!operation.StartsWith("payments/") || operation == "payments/query") && Text(rq, "companyId") != companyId)
            {
                return Status(50002, "Company does not exist");
            }
            rq.Remove("apiKey");
            Dictionary<string, object> invoice;
            invoices.TryGetValue(Text(rq, "invoiceId") ?? "", out invoice);
            if (invoice == null && operation.StartsWith("invoices/") && operation != "invoices/create")
            {
                return Status(50004, "Invoice does not exist");
            }
            switch (operation)
            {
                case "invoices/create":
                    if (invoice != null)
                    {
                        return Status(50003, "Invoice already exists");
                    }
                    rq["clickToPayLinkCode"] = Guid.NewGuid().ToString("N").Substring(0, 12);
                    invoices[Text(rq, "invoiceId")] = rq;
                    return Status(10000, null, "clickToPayLinkCode", rq["clickToPayLinkCode"]);
                case "invoices/update":
                    foreach (KeyValuePair<string, object> field in rq)
                    {
                        invoice[field.Key] = field.Value;
                    }
                    return Status(10000, null, "clickToPayLinkCode", invoice["clickToPayLinkCode"]);
                case "invoices/delete":
                    if (PaymentsOf(invoice).Any())
                    {
                        return Status(30005, "Invoice has payments");
                    }
                    invoices.Remove(Text(invoice, "invoiceId"));
                    return Status(10000, null);
                case "invoices/getcode":
                    return Status(10000, null, "clickToPayLinkCode", invoice["clickToPayLinkCode"]);
                case "invoices/query":
                    decimal outstanding = Outstanding(invoice);
                    return Status(10000, null, "isPaid", outstanding <= 0, "outstandingAmount", outstanding,
                        "payments", PaymentsOf(invoice).Select(Listed).ToList(), "credits", new object[0]);
                case "payments/query":
                    int block = Math.Max(1, Convert.ToInt32(rq["blockNumber"]));
                    int per = Math.Max(1, Convert.ToInt32(rq["numItemsPerBlock"]));
                    List<Payment> found = payments.Where(p => !p.reversed && !(true.Equals(rq["notRetrievedOnly"]) && p.retrieved)
                        && (!rq.ContainsKey("customerId") || Text(invoices[p.invoiceId], "customerId") == Text(rq, "customerId"))).ToList();
                    return Status(10000, null, "blockNumber", block, "numItemsPerBlock", per, "isEndOfSet", block * per >= found.Count,
                        "payments", found.Skip((block - 1) * per).Take(per).Select(Listed).ToList());
                case "payments/markretrieved":
                case "payments/reverse":
                    Payment payment = payments.FirstOrDefault(p => p.id == Text(rq, "id") && !p.reversed);
                    if (payment == null)
                    {
                        return Status(30003, "Payment not found");
                    }
                    if (operation == "payments/reverse")
                    {
                        payment.reversed = true;
                    }
                    else
                    {
                        payment.retrieved = true;
                    }
                    return Status(10000, null);
                default:
                    return Status(30000, "Unknown operation: " + operation);
            }
        }

        private Dictionary<string, object> Pay(Dictionary<string, object> rq)
        {
            Dictionary<string, object> invoice = invoices.Values.FirstOrDefault(i => Text(i, "clickToPayLinkCode") == Text(rq, "clickToPayLinkCode"));
            if (invoice == null)
            {
                return Status(30003, "No invoice has this click-to-pay link code");
            }
            decimal amount = Convert.ToDecimal(rq["amount"]);
            if (amount <= 0 || amount > Outstanding(invoice))
            {
                return Status(30001, "Amount must be above 0 and no more than the outstanding amount");
            }
            rq.Remove("clickToPayLinkCode");
            rq.Remove("amount");
            Payment payment = new Payment { id = "P" + (payments.Count + 1), invoiceId = Text(invoice, "invoiceId"), amount = amount, date = DateTime.UtcNow.ToString("o"), fields = rq };
            payments.Add(payment);
            return Status(10000, null, "id", payment.id);
        }

        private IEnumerable<Payment> PaymentsOf(Dictionary<string, object> invoice)
        {
            return payments.Where(p => p.invoiceId == Text(invoice, "invoiceId") && !p.reversed);
        }

        private decimal Outstanding(Dictionary<string, object> invoice)
        {
            return Convert.ToDecimal(invoice["amount"]) - PaymentsOf(invoice).Sum(p => p.amount);
        }

        private Dictionary<string, object> Listed(Payment payment)
        {
            Dictionary<string, object> invoice = invoices[payment.invoiceId];
            Dictionary<string, object> listed = new Dictionary<string, object>(payment.fields);
            listed["id"] = payment.id;
            listed["amount"] = payment.amount;
            listed["companyId"] = companyId;
            listed["customerId"] = invoice["customerId"];
            listed["currency"] = invoice["currency"];
            listed["date"] = payment.date;
            listed["isMarkedRetrieved"] = payment.retrieved;
            listed["invoices"] = new[] { new Dictionary<string, object> { { "invoiceId", payment.invoiceId }, { "amount", payment.amount }, { "remainingBalance", Outstanding(invoice) } } };
            return listed;
        }

        private static string Text(Dictionary<string, object> fields, string key)
        {
            object value;
            return fields.TryGetValue(key, out value) && value != null ? value.ToString() : null;
        }

        private static Dictionary<string, object> Status(int statusCode, string errorMessage, params object[] fields)
        {
            Dictionary<string, object> rs = new Dictionary<string, object>
            {
                { "statusCode", statusCode },
                { "statusClassCode", statusCode == 10000 ? 1 : statusCode == 20000 ? 2 : 3 },
                { "errorMessage", errorMessage },
                { "exceptionId", errorMessage == null ? null : Guid.NewGuid().ToString() }
            };
            for (int i = 0; i < fields.Length; i += 2)
            {
                rs[(string)fields[i]] = fields[i + 1];
            }
            return rs;
        }
    }
}
