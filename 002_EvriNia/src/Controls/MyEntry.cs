/*
 * Extends the Xamarin.Forms text entry with bindable appearance and behaviour settings: corner
 * radii, background and border colour, border stroke, error and empty flags, alignment flags,
 * padding amounts and a long-click switch. Each setting pairs a static BindableProperty field with
 * a CLR wrapper that calls GetValue and SetValue. Values live in the bindable object's property
 * store, so bindings, styles and direct assignments all change the same value. Nothing in this
 * class reads the values for drawing.
 */
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Setting a property to a value equal to the current one raises no change notification, so
    /// handlers see only real changes.
    /// </summary>
    public class MyEntry : Entry
    {
        /// <summary>
        /// Every registration here uses OneWay mode, so bound values flow from the source into the
        /// control and never back. Each default matches its declared type, so the casts in the
        /// getters succeed before anything is set. This radius defaults to 5.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = 
            BindableProperty.Create("CornerRadius", typeof(int), typeof(MyEntry), 5,
            BindingMode.OneWay);

        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create("Background", typeof(Color), typeof(MyEntry), Color.Transparent,
            BindingMode.OneWay);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(Color), typeof(MyEntry), Color.Transparent,
            BindingMode.OneWay);

        /// <summary>
        /// The border stroke defaults to 3.
        /// </summary>
        public static readonly BindableProperty BorderStrokeProperty =
           BindableProperty.Create("BorderStroke", typeof(int), typeof(MyEntry), 3,
           BindingMode.OneWay);

        /// <summary>
        /// The two state flags, Error and IsEmpty, default to false and are stored like any other
        /// setting.
        /// </summary>
        public static readonly BindableProperty ErrorProperty =
           BindableProperty.Create("Error", typeof(bool), typeof(MyEntry), false,
           BindingMode.OneWay);

        public static readonly BindableProperty IsEmptyProperty =
           BindableProperty.Create("IsEmpty", typeof(bool), typeof(MyEntry), false,
           BindingMode.OneWay);

        public static readonly BindableProperty LeftAllignmentProperty =
          BindableProperty.Create("LeftAllignment", typeof(bool), typeof(MyEntry), false,
          BindingMode.OneWay);

        public static readonly BindableProperty BottomAllignmentProperty =
          BindableProperty.Create("BottomAllignment", typeof(bool), typeof(MyEntry), false,
          BindingMode.OneWay);

        /// <summary>
        /// The registered name "Pedding" differs from the wrapper name PeddingValue. Change
        /// notifications report "Pedding", so a handler that compares names must use
        /// PeddingValueProperty.PropertyName rather than the wrapper name. The default is 10.
        /// </summary>
        public static readonly BindableProperty PeddingValueProperty =
          BindableProperty.Create("Pedding", typeof(int), typeof(MyEntry), 10,
          BindingMode.OneWay);

        /// <summary>
        /// Change notifications for this property report "PeddingRight". The default is 0.
        /// </summary>
        public static readonly BindableProperty PeddingRightValueProperty =
          BindableProperty.Create("PeddingRight", typeof(int), typeof(MyEntry), 0,
          BindingMode.OneWay);

        /// <summary>
        /// This radius is separate from CornerRadius and defaults to 100, not 5.
        /// </summary>
        public static readonly BindableProperty BorderCornerRadiusProperty =
          BindableProperty.Create("BorderCornerRadius", typeof(int), typeof(MyEntry), 100,
          BindingMode.OneWay);

        /// <summary>
        /// Unlike the other flags, this one defaults to true.
        /// </summary>
        public static readonly BindableProperty IsLongClickableProperty =
        BindableProperty.Create("IsLongClickable", typeof(bool), typeof(MyEntry), true,
        BindingMode.OneWay);

        public int CornerRadius
        {
            get { return (int)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }


        public Color Background
        {
            get { return (Color)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public int BorderStroke
        {
            get { return (int)GetValue(BorderStrokeProperty); }
            set { SetValue(BorderStrokeProperty, value); }
        }

        public bool Error
        {
            get { return (bool)GetValue(ErrorProperty); }
            set { SetValue(ErrorProperty, value); }
        }

        public bool IsEmpty
        {
            get { return (bool)GetValue(IsEmptyProperty); }
            set { SetValue(IsEmptyProperty, value); }
        }

        public bool LeftAllignment
        {
            get { return (bool)GetValue(LeftAllignmentProperty); }
            set { SetValue(LeftAllignmentProperty, value); }
        }

        public bool BottomAllignment
        {
            get { return (bool)GetValue(BottomAllignmentProperty); }
            set { SetValue(BottomAllignmentProperty, value); }
        }


        /// <summary>
        /// The wrapper name differs from the registered name "Pedding", but both read the same
        /// stored value.
        /// </summary>
        public int PeddingValue
        {
            get { return (int)GetValue(PeddingValueProperty); }
            set { SetValue(PeddingValueProperty, value); }
        }

        public int PeddingRightValue
        {
            get { return (int)GetValue(PeddingRightValueProperty); }
            set { SetValue(PeddingRightValueProperty, value); }
        }

        public int BorderCornerRadius
        {
            get { return (int)GetValue(BorderCornerRadiusProperty); }
            set { SetValue(BorderCornerRadiusProperty, value); }
        }

        /// <summary>
        /// Returns true until something sets it, because of the registration default.
        /// </summary>
        public bool IsLongClickable
        {
            get { return (bool)GetValue(IsLongClickableProperty); }
            set { SetValue(IsLongClickableProperty, value); }
        }
    }
}
