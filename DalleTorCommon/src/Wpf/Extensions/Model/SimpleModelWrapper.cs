using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Wpf.Extensions.Model
{
    /// <summary>
    /// View model over one model object, which its edits change directly.
    /// </summary>
    public abstract class SimpleModelWrapper<T> : BindableBase
    {
        public T Model { get; }

        protected SimpleModelWrapper(T model)
        {
            Model = model;
        }
    }
}
