namespace DalleTor.Common.ValueProviders.Interfaces
{
    /// <summary>
    /// Gives a value of T.
    /// </summary>
    public interface IProvider<T>
    {
        T Provide();
    }
}
