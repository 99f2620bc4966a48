/*
 * Defines one invoice line item with its codes, description, quantity, unit price, extended price,
 * tax and discounts.
 */
namespace TalriLix
{
    public interface ICTPInvoiceProductsObj
    {
        string commodityCode { get; set; }
        string customItemCode { get; set; }
        string description { get; set; }
        /// <summary>
        /// Both a discount amount and a discount percent are held. The interface does not relate
        /// them, or extendedPrice, to quantity times unitPrice.
        /// </summary>
        double discount { get; set; }
        double discountPercent { get; set; }
        string erpItemCode { get; set; }
        double extendedPrice { get; set; }
        double tax { get; set; }
        string unitOfMeasure { get; set; }
        double unitPrice { get; set; }
        double quantity { get; set; }
        string sku { get; set; }
    }
}
