namespace DalleTor.ProgressBar
{
    /// <summary>
    /// State of the shared progress window.
    /// </summary>
    public static class Progress
    {
        private static bool _cancelButtonVisible = true;

        public static void HideCancelButton()
        {
            _cancelButtonVisible = false;
        }
    }
}
