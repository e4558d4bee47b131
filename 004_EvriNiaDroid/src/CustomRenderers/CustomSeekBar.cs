using System;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using EvriNia.Droid.Common;

namespace EvriNia.Droid.CustomRenderers
{
    /// <summary>
    /// Seek bar drawn by hand: the track, the played part, a round thumb, and the current and total
    /// durations (mm:ss) at its two ends. Its values are whole seconds; a drag by the user raises
    /// SeekValueChanged with the new second.
    /// </summary>
    public class CustomSeekBar : SeekBar
    {
        public CustomSeekBar(Context context) : base(context)
        {
        }

        public event EventHandler<int> SeekValueChanged;

        public int ThumbWidth { get; set; }

        public new int Height { get; set; }

        public Paint SeekBarColor { get; set; }

        public Paint SeekBarProgressFillColor { get; set; }

        public Paint SeekBarThumbColor { get; set; }

        public Paint TotalDurationTextColor { get; set; }

        public Paint CurrentDurationTextColor { get; set; }

        public int MaxSeekValue
        {
            get { return Max; }
            set
            {
                Max = value;
                Invalidate();
            }
        }

        public int CurrentSeekValue
        {
            get { return Progress; }
            set
            {
                Progress = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Call once the paints and sizes are set: the track lines take a quarter of the bar's height.
        /// </summary>
        public void InitCustomSeekBar()
        {
            SeekBarColor.StrokeWidth = Height / 4f;
            SeekBarProgressFillColor.StrokeWidth = Height / 4f;
            ProgressChanged += CustomSeekBar_ProgressChanged;
        }

        private void CustomSeekBar_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.FromUser)
            {
                SeekValueChanged?.Invoke(this, e.Progress);
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            string current = TimeSpan.FromSeconds(CurrentSeekValue).ToString(Constants.TimeFormat);
            string total = TimeSpan.FromSeconds(MaxSeekValue).ToString(Constants.TimeFormat);
            float textWidth = TotalDurationTextColor.MeasureText(total);
            float centre = Height / 2f;
            float textBaseline = centre + TotalDurationTextColor.TextSize / 3;
            float left = textWidth + ThumbWidth;
            float right = Width - textWidth - ThumbWidth;
            // The thumb sits where the current second falls between the two ends of the track.
            float thumbX = MaxSeekValue > 0 ? left + (right - left) * CurrentSeekValue / MaxSeekValue : left;

            canvas.DrawLine(left, centre, right, centre, SeekBarColor);
            canvas.DrawLine(left, centre, thumbX, centre, SeekBarProgressFillColor);
            canvas.DrawCircle(thumbX, centre, ThumbWidth / 2f, SeekBarThumbColor);
            canvas.DrawText(current, 0, textBaseline, CurrentDurationTextColor);
            canvas.DrawText(total, right + ThumbWidth, textBaseline, TotalDurationTextColor);
        }
    }
}
