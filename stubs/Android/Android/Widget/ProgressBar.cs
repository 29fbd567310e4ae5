// Stand-in for Android's ProgressBar and SeekBar (Android.Widget): they keep their progress and
// max; a seek bar reports changes, and DragTo does what a finger on it does.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ProgressBar : View
    {
        private int _progress;

        public ProgressBar(Context context) : base(context)
        {
            Max = 100;
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Max = attrs?.GetAttributeIntValue(AndroidNs, "max", 100) ?? 100;
            _progress = attrs?.GetAttributeIntValue(AndroidNs, "progress", 0) ?? 0;
        }

        /// <summary>
        /// Lowering Max leaves a larger Progress as it is here; Android's setMax clamps the
        /// progress down to the new max.
        /// </summary>
        public int Max { get; set; }

        public int Progress
        {
            get => _progress;
            set => SetProgress(value, false);
        }

        internal virtual void SetProgress(int value, bool fromUser)
        {
            _progress = System.Math.Max(0, System.Math.Min(Max, value));
        }
    }

    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;

        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

        // A finger that takes the thumb, moves it to the value and lets it go.
        public void DragTo(int progress)
        {
            StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
            SetProgress(progress, true);
            StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
        }

        internal override void SetProgress(int value, bool fromUser)
        {
            var old = Progress;
            base.SetProgress(value, fromUser);
            if (old != Progress)
            {
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
            }
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }

            public int Progress { get; }

            public bool FromUser { get; }
        }

        public class StartTrackingTouchEventArgs : EventArgs
        {
            public StartTrackingTouchEventArgs(SeekBar seekBar)
            {
                SeekBar = seekBar;
            }

            public SeekBar SeekBar { get; }
        }

        public class StopTrackingTouchEventArgs : EventArgs
        {
            public StopTrackingTouchEventArgs(SeekBar seekBar)
            {
                SeekBar = seekBar;
            }

            public SeekBar SeekBar { get; }
        }
    }
}
