/*
 * Empty credit entry type that has no properties and only marks its interface.
 */
namespace TalriLix
{
    public class CTPResponseInvoicesQuery_Credits : ICTPResponseInvoicesQuery_Credits
    {
    }
}
