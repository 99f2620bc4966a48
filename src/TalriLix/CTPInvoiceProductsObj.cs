/*
 * Holds one invoice line item as settable properties, with nothing validated or computed here, so
 * extendedPrice is not derived from unitPrice, quantity, discount or discountPercent.
 */
namespace TalriLix
{
    public class CTPInvoiceProductsObj : ICTPInvoiceProductsObj
    {
        public string commodityCode { get; set; }
        public string customItemCode { get; set; }
        public string description { get; set; }
        public double discount { get; set; }
        public double discountPercent { get; set; }
        public string erpItemCode { get; set; }
        public double extendedPrice { get; set; }
        public double tax { get; set; }
        public string unitOfMeasure { get; set; }
        public double unitPrice { get; set; }
        public double quantity { get; set; }
        public string sku { get; set; }
    }
}
