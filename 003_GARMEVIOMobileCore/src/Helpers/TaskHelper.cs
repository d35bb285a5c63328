using System.Threading;

namespace GARMEVIO.Mobile.Core.Helpers
{
    /// <summary>
    /// Holds back page changes while the app is in the background: the Android activity calls
    /// CancelAll when it pauses and Restart when it resumes, and navigation waits while
    /// IsCancelled, checking every DelayInterval milliseconds.
    /// </summary>
    public static class TaskHelper
    {
        public const int DelayInterval = 100;

        static CancellationTokenSource _cancellation = new CancellationTokenSource();

        public static void CancelAll()
        {
            _cancellation.Cancel();
        }

        public static void Restart()
        {
            if (_cancellation.IsCancellationRequested)
            {
                _cancellation = new CancellationTokenSource();
            }
        }

        public static bool IsCancelled()
        {
            return _cancellation.IsCancellationRequested;
        }
    }
}
