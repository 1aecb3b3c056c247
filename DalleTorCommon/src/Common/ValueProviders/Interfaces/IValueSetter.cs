namespace DalleTor.Common.ValueProviders.Interfaces
{
    /// <summary>
    /// Sets a value of TValue on a target of TIn; true when it is set.
    /// </summary>
    public interface IValueSetter<TIn, TValue>
    {
        bool SetValue(TIn target, TValue value);
    }
}
