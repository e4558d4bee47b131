// Stand-in for the SeekArc Android control (SeekArc.Droid; not served): a circular seek bar. Plain: it
// draws nothing; setting its progress tells the ProgressChanged handlers, as the control does.
using System;
using Android.Content;

namespace SeekArc.Droid
{
    public class SeekArcProgressChangedEventArgs : EventArgs
    {
        public SeekArcProgressChangedEventArgs(int progress) { Progress = progress; }

        public int Progress { get; }
    }

    public class SeekArc : Android.Views.View
    {
        int progress;

        public SeekArc(Context context) : base(context) { }

        public int Max { get; set; } = 100;
        public int StartAngle { get; set; }
        public int SweepAngle { get; set; } = 360;
        public int ArcWidth { get; set; }
        public int ProgressWidth { get; set; }

        public event EventHandler<SeekArcProgressChangedEventArgs> ProgressChanged;

        public int Progress
        {
            get => progress;
            set
            {
                progress = Math.Max(0, Math.Min(Max, value));
                ProgressChanged?.Invoke(this, new SeekArcProgressChangedEventArgs(progress));
            }
        }
    }
}
