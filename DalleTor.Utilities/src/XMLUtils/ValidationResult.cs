/*
 * Declares another two-member outcome enum, Success and Failed, separate from ReadResult.
 */
namespace DalleTor.Utilities.XMLUtils
{
    public enum ValidationResult
    {
        Success,
        Failed
    }
}
