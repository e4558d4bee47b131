/*
 * Colors an Entry's text by whether it parses as a double, a fixed blue for parseable text and red
 * otherwise, rechecking on every text change between attach and detach.
 */
using Xamarin.Forms;

namespace EvriNia.Utilities
{
    public class NumericValidationBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            double result;
            // Uses the current culture, so the decimal separator accepted depends on the locale;
            // empty text fails and shows red.
            bool isValid = double.TryParse(args.NewTextValue, out result);
            ((Entry)sender).TextColor = isValid ? Color.FromHex("#02488f") : Color.Red;
        }
    }
}
