/*
 * Carries a progress report as event data: whether the work is complete or cancelled and a
 * progress value, all fixed at construction, plus a message that starts with a default text and
 * can be replaced through setMsg.
 */
using System;

namespace SelectiveColorAdjust {
    public class ImgAdjDisplayProgArgs : EventArgs {
        private bool isComplete;
        private bool isCancelled;
        private double progress;
        private string msg = "Adjustment in progress - please be patient";

        /// <summary>
        /// Arguments come in the order complete, cancelled, progress; the progress value is stored
        /// as given, with no range check.
        /// </summary>
        public ImgAdjDisplayProgArgs(bool inComplete, bool inIsCancelled, double inProgress) {
            this.isComplete = inComplete;
            this.isCancelled = inIsCancelled;
            this.progress = inProgress;
        }

        public bool GetIsComplete() {
            return this.isComplete;
        }

        public bool GetIsCancelled() {
            return this.isCancelled;
        }

        public double GetProgress() {
            return this.progress;
        }

        public void setMsg(string newMsg) {
            this.msg = newMsg;
        }

        public string getMsg() {
            return this.msg;
        }
    }
}
