namespace DalleTor.Common.Filtering.Interfaces
{
    /// <summary>
    /// Something elements of TElement are filtered by (a TBy, such as a parameter, giving values
    /// of TValue), with the key it is saved under and the name shown.
    /// </summary>
    public interface IFilterBy<TElement, TBy, TValue>
    {
        string Guid { get; }

        string Name { get; }
    }
}
