namespace TalriLix
{
    using System;
    using System.Collections;
    using System.Linq;

    /// <summary>
    /// Contract for one level 3 line item, implemented by GARMENIXLevel3LineItemDetailObj. Every
    /// member is a string, including quantity, unit cost, totals and rates, so the contract carries
    /// no numeric types. Nothing in the contract ties item_total_amount to unit cost times
    /// quantity. All members are settable through the interface.
    /// </summary>
    public interface IAPSLevel3LineItemDetailObj
    {
        /// <summary>
        /// The line item number
        /// </summary>
        string line_item_number { get; set; }

        /// <summary>
        /// The product code
        /// </summary>
        string item_product_code { get; set; }

        /// <summary>
        /// The item description
        /// </summary>
        string item_description { get; set; }

        /// <summary>
        /// The commodity code
        /// </summary>
        string item_commodity_code { get; set; }

        /// <summary>
        /// The unit of measure
        /// </summary>
        string item_unit_of_measure { get; set; }

        /// <summary>
        /// The unit cost
        /// </summary>
        string item_unit_cost { get; set; }

        /// <summary>
        /// The quantity
        /// </summary>
        string item_quantity { get; set; }

        /// <summary>
        /// The total amount
        /// </summary>
        string item_total_amount { get; set; }

        /// <summary>
        /// The tax amount
        /// </summary>
        string item_tax_amount { get; set; }

        /// <summary>
        /// The tax rate
        /// </summary>
        string item_tax_rate { get; set; }

        /// <summary>
        /// The discount amount
        /// </summary>
        string item_discount_amount { get; set; }

        /// <summary>
        /// The discount rate
        /// </summary>
        string item_discount_rate { get; set; }

        /// <summary>
        /// The tax type
        /// </summary>
        string item_tax_type { get; set; }

        /// <summary>
        /// The alternate tax id
        /// </summary>
        string item_alternate_tax_id { get; set; }
    }

    /// <summary>
    /// Contract implemented by GARMENIXSaleObj. It marks garmenix_order_description and
    /// garmenix_cvv optional, while IAPSAuthorizeSaleObj marks both required. The two contracts
    /// share no base type, even though their level 3 members match. Every member has a setter, so
    /// values can be changed through the interface. The Required markers are documentation only.
    /// Adding a member forces every implementer to add it. level3_line_items is declared as
    /// ArrayList, so the element type is not expressed in the contract. The doc comments are
    /// repeated in the class and must be edited in both places.
    /// </summary>
    public interface IAPSSaleObj
    {
        /// <summary>
        /// Required, the Vault id that was returned in a response for the add customer to vault method
        /// </summary>
        string garmenix_customer_vault_id { get; set; }

        /// <summary>
        /// Required, the amount
        /// </summary>
        double garmenix_amount { get; set; }

        /// <summary>
        /// Required, the currency
        /// </summary>
        string garmenix_currency { get; set; }

        /// <summary>
        /// Optional, the order description
        /// </summary>
        string garmenix_order_description { get; set; }

        /// <summary>
        /// Required, this is your invoice/order number that you can assign to the transaction
        /// </summary>
        string garmenix_orderid { get; set; }

        /// <summary>
        /// Optional, the cvv of the customer's card
        /// </summary>
        string garmenix_cvv { get; set; }

        /// <summary>
        /// Required, set to true to include the level 3 fields, or to false to leave them out
        /// </summary>
        bool include_level3_fields { get; set; }

        /// <summary>
        /// Required, the purchase order number
        /// </summary>
        string level3_ponumber { get; set; }

        /// <summary>
        /// Required, the invoice the customer is paying for. This might be the same as the order ID. 
        /// </summary>
        string level3_orderid { get; set; }

        /// <summary>
        /// Required, the shipping first name
        /// </summary>
        string level3_shipping_first_name { get; set; }

        /// <summary>
        /// Required, the shipping last name
        /// </summary>
        string level3_shipping_last_name { get; set; }


        /// <summary>
        /// Required, the shipping company
        /// </summary>
        string level3_shipping_company { get; set; }

        /// <summary>
        /// Required, the shipping address1
        /// </summary>
        string level3_shipping_address1 { get; set; }

        /// <summary>
        /// Required, the shipping address2
        /// </summary>
        string level3_shipping_address2 { get; set; }

        /// <summary>
        /// Required, the shipping city
        /// </summary>
        string level3_shipping_city { get; set; }

        /// <summary>
        /// Required, the shipping state
        /// </summary>
        string level3_shipping_state { get; set; }

        /// <summary>
        /// Required, the shipping email
        /// </summary>
        string level3_shipping_email { get; set; }

        /// <summary>
        /// Required, the shipping country
        /// </summary>
        string level3_shipping_country { get; set; }

        /// <summary>
        /// Required, the shipping postal
        /// </summary>
        string level3_shipping_postal { get; set; }

        /// <summary>
        /// Required, the ship from postal
        /// </summary>
        string level3_ship_from_postal { get; set; }

        /// <summary>
        /// Required, the summary of the classification, set to '99999'
        /// </summary>
        string level3_summary_commodity_code { get; set; }

        /// <summary>
        /// Required, the freight/shipping cost
        /// </summary>
        string level3_shipping_amount { get; set; }

        /// <summary>
        /// Required, the tax amount
        /// </summary>
        string level3_tax { get; set; }

        /// <summary>
        /// Required, the duty amount if applicable
        /// </summary>
        string level3_duty_amount { get; set; }

        /// <summary>
        /// Required, the discount amount if applicable
        /// </summary>
        string level3_discount_amount { get; set; }

        /// <summary>
        /// Required, the national tax amount
        /// </summary>
        string level3_national_tax_amount { get; set; }

        /// <summary>
        /// Required, the alternate tax amount
        /// </summary>
        string level3_alternate_tax_amount { get; set; }

        /// <summary>
        /// Required, the alternate tax id
        /// </summary>
        string level3_alternate_tax_id { get; set; }

        /// <summary>
        /// Required, the tax amount of Value-added tax
        /// </summary>
        string level3_vat_tax_amount { get; set; }

        /// <summary>
        /// Required, the rate of value-added tax
        /// </summary>
        string level3_vat_tax_rate { get; set; }

        /// <summary>
        /// Required, this is the reference number for the tax
        /// </summary>
        string level3_vat_invoice_reference_number { get; set; }

        /// <summary>
        /// Required, the registration of the customer for tax purposes
        /// </summary>
        string level3_customer_vat_registration { get; set; }

        /// <summary>
        /// Required, the registration of the company for tax purposes
        /// </summary>
        string level3_merchant_vat_registration { get; set; }

        /// <summary>
        /// Required, the order date 
        /// </summary>
        string level3_order_date { get; set; }

        /// <summary>
        /// Required, the the Array of line items
        /// </summary>
        ArrayList level3_line_items { get; set; }
    }
}
