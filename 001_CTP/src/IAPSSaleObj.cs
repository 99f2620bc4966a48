using System.Collections;

namespace TalriLix
{
    public interface IAPSSaleObj
    {
        double garmenix_amount { get; set; }
        string garmenix_currency { get; set; }
        string garmenix_customer_vault_id { get; set; }
        string garmenix_order_description { get; set; }
        string garmenix_orderid { get; set; }
        string garmenix_cvv { get; set; }

        //level3
        bool include_level3_fields { get; set; }
        string level3_ponumber { get; set; }
        string level3_orderid { get; set; }
        string level3_shipping_country { get; set; }
        string level3_shipping_postal { get; set; }
        string level3_ship_from_postal { get; set; }
        string level3_summary_commodity_code { get; set; }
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
        ArrayList level3_line_items { get; set; }
    }
}
