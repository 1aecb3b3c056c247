namespace DalleTor.Revit.ExcelReader.Utils
{
    /// <summary>
    /// Simple class for Abstarction of Arguement 
    /// </summary>
    class Argument<T> : IArgument<T>
    {
        private T _value;
        public Argument(T value)
        {
            _value = value;
        }

        /// <summary>
        /// Explicit implementation, so Value is reachable only through IArgument&lt;T&gt;.
        /// </summary>
        T IArgument<T>.Value => _value;
    }
}
