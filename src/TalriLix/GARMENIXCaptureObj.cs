namespace TalriLix
{
    using System;
    using System.Collections;
    using System.Linq;

    /// <summary>
    /// Request data for capturing a prior authorization, named by garmenix_transactionid together
    /// with garmenix_customer_vault_id. Unlike the authorize request, it has no currency, CVV or
    /// garmenix_orderid member; the only order id here is level3_orderid. Nothing in this class
    /// ties garmenix_amount to the amount that was authorized. Because the amount is a double,
    /// leaving it unset gives 0. Its members match GARMENIXRefundObj name for name, but the two
    /// classes share no base type, so a change to one is not carried to the other. The Required
    /// markers are documentation only: strings start null, include_level3_fields starts false and
    /// level3_line_items starts null. level3_summary_commodity_code is described as '99999' but has
    /// no default value. The line-item list is an untyped ArrayList, so any object can be added to
    /// it.
    /// </summary>
    public class GARMENIXCaptureObj : IAPSCaptureObj
    {
        /// <summary>
        /// Required, The Vault id that was returned in a response for the add customer to vault method
        /// </summary>
        public string garmenix_customer_vault_id { get; set; }

        /// <summary>
        /// Required, the transation id of the authorize sale that was made
        /// </summary>
        public string garmenix_transactionid { get; set; }

        /// <summary>
        /// Required, the amount to capture
        /// </summary>
        public double garmenix_amount { get; set; }

        /// <summary>
        /// Required, the invoice description
        /// </summary>
        public string garmenix_order_description { get; set; }

        /// <summary>
        /// Required, set to true to include the level 3 fields, or to false to leave them out
        /// </summary>
        public bool include_level3_fields { get; set; }

        /// <summary>
        /// Required, the purchase order number
        /// </summary>
        public string level3_ponumber { get; set; }

        /// <summary>
        /// Required, the invoice the customer is paying for. This might be the same as the order ID. 
        /// </summary>
        public string level3_orderid { get; set; }

        /// <summary>
        /// Required, the shipping first name
        /// </summary>
        public string level3_shipping_first_name { get; set; }

        /// <summary>
        /// Required, the shipping last name
        /// </summary>
        public string level3_shipping_last_name { get; set; }


        /// <summary>
        /// Required, the shipping company
        /// </summary>
        public string level3_shipping_company { get; set; }

        /// <summary>
        /// Required, the shipping address1
        /// </summary>
        public string level3_shipping_address1 { get; set; }

        /// <summary>
        /// Required, the shipping address2
        /// </summary>
        public string level3_shipping_address2 { get; set; }

        /// <summary>
        /// Required, the shipping city
        /// </summary>
        public string level3_shipping_city { get; set; }

        /// <summary>
        /// Required, the shipping state
        /// </summary>
        public string level3_shipping_state { get; set; }

        /// <summary>
        /// Required, the shipping email
        /// </summary>
        public string level3_shipping_email { get; set; }

        /// <summary>
        /// Required, the shipping country
        /// </summary>
        public string level3_shipping_country { get; set; }

        /// <summary>
        /// Required, the shipping postal
        /// </summary>
        public string level3_shipping_postal { get; set; }

        /// <summary>
        /// Required, the ship from postal
        /// </summary>
        public string level3_ship_from_postal { get; set; }

        /// <summary>
        /// Required, the summary of the classification, set to '99999'
        /// </summary>
        public string level3_summary_commodity_code { get; set; }

        /// <summary>
        /// Required, the freight/shipping cost
        /// </summary>
        public string level3_shipping_amount { get; set; }

        /// <summary>
        /// Required, the tax amount
        /// </summary>
        public string level3_tax { get; set; }

        /// <summary>
        /// Required, the duty amount if applicable
        /// </summary>
        public string level3_duty_amount { get; set; }

        /// <summary>
        /// Required, the discount amount if applicable
        /// </summary>
        public string level3_discount_amount { get; set; }

        /// <summary>
        /// Required, the national tax amount
        /// </summary>
        public string level3_national_tax_amount { get; set; }

        /// <summary>
        /// Required, the alternate tax amount
        /// </summary>
        public string level3_alternate_tax_amount { get; set; }

        /// <summary>
        /// Required, the alternate tax id
        /// </summary>
        public string level3_alternate_tax_id { get; set; }

        /// <summary>
        /// Required, the tax amount of Value-added tax
        /// </summary>
        public string level3_vat_tax_amount { get; set; }

        /// <summary>
        /// Required, the rate of value-added tax
        /// </summary>
        public string level3_vat_tax_rate { get; set; }

        /// <summary>
        /// Required, this is the reference number for the tax
        /// </summary>
        public string level3_vat_invoice_reference_number { get; set; }

        /// <summary>
        /// Required, the registration of the customer for tax purposes
        /// </summary>
        public string level3_customer_vat_registration { get; set; }

        /// <summary>
        /// Required, the registration of the company for tax purposes
        /// </summary>
        public string level3_merchant_vat_registration { get; set; }

        /// <summary>
        /// Required, the order date
        /// </summary>
        public string level3_order_date { get; set; }

        /// <summary>
        /// Required, the the Array of line items
        /// </summary>
        public ArrayList level3_line_items { get; set; }

    }
}
