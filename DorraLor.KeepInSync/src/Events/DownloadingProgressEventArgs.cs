using System;

namespace DorraLor.KeepInSync.Events
{
    /// <summary>
    /// Download progress event data; the value is clamped so handlers never see values outside 0.00
    /// to 1.00.
    /// </summary>
    public class DownloadingProgressEventArgs
    {
        private readonly double _progress;

        /// <summary>
        /// Progress (range from 0.00 - 1.00)
        /// </summary>
        public double Progress
        {
            get { return _progress; }
        }

        /// <summary>
        /// Progress percentage (range from 0-100)
        /// </summary>
        public int ProgressPercentage
        {
            // Truncates rather than rounds, so 0.999 reports 99 and only a full 1.00 reports 100.
            get { return (int)(_progress * 100d); }
        }

        /// <summary>
        /// Initializes a new instance of the DownloadingProgressEventArgs class with the specified progress
        /// </summary>
        /// <param name="progress">Progress in double format (range from 0.00-1.00)</param>
        public DownloadingProgressEventArgs(double progress)
        {
            // Clamps out-of-range input, so -0.5 becomes 0.00 and 1.7 becomes 1.00.
            if (progress <= 0.00)
            {
                _progress = 0.00;
            }
            else if (progress >= 1.00)
            {
                _progress = 1.00;
            }
            else
            {
                _progress = progress;
            }
        }
    }
}
