// Stand-in for the SeekArc Android control (SeekArc.Droid; not served): a circular seek bar. Plain: it
// draws nothing; its progress changes when the app sets it or a finger drags the arc, and either way the
// ProgressChanged handlers are told (from the user or not), as the control tells them.
using System;
using Android.Content;

namespace SeekArc.Droid
{
    public class SeekArcProgressChangedEventArgs : EventArgs
    {
        public SeekArcProgressChangedEventArgs(int progress, bool fromUser)
        {
            Progress = progress;
            FromUser = fromUser;
        }

        public int Progress { get; }
        public bool FromUser { get; }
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
            set => Change(value, false);
        }

        /// <summary>A finger drags the arc to this progress.</summary>
        public void DragTo(int value) => Change(value, true);

        void Change(int value, bool fromUser)
        {
            progress = Math.Max(0, Math.Min(Max, value));
            ProgressChanged?.Invoke(this, new SeekArcProgressChangedEventArgs(progress, fromUser));
        }
    }
}
