/*
 * Declares the contract for a payment gateway client: most transaction calls take one request
 * object from this namespace and return a GARMENIXFunctionsResponse, whose status uses positive
 * codes for gateway answers and negative codes for local failures such as an exception or a
 * missing field. Each add_Level3 method pairs one request type that has level3_line_items with a
 * GARMENIXLevel3LineItemDetailObj.
 */
namespace TalriLix
{
    using System;

    public interface IAPSFunctions
    {
        /// <summary>
        /// The response's garmenix_customer_vault_id matches the garmenix_customer_vault_id
        /// property carried by the later sale, authorize, capture, credit, refund and void request
        /// objects.
        /// </summary>
        GARMENIXFunctionsResponse AddCardCustomerToVault(GARMENIXAddCardCustomerInVaultObj cust_obj);
        void GARMENIXInit(string u, string p, string garmenix_api_url);
        GARMENIXEncryption GARMENIX_Decrypt(string encryptedString);
        GARMENIXEncryption GARMENIX_Encrypt(string plainString);
        void Debug_Print_Request_String(bool enabled);
        void add_Level3_Sale_Line_Item_Detail(GARMENIXSaleObj obj, GARMENIXLevel3LineItemDetailObj line_item);
        void add_Level3_Auth_Line_Item_Detail(GARMENIXAuthorizeSaleObj obj, GARMENIXLevel3LineItemDetailObj line_item);
        void add_Level3_Credit_Line_Item_Detail(GARMENIXCreditObj obj, GARMENIXLevel3LineItemDetailObj line_item);
        void add_Level3_Capture_Line_Item_Detail(GARMENIXCaptureObj obj, GARMENIXLevel3LineItemDetailObj line_item);
        void add_Level3_TransactionUpdate_Line_Item_Detail(GARMENIXTransactionUpdateObj obj, GARMENIXLevel3LineItemDetailObj line_item);
        void add_Level3_Refund_Line_Item_Detail(GARMENIXRefundObj obj, GARMENIXLevel3LineItemDetailObj line_item);
        GARMENIXFunctionsResponse AuthorizeSale(GARMENIXAuthorizeSaleObj auth_sale_obj);
        GARMENIXFunctionsResponse Capture(GARMENIXCaptureObj capture_obj);
        GARMENIXFunctionsResponse Credit(GARMENIXCreditObj credit_obj);
        GARMENIXFunctionsResponse Refund(GARMENIXRefundObj refund_obj);
        GARMENIXFunctionsResponse Sale(GARMENIXSaleObj sale_obj);
        GARMENIXFunctionsResponse UpdateCardCustomerInVault(GARMENIXUpdateCardCustomerInVaultObj cust_obj);
        /// <summary>
        /// Takes the vault id as a plain string rather than as a request object.
        /// </summary>
        GARMENIXFunctionsResponse DeleteCardCustomerInVault(string customer_vault_id);
        /// <summary>
        /// GARMENIXTransactionUpdateObj carries both garmenix_ and level3_ versions of the shipping
        /// and tax fields; several garmenix_ amounts are double while the level3_ amounts are
        /// string.
        /// </summary>
        GARMENIXFunctionsResponse UpdateTransaction(GARMENIXTransactionUpdateObj update_obj);
        GARMENIXFunctionsResponse ValidateCard(GARMENIXValidateCardObj validate_obj);
        GARMENIXFunctionsResponse Void(GARMENIXVoidObj void_obj);
    }
}
