/*
 * Values of a CTP response's statusCode: 10000 success, 20000 authorization failure, and other
 * positive values for specific outcomes. The tests get the negative Missing_Field and
 * HTTP_Exception when no server answers. The second enum is the class code, 1, 2 or 3.
 */
namespace TalriLix
{
    public enum CTPFunctionsStatusCode
    {
        Success = 10000,
        AuthorizationFailure = 20000,
        UnspecifiedSystem_Error = 30000,
        GeneralValidationError = 30001,
        AttemptToMarkPaidInvoice = 30002,
        ItemNotFound = 30003,
        MalformedException = 30004,
        AttemptToDeletePaidInvoice = 30005,
        AmountUpdated = 40001,
        LevelIIIValidationError = 50001,
        CompanyDoesNotExist = 50002,
        InvoiceAlreadyExists = 50003,
        InvoiceDoesNotExist = 50004,
        Exception = -10000,
        Missing_Field = -10001,
        HTTP_Exception = -10002,
        CTP_Unknown = -10003
    }

    public enum CTPFunctionsClassStatusCode
    {
        Success = 1,
        AuthorizationFailure = 2,
        Error = 3
    }
}
