/*
 * Describes a transaction-update record that holds order, tax, shipping and line-item details in
 * two parallel sets. In the garmenix_ members, most money amounts are typed double. In the level3_
 * members, the same kinds of values, amounts included, are all strings. A bool,
 * include_level3_fields, sits between the two sets, but the interface does not make any member
 * depend on it. Dates such as the order and shipping dates are plain strings, so the code that
 * fills them decides their format.
 */
using System.Collections;

namespace TalriLix
{
    public interface IAPSTransactionUpdateObj
    {
        double garmenix_alternate_tax_amount { get; set; }
        string garmenix_alternate_tax_id { get; set; }
        string garmenix_customer_vat_registration { get; set; }
        double garmenix_discount_amount { get; set; }
        /// <summary>
        /// Typed as string, unlike the nearby garmenix_ amounts such as discount and shipping,
        /// which are double.
        /// </summary>
        string garmenix_duty_amount { get; set; }
        string garmenix_merchant_vat_registration { get; set; }
        double garmenix_national_tax_amount { get; set; }
        string garmenix_order_date { get; set; }
        string garmenix_order_description { get; set; }
        string garmenix_ponumber { get; set; }
        string garmenix_ship_from_postal { get; set; }
        double garmenix_shipping { get; set; }
        string garmenix_shipping_carrier { get; set; }
        /// <summary>
        /// The level3_shipping_ name, company, street, city, state and email members have no
        /// garmenix_ counterpart in this interface. Country and postal code appear in both sets.
        /// </summary>
        string level3_shipping_first_name { get; set; }
        string level3_shipping_last_name { get; set; }
        string level3_shipping_company { get; set; }
        string level3_shipping_address1 { get; set; }
        string level3_shipping_address2 { get; set; }
        string level3_shipping_city { get; set; }
        string level3_shipping_state { get; set; }
        string level3_shipping_email { get; set; }
        string garmenix_shipping_country { get; set; }
        string garmenix_shipping_date { get; set; }
        string garmenix_shipping_postal { get; set; }
        string garmenix_summary_commodity_code { get; set; }
        double garmenix_tax { get; set; }
        string garmenix_tracking_number { get; set; }
        string garmenix_transactionid { get; set; }
        string garmenix_vat_invoice_reference_number { get; set; }
        double garmenix_vat_tax_amount { get; set; }
        double garmenix_vat_tax_rate { get; set; }
        bool include_level3_fields { get; set; }
        string level3_ponumber { get; set; }
        string level3_orderid { get; set; }
        string level3_shipping_country { get; set; }
        string level3_shipping_postal { get; set; }
        string level3_ship_from_postal { get; set; }
        string level3_summary_commodity_code { get; set; }
        /// <summary>
        /// From here down the level-3 money values are strings. Code that copies them from the
        /// double garmenix_ members must format them, and code that reads them must parse them.
        /// </summary>
        string level3_shipping_amount { get; set; }
        string level3_tax { get; set; }
        string level3_duty_amount { get; set; }
        string level3_discount_amount { get; set; }
        string level3_national_tax_amount { get; set; }
        string level3_alternate_tax_amount { get; set; }
        string level3_alternate_tax_id { get; set; }
        string level3_vat_tax_amount { get; set; }
        string level3_vat_tax_rate { get; set; }
        string level3_vat_invoice_reference_number { get; set; }
        string level3_customer_vat_registration { get; set; }
        string level3_merchant_vat_registration { get; set; }
        string level3_order_date { get; set; }
        /// <summary>
        /// Untyped ArrayList: elements come back as object and must be cast, and nothing here fixes
        /// what type a line item is.
        /// </summary>
        ArrayList level3_line_items { get; set; }
    }
}
