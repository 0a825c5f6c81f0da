/*
 * Carries a progress value and a completion flag to OnImageProcessingProgress handlers: a 0-to-1
 * row fraction while RgbTrilin processes, then 100 with the flag set at the end.
 */
using System;

namespace SelectiveColorAdjust
{
    public class ImageProcessProgressEventArgs : EventArgs
    {
        public ImageProcessProgressEventArgs(double progress)
        {
            this.m_ProgressValue = progress;
        }

        public void setProgress(double newProgress)
        {
            this.m_ProgressValue = newProgress;
        }
        public void SetIsCompleted(Boolean complete) { this.IsCompleted = complete; }
        public Boolean GetIsCompleted() { return this.IsCompleted; }

        public double m_ProgressValue;
        private Boolean IsCompleted;
    }
}
