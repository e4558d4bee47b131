/*
 * Declares the same four bindable properties as MyLabel on a separate Label subclass. Unlike
 * MyLabel, it leaves the text type at the label default instead of switching to HTML. Getters and
 * setters pass straight through GetValue and SetValue, and nothing here reacts when a value
 * changes.
 */
using Xamarin.Forms;

namespace EvriNia.Controls
{
    public class MyScrollableLabel : Label
    {
        /// <summary>
        /// Defaults match MyLabel: a null font type, false flags, a zero line count and one-way
        /// binding.
        /// </summary>
        public static readonly BindableProperty FontTypeProperty = BindableProperty.Create(
            propertyName: nameof(FontType),
            returnType: typeof(string),
            declaringType: typeof(MyLabel),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ShadowProperty = BindableProperty.Create(
            propertyName: nameof(Shadow),
            returnType: typeof(bool),
            declaringType: typeof(MyLabel),
            defaultValue: default(bool),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IsScrollableProperty = BindableProperty.Create(
            propertyName: nameof(IsScrollable),
            returnType: typeof(bool),
            declaringType: typeof(MyLabel),
            defaultValue: default(bool),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty LineCountProprty = BindableProperty.Create(
            propertyName: nameof(LineCount),
            returnType: typeof(int),
            declaringType: typeof(MyLabel),
            defaultValue: default(int),
            defaultBindingMode: BindingMode.OneWay);

        public string FontType
        {
            get => (string)GetValue(FontTypeProperty);
            set => SetValue(FontTypeProperty, value);
        }

        public bool Shadow
        {
            get => (bool)GetValue(ShadowProperty);
            set => SetValue(ShadowProperty, value);
        }

        public bool IsScrollable
        {
            get => (bool)GetValue(IsScrollableProperty);
            set => SetValue(IsScrollableProperty, value);
        }

        /// <summary>
        /// LineCount stores an int. An unset value reads back as 0, which the cast in the getter
        /// handles.
        /// </summary>
        public int LineCount
        {
            get => (int)GetValue(LineCountProprty);
            set => SetValue(LineCountProprty, value);
        }
    }
}
