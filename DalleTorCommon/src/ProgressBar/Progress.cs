namespace DalleTor.ProgressBar
{
    /// <summary>
    /// State of the shared progress window: shown or not, its title, status and steps.
    /// </summary>
    public static class Progress
    {
        private static bool _cancelButtonVisible = true;

        public static bool IsShown { get; private set; }
        public static string Title { get; private set; }
        public static string Status { get; private set; }
        public static int Step { get; private set; }
        public static int Steps { get; private set; }

        /// <summary>
        /// Set when the user presses the cancel button of the shown window; cleared by Show.
        /// </summary>
        public static bool WasTerminatedByUser { get; set; }

        public static void Show(string title = "", bool marquee = false)
        {
            Title = title;
            IsShown = true;
            WasTerminatedByUser = false;
        }

        public static void SetTitle(string title)
        {
            Title = title;
        }

        public static void Hide(bool keepCancelButton = false)
        {
            IsShown = false;
            if (!keepCancelButton)
                _cancelButtonVisible = true;
        }

        public static void SetStatus(string status)
        {
            Status = status;
        }

        public static void ProgressInit(int steps)
        {
            Steps = steps;
            Step = 0;
        }

        public static void ProgressNext()
        {
            Step++;
        }

        public static void HideCancelButton()
        {
            _cancelButtonVisible = false;
        }

        public static void ShowCancelButton()
        {
            _cancelButtonVisible = true;
        }
    }
}
