namespace DalleTor.Wpf.Extensions.Base
{
    /// <summary>
    /// How a dialog's view model was left, beyond its true/false close result.
    /// </summary>
    public enum ViewModelResult
    {
        None,
        /// <summary>
        /// The user asked to pick an element in the model; the caller shows the dialog again
        /// afterwards.
        /// </summary>
        PromtElementSelect
    }
}
