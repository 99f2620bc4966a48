// Stand-in for the GARMENIX card gateway, not the real service: an in-memory card vault and transaction store that
// approves (response=1), declines (2) or refuses (3) by the rules below, computed from the form fields that
// GARMENIXFunctions posts, and answers only the fields that GARMENIXFunctions reads.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;

namespace PaymentServers
{
    public class GatewayStub
    {
        private class Transaction
        {
            public string id, type, vault_id, authcode;
            public decimal amount, captured, refunded;
            public bool voided;
            public NameValueCollection fields;
        }

        private readonly string username;
        private readonly string password;
        private readonly Dictionary<string, NameValueCollection> vault = new Dictionary<string, NameValueCollection>();
        private readonly Dictionary<string, Transaction> transactions = new Dictionary<string, Transaction>();
        private readonly Random random = new Random();
        private int last_id = 1000;

        public GatewayStub(string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        public string Handle(NameValueCollection rq)
        {
            if (rq["username"] != username || rq["password"] != password)
            {
                return Answer(3, "Authentication failed");
            }
            string vault_id = rq["customer_vault_id"];
            NameValueCollection customer = null;
            string decline;
            switch (rq["customer_vault"] ?? rq["type"])
            {
                case "add_customer":
                    decline = CardDecline(rq["ccnumber"], rq["ccexp"]);
                    if (decline != null)
                    {
                        return Answer(2, decline);
                    }
                    vault_id = NextId();
                    vault[vault_id] = Store(new NameValueCollection(), rq);
                    return Answer(1, "Customer Added", "customer_vault_id", vault_id);
                case "update_customer":
                    if (vault_id == null || !vault.TryGetValue(vault_id, out customer))
                    {
                        return Answer(3, "Invalid Customer Vault Id");
                    }
                    decline = CardDecline(rq["ccnumber"] ?? customer["ccnumber"], rq["ccexp"] ?? customer["ccexp"]);
                    if (decline != null)
                    {
                        return Answer(2, decline);
                    }
                    Store(customer, rq);
                    return Answer(1, "Customer Update Successful", "customer_vault_id", vault_id);
                case "delete_customer":
                    if (vault_id == null || !vault.Remove(vault_id))
                    {
                        return Answer(3, "Invalid Customer Vault Id");
                    }
                    return Answer(1, "Customer Deleted", "customer_vault_id", vault_id);
                case "validate":
                    decline = CardDecline(rq["ccnumber"], rq["ccexp"]);
                    return decline != null ? Answer(2, decline) : Answer(1, "Card Valid");
                case "sale":
                case "auth":
                case "credit":
                    if (vault_id == null || !vault.TryGetValue(vault_id, out customer))
                    {
                        return Answer(3, "Invalid Customer Vault Id");
                    }
                    if (Amount(rq) <= 0)
                    {
                        return Answer(3, "Invalid amount");
                    }
                    decline = CardDecline(customer["ccnumber"], customer["ccexp"]);
                    if (decline != null)
                    {
                        return Answer(2, decline);
                    }
                    Transaction tx = New(rq["type"], vault_id, Amount(rq), rq);
                    return Answer(1, "Approved", "transactionid", tx.id, "authcode", tx.authcode, "orderid", (rq.GetValues("orderid") ?? new string[1])[0], "customer_vault_id", vault_id);
                case "capture":
                case "refund":
                case "void":
                case "update":
                    return Follow(rq);
                default:
                    return Answer(3, "Invalid request");
            }
        }

        private string Follow(NameValueCollection rq)
        {
            Transaction tx;
            if (rq["transactionid"] == null || !transactions.TryGetValue(rq["transactionid"], out tx) || (rq["customer_vault_id"] != null && rq["customer_vault_id"] != tx.vault_id))
            {
                return Answer(3, "Transaction not found");
            }
            decimal amount = Amount(rq);
            switch (rq["type"])
            {
                case "capture":
                    if (tx.type != "auth" || tx.captured > 0 || tx.voided)
                    {
                        return Answer(3, "Only an authorization not yet captured or voided can be captured");
                    }
                    if (amount <= 0 || amount > tx.amount)
                    {
                        return Answer(3, "Capture amount must be above 0 and no more than the authorized amount");
                    }
                    tx.captured = amount;
                    return Answer(1, "Capture Approved", "transactionid", tx.id, "authcode", tx.authcode);
                case "refund":
                    decimal left = (tx.type == "sale" ? tx.amount : tx.type == "auth" ? tx.captured : 0) - tx.refunded;
                    if (tx.voided || left <= 0)
                    {
                        return Answer(3, "Only a sale or a captured authorization can be refunded");
                    }
                    if (amount <= 0 || amount > left)
                    {
                        return Answer(3, "Refund amount must be above 0 and no more than the " + left.ToString(CultureInfo.InvariantCulture) + " left to refund");
                    }
                    tx.refunded += amount;
                    Transaction refund = New("refund", tx.vault_id, amount, rq);
                    return Answer(1, "Refund Approved", "transactionid", refund.id, "authcode", refund.authcode);
                case "void":
                    if ((tx.type != "sale" && tx.type != "auth") || tx.voided || tx.captured > 0 || tx.refunded > 0)
                    {
                        return Answer(3, "Only a sale or authorization not yet captured, refunded or voided can be voided");
                    }
                    tx.voided = true;
                    return Answer(1, "Transaction Void Successful", "transactionid", tx.id);
                default:
                    Store(tx.fields, rq);
                    return Answer(1, "Transaction Updated", "transactionid", tx.id);
            }
        }

        private Transaction New(string type, string vault_id, decimal amount, NameValueCollection rq)
        {
            Transaction tx = new Transaction { id = NextId(), type = type, vault_id = vault_id, amount = amount, authcode = random.Next(100000, 1000000).ToString(), fields = Store(new NameValueCollection(), rq) };
            transactions[tx.id] = tx;
            return tx;
        }

        private string NextId()
        {
            return (++last_id).ToString();
        }

        private static NameValueCollection Store(NameValueCollection fields, NameValueCollection rq)
        {
            foreach (string key in rq.AllKeys.Where(k => k != "username" && k != "password"))
            {
                fields[key] = rq[key];
            }
            return fields;
        }

        private static decimal Amount(NameValueCollection rq)
        {
            decimal amount;
            return decimal.TryParse(rq["amount"], NumberStyles.Number, CultureInfo.InvariantCulture, out amount) ? amount : 0;
        }

        private static string CardDecline(string ccnumber, string ccexp)
        {
            if (string.IsNullOrEmpty(ccnumber) || ccnumber.Length < 12 || !ccnumber.All(char.IsDigit) || !Luhn(ccnumber))
            {
                return "Invalid Credit Card Number";
            }
            int month, year;
            if (ccexp == null || ccexp.Length != 4 || !int.TryParse(ccexp.Substring(0, 2), out month) || !int.TryParse(ccexp.Substring(2), out year) || month < 1 || month > 12)
            {
                return "Invalid Credit Card Expiration Date";
            }
            if (new DateTime(2000 + year, month, 1) < new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1))
            {
                return "Expired Card";
            }
            return null;
        }

        private static bool Luhn(string ccnumber)
        {
            int sum = 0;
            for (int i = 0; i < ccnumber.Length; i++)
            {
                int digit = ccnumber[ccnumber.Length - 1 - i] - '0';
                if (i % 2 == 1)
                {
                    digit = digit * 2 > 9 ? digit * 2 - 9 : digit * 2;
                }
                sum += digit;
            }
            return sum % 10 == 0;
        }

        private static string Answer(int response, string responsetext, params string[] fields)
        {
            StringBuilder sb = new StringBuilder("response=" + response + "&responsetext=" + HttpUtility.UrlEncode(responsetext) + "&response_code=" + response * 100);
            for (int i = 0; i < fields.Length; i += 2)
            {
                sb.Append("&" + fields[i] + "=" + HttpUtility.UrlEncode(fields[i + 1]));
            }
            return sb.ToString();
        }
    }
}
