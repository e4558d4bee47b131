/*
 * Two Xamarin.Forms behaviors keep an entry's text at or below a bindable MaxLength:
 * MaxLengthValidator works on Entry and MaxLengthValidatorXfX on XfxEntry, with the same logic.
 * Attaching subscribes a TextChanged handler and detaching removes it. The handler cuts any longer
 * text to its first MaxLength characters, and writing Text raises TextChanged again with the
 * shortened value, which then passes. For a MaxLength of 5, typing a sixth character turns
 * "abcdef" into "abcde".
 */
using Xamarin.Forms;
using Xfx;

namespace EvriNia.Utilities
{
    public class MaxLengthValidator : Behavior<Entry>
    {
        /// <summary>
        /// Defaults to 0, and with that default any non-empty text is cut to the empty string, so
        /// MaxLength must be given a value before the entry accepts typing.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty =
                       BindableProperty.Create("MaxLength", typeof(int), typeof(MaxLengthValidator), 0, BindingMode.TwoWay);

        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }
        protected override void OnAttachedTo(Entry bindable)
        {

            bindable.TextChanged += bindable_TextChanged;
        }
        void bindable_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                // Both platform branches run the same checks; empty text is left as it is.
                if (e.NewTextValue.Length > 0)
                {
                    if (e.NewTextValue.Length > MaxLength)
                    {
                        ((Entry)sender).Text = e.NewTextValue.Substring(0, MaxLength);
                    }
                }
            }
            else
            {
                if (e.NewTextValue.Length > 0)
                {
                    if (e.NewTextValue.Length > MaxLength)
                    {
                        ((Entry)sender).Text = e.NewTextValue.Substring(0, MaxLength);
                    }
                }
            }
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= bindable_TextChanged;
        }
    }


    /// <summary>
    /// Mirrors MaxLengthValidator for XfxEntry controls; a change to one behavior has to be
    /// repeated in the other to keep them alike.
    /// </summary>
    public class MaxLengthValidatorXfX : Behavior<XfxEntry>
    {
        public static readonly BindableProperty MaxLengthProperty =
                       BindableProperty.Create("MaxLength", typeof(int), typeof(MaxLengthValidator), 0, BindingMode.TwoWay);

        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }
        protected override void OnAttachedTo(XfxEntry bindable)
        {

            bindable.TextChanged += bindable_TextChanged;
        }
        void bindable_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                if (e.NewTextValue.Length > 0)
                {
                    if (e.NewTextValue.Length > MaxLength)
                    {
                        ((XfxEntry)sender).Text = e.NewTextValue.Substring(0, MaxLength);
                    }
                }
            }
            else
            {
                if (e.NewTextValue.Length > 0)
                {
                    if (e.NewTextValue.Length > MaxLength)
                    {
                        ((XfxEntry)sender).Text = e.NewTextValue.Substring(0, MaxLength);
                    }
                }
            }
        }

        protected override void OnDetachingFrom(XfxEntry bindable)
        {
            bindable.TextChanged -= bindable_TextChanged;
        }
    }
}
