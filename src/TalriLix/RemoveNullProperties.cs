/*
 * Writes the listed CTP request types as JSON objects that leave out every property whose value is
 * null, once registered with RegisterConverters, as the tests do. Reading JSON back into these
 * types is refused with NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace TalriLix
{
    public class RemoveNullProperties : JavaScriptConverter
    {
        /// <summary>
        /// Only these types go through Serialize, including when one is nested inside another, such
        /// as shipping or a product inside an invoice, so those nested objects drop their nulls
        /// too.
        /// </summary>
        public override IEnumerable<Type> SupportedTypes
        {
            get
            {
                return new[]
                {
                    typeof(CTPInvoicesCreateObj), typeof(CTPInvoiceShippingObj), typeof(CTPInvoiceBillingObj), typeof(CTPInvoiceProductsObj),
                    typeof(CTPInvoicesDeleteObj), typeof(CTPInvoicesGetcodeObj), typeof(CTPInvoicesQueryObj),
                    typeof(CTPPaymentsQueryObj), typeof(CTPPaymentsMarkRetrievedObj), typeof(CTPPaymentsReverseObj)
                };
            }
        }
        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            // Reads each public property by reflection and keeps only the non-null values; a
            // property of a non-nullable value type can't be null, so it is always kept.
            return obj.GetType().GetProperties()
                .Select(p => new { p.Name, value = p.GetValue(obj, null) })
                .Where(p => p.value != null)
                .ToDictionary(p => p.Name, p => p.value);
        }
        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
