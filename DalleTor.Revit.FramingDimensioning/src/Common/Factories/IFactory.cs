namespace DalleTor.Revit.FramingDimensioning.Common.Factories
{
    /// <summary>
    /// Builds one result of type TResult from one argument.
    /// </summary>
    public interface IFactory<TResult, TArgument>
    {
        TResult Create(TArgument argument);
    }
}
