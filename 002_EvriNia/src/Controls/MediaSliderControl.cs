/*
 * A Xamarin.Forms view for a media player's seek slider that holds only state: bindable properties
 * for the seek range, the current seek value, a drag value, slider and button sizes and a font
 * size, with no drawing or behaviour of its own. Each CLR property is a thin wrapper over
 * GetValue/SetValue on its static BindableProperty, so XAML bindings, styles and code all read and
 * write the same stored value. Every property defaults to zero and binds two-way unless a binding
 * says otherwise.
 */
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Slider for music/video/etc player.
    /// </summary>
    public class MediaSliderControl : Xamarin.Forms.View
    {
        #region SliderSeekMaxValue property

        /// <summary>
        /// The default is cast to float because BindableProperty.Create rejects a default whose
        /// type does not match the declared return type; a plain 0.0 is a double and would fail.
        /// </summary>
        public static readonly BindableProperty SliderSeekMaxValueProperty =
            BindableProperty.Create("SliderSeekMaxValue", typeof(float), typeof(MediaSliderControl), (float)0.0, BindingMode.TwoWay);

        public float SliderSeekMaxValue
        {
            // The cast unboxes the stored object, which must be a float exactly; a boxed double
            // held here would throw InvalidCastException.
            get { return (float)GetValue(SliderSeekMaxValueProperty); }
            set { SetValue(SliderSeekMaxValueProperty, value); }
        }

        #endregion SliderSeekMaxValue property

        #region SliderSeekMinValue property

        /// <summary>
        /// Bindings and property-change notifications use the registered name "SliderSeekMinValue",
        /// not this field's name, so renaming the field alone leaves XAML unaffected.
        /// </summary>
        public static readonly BindableProperty SliderSeekMinValueMinProperty =
            BindableProperty.Create("SliderSeekMinValue", typeof(double), typeof(MediaSliderControl), 0.0, BindingMode.TwoWay);

        public double SliderSeekMinValue
        {
            get { return (double)GetValue(SliderSeekMinValueMinProperty); }
            set { SetValue(SliderSeekMinValueMinProperty, value); }
        }

        #endregion SliderSeekMinValue property

        #region SliderSeekValue property

        /// <summary>
        /// With TwoWay as the default mode, a value written by the control flows back to a bound
        /// source even when the binding states no Mode.
        /// </summary>
        public static readonly BindableProperty SliderSeekValueProperty =
            BindableProperty.Create("SliderSeekValue", typeof(float), typeof(MediaSliderControl), (float)0, BindingMode.TwoWay);

        public float SliderSeekValue
        {
            get { return (float)GetValue(SliderSeekValueProperty); }
            set { SetValue(SliderSeekValueProperty, value); }
        }

        #endregion SliderSeekValue property

        #region SliderDragValue property

        /// <summary>
        /// Typed double, like the minimum but unlike SliderSeekValue and the maximum, which are
        /// float, so copying a value between them needs an explicit conversion.
        /// </summary>
        public static readonly BindableProperty SliderDragValueProperty =
            BindableProperty.Create("SliderDragValue", typeof(double), typeof(MediaSliderControl), (double)0, BindingMode.TwoWay);

        public double SliderDragValue
        {
            get { return (double)GetValue(SliderDragValueProperty); }
            set { SetValue(SliderDragValueProperty, value); }
        }

        #endregion SliderDragValue property

        #region SliderWidth property

        /// <summary>
        /// The size properties are ints defaulting to 0; nothing here checks their range, so zero
        /// or negative values pass through to whatever reads them.
        /// </summary>
        public static readonly BindableProperty SliderWidthProperty =
            BindableProperty.Create("SliderWidth", typeof(int), typeof(MediaSliderControl), 0, BindingMode.TwoWay);

        public int SliderWidth
        {
            get { return (int)GetValue(SliderWidthProperty); }
            set { SetValue(SliderWidthProperty, value); }
        }

        #endregion SliderWidth property

        #region SliderHeight property

        public static readonly BindableProperty SliderHeightProperty =
            BindableProperty.Create("SliderHeight", typeof(int), typeof(MediaSliderControl), 0, BindingMode.TwoWay);

        public int SliderHeight
        {
            get { return (int)GetValue(SliderHeightProperty); }
            set { SetValue(SliderHeightProperty, value); }
        }

        #endregion SliderHeight property

        #region SliderButtonWidth property

        public static readonly BindableProperty SliderButtonWidthProperty =
            BindableProperty.Create("SliderButtonWidth", typeof(int), typeof(MediaSliderControl), 0, BindingMode.TwoWay);

        public int SliderButtonWidth
        {
            get { return (int)GetValue(SliderButtonWidthProperty); }
            set { SetValue(SliderButtonWidthProperty, value); }
        }

        #endregion SliderButtonWidth property

        #region SliderButtonHeight property

        public static readonly BindableProperty SliderButtonHeightProperty =
            BindableProperty.Create("SliderButtonHeight", typeof(int), typeof(MediaSliderControl), 0, BindingMode.TwoWay);

        public int SliderButtonHeight
        {
            get { return (int)GetValue(SliderButtonHeightProperty); }
            set { SetValue(SliderButtonHeightProperty, value); }
        }

        #endregion SliderButtonHeight property

        #region FontSize property

        /// <summary>
        /// Also an int registered on this class itself, so it is set and bound separately from the
        /// FontSize property of other controls.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
         BindableProperty.Create("FontSize", typeof(int), typeof(MediaSliderControl), 0, BindingMode.TwoWay);

        public int FontSize
        {
            get { return (int)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        #endregion FontSize property
    }
}
