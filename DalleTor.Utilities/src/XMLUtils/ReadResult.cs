/*
 * Declares a two-value outcome enum: Success first, then Failed.
 */
namespace DalleTor.Utilities.XMLUtils
{
    public enum ReadResult
    {
        Success,
        Failed
    }
}
