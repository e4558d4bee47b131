/*
 * Customises the XfxEntry-based MyFloatingLabel on Android as a TextInputLayout inflated from a
 * layout resource. Its inner EditText takes font, size, centred alignment, colors and keyboard
 * from the element. Text flows both ways: SetText pushes element text into the EditText while
 * _preventTextLoop is set, and the TextChanged handler pushes typed text back into the element.
 * The floating hint and the EditText's own hint switch between the placeholder, the element's Hint
 * and blank, depending on focus and content. Property changes also recolor the stroke of a rounded
 * GradientDrawable from the element's Error and IsEmpty values.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System;
using System.ComponentModel;
using EvriNia.Controls;
using EvriNia.Droid.Common;
using EvriNia.Droid.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xfx.Controls.Droid.Extensions;
using Xfx.Controls.Droid.Renderers;

[assembly: ExportRenderer(typeof(MyFloatingLabel), typeof(MyFloatigLabelRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    internal class MyFloatigLabelRenderer : XfxEntryRendererDroid
    {
        /// <summary>
        /// Never added to the layout; it exists only so SetTextColor can read the platform's
        /// default EditText text colors.
        /// </summary>
        private EditText _defaultEditTextForValues;
        /// <summary>
        /// True while SetText writes into the EditText, so the TextChanged handler does not copy
        /// that same text back into the element.
        /// </summary>
        private bool _preventTextLoop;
        MyFloatingLabel myEntry;
        /// <summary>
        /// Rounded white shape whose stroke OnElementPropertyChanged sets to red on Error and to
        /// white otherwise. It is created for each new element and disposed in Dispose.
        /// </summary>
        private GradientDrawable gd;
        bool isJustFocus;

        protected override void OnElementChanged(ElementChangedEventArgs<Xfx.XfxEntry> e)
        {
            base.OnElementChanged(e);
            myEntry = (MyFloatingLabel)e.NewElement;
            // Font assets are looked up by family name plus .ttf, so a FontFamily of Name loads
            // Name.ttf from Assets.
            var fontFamily = myEntry.FontFamily + ".ttf";
            float fontSize = (float)myEntry.FontSize;
            if (e.NewElement != null)
            {
                _defaultEditTextForValues = new EditText(Context);
                this.SetKeyboard();
                Typeface typeFace = Typeface.CreateFromAsset(Forms.Context.Assets, fontFamily);
                gd = new GradientDrawable();
                gd.SetColor((int)Android.Graphics.Color.White);
                gd.SetCornerRadius(100f);
                // The text appearance calls run only on API level 23 and above, where the
                // single-argument SetTextAppearance overload exists.
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    this.Control.EditText.SetTextAppearance(2131624134);
                    this.Control.SetHintTextAppearance(Resource.Style.TextInputLayoutHintTextAppearance);
                    this.Control.SetErrorTextAppearance(Resource.Style.TextInputLayoutHintTextAppearance);
                }
                this.Control.EditText.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)fontSize);
                this.Control.SetBackgroundColor(global::Android.Graphics.Color.White);
                this.Control.Typeface = typeFace;
                this.Control.EditText.Typeface = typeFace;
                this.Control.TextAlignment = Android.Views.TextAlignment.Center;
                this.Control.EditText.TextAlignment = Android.Views.TextAlignment.Center;
                // The chained assignment sets three focus flags to false, and the next line makes
                // the EditText focusable in touch mode. Control_FocusChange forwards any focus the
                // layout still gets to the EditText.
                this.Control.Focusable = this.Control.EditText.Focusable = this.Control.FocusableInTouchMode = false;
                this.Control.EditText.FocusableInTouchMode = true;
                // The hint animation and the layout's error area are turned off; error state is
                // tracked through the stroke of gd in OnElementPropertyChanged.
                this.Control.HintAnimationEnabled = false;
                this.Control.ErrorEnabled = false;
                // Text is set before the hint so that SetHintText sees the final content; for
                // example, non-empty text blanks the hint while the field is unfocused.
                this.SetText();
                this.SetHintText();
                this.SetTextColor();
                this.SetHintColor();
                this.Control.EditText.TextChanged += EditTextOnTextChanged;
                this.Control.EditText.KeyPress += EditTextOnKeyPress;
                this.Control.EditText.FocusChange += FocusChangeEvent;
                this.Control.FocusChange += Control_FocusChange;

            }
        }
        public override bool OnHoverEvent(MotionEvent e)
        {
            return base.OnHoverEvent(e);
        }

        public override void OnHoverChanged(bool hovered)
        {
            base.OnHoverChanged(hovered);
        }

        /// <summary>
        /// Sends each element property change to its setter. The stroke block runs on every change:
        /// Error with Error true gives a red stroke, IsEmpty with IsEmpty true gives a white stroke
        /// and resets IsEmpty to false, and any other property gives a white stroke unless Error is
        /// true. A red stroke therefore stays until Error is false and some other property changes.
        /// Exceptions are discarded.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                base.OnElementPropertyChanged(sender, e);
                if (e.PropertyName == Entry.PlaceholderProperty.PropertyName)
                {
                    this.SetHintText();
                }
                if (e.PropertyName == Entry.TextColorProperty.PropertyName)
                {
                    this.SetTextColor();
                }
                if (e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
                {
                    this.SetBackgroundColor();
                }
                if (e.PropertyName == Entry.IsPasswordProperty.PropertyName)
                {
                    this.SetKeyboard();
                }
                if (e.PropertyName == Entry.TextProperty.PropertyName)
                {
                    // A text change also refreshes the hint, because the hint depends on whether
                    // the text is empty.
                    this.SetText();
                    this.SetHintText();
                }
                if (e.PropertyName == Entry.PlaceholderColorProperty.PropertyName)
                {
                    this.SetHintColor();
                }
                if (e.PropertyName == InputView.KeyboardProperty.PropertyName)
                {
                    this.SetKeyboard();
                }
                if (e.PropertyName.Equals(Constants.Error))
                {
                    if (myEntry.Error)
                    {
                        gd.SetStroke(3, Android.Graphics.Color.Red);
                    }

                }
                else if (e.PropertyName.Equals(Constants.IsEmpty))
                {
                    if (myEntry.IsEmpty)
                    {
                        gd.SetStroke(3, Android.Graphics.Color.White);
                        myEntry.IsEmpty = false;
                    }
                }
                else
                {
                    if (!myEntry.Error)
                    {
                        gd.SetStroke(3, Android.Graphics.Color.White);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void ElementOnHideKeyboard(object sender, EventArgs eventArgs)
        {
            // Hides the soft keyboard for the EditText's window through the system input method
            // service.
            InputMethodManager inputMethodManager = (InputMethodManager)global::Android.App.Application.Context.GetSystemService(Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(this.Control.EditText.WindowToken, HideSoftInputFlags.None);
        }

        private void SetBackgroundColor()
        {
            this.Control.SetBackgroundColor(global::Android.Graphics.Color.White);
        }

        /// <summary>
        /// Chooses the floating hint from text and focus. Empty and unfocused: the element
        /// placeholder, or myEntry.Placeholder when that is null. Empty and focused: myEntry.Hint,
        /// or the placeholder when Hint is null. Non-empty and unfocused: blank, so no floating
        /// label text shows. Non-empty and focused: left unchanged.
        /// </summary>
        private void SetHintText()
        {
            if (string.IsNullOrEmpty(this.Control.EditText.Text))
            {
                if (!this.Control.HasFocus)
                {
                    this.Control.Hint = (this.Element.Placeholder == null) ? myEntry.Placeholder : this.Element.Placeholder;
                }
                else
                {
                    this.Control.Hint = (myEntry.Hint == null) ? this.Element.Placeholder : myEntry.Hint;
                }
            }
            else
            {
                if (!this.Control.HasFocus)
                {
                    this.Control.Hint = "";
                }
            }
        }

        private void SetHintColor()
        {
            var previousColor = this.Control.EditText.HintTextColors;
            // The hint color is always gray, whatever PlaceholderColor the element has.
            this.Control.EditText.SetHintTextColor(Android.Graphics.Color.Gray);
        }

        private void SetTextColor()
        {
            // Color.Default falls back to the default colors captured from
            // _defaultEditTextForValues, so resetting the element color restores the platform's
            // default look.
            if (this.Element.TextColor == Xamarin.Forms.Color.Default)
            {
                this.Control.EditText.SetTextColor(this._defaultEditTextForValues.TextColors);
            }
            else
            {
                this.Control.EditText.SetTextColor(this.Element.TextColor.ToAndroid());
            }
        }

        private void SetKeyboard()
        {
            if (this.Element.IsPassword)
            {
                var nativeType = myEntry.Keyboard.ToNative();
                // Password mode keeps the keyboard's input class and adds the matching password
                // variation: a number class gets NumberVariationPassword, and any other class gets
                // TextVariationPassword.
                this.Control.EditText.InputType = nativeType | ((nativeType & InputTypes.MaskClass) == InputTypes.ClassNumber ? InputTypes.NumberVariationPassword : InputTypes.TextVariationPassword);
            }
            else
            {
                this.Control.EditText.InputType = myEntry.Keyboard.ToNative();
            }
        }

        protected override TextInputLayout CreateNativeControl()
        {
            // Inflated without a parent. The layout must contain a view with id editText, which
            // receives the element's AutomationId as its content description when that id is not
            // blank.
            var floatingLabelTextView = (TextInputLayout)LayoutInflater.From(Context).Inflate(Resource.Layout.MyFloatingLabel, null);

            var descriptor = floatingLabelTextView.FindViewById(Resource.Id.editText);
            if (!String.IsNullOrWhiteSpace(this.Element.AutomationId))
            {
                descriptor.ContentDescription = Element.AutomationId;
            }
            return floatingLabelTextView;
        }

        /// <summary>
        /// Forwards focus from the layout to its inner EditText so that input always goes to the
        /// EditText.
        /// </summary>
        private void Control_FocusChange(object sender, FocusChangeEventArgs e)
        {
            try
            {
                if (e.HasFocus)
                {
                    this.Control.EditText.RequestFocus();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// On focus, the floating hint shows the element Hint or the placeholder, compound
        /// drawables are removed, and the inner hint shows the placeholder only when the field is
        /// empty. On blur, the inner hint becomes a single space, and the floating hint shows the
        /// placeholder only when the field is empty.
        /// </summary>
        private void FocusChangeEvent(object sender, FocusChangeEventArgs e)
        {
            try
            {
                if (e.HasFocus)
                {
                    this.Control.Hint = (myEntry.Hint == null) ? this.Element.Placeholder : myEntry.Hint;
                    this.Control.EditText.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, 0, 0);
                    this.Control.EditText.Hint = (this.Control.EditText.Text == null || this.Control.EditText.Text == "") ? this.Element.Placeholder : "";
                    isJustFocus = true;
                }
                else
                {
                    isJustFocus = false;
                    this.Control.EditText.Hint = " ";
                    this.Control.Hint = (this.Control.EditText.Text == null || this.Control.EditText.Text == "") ? this.Element.Placeholder : " ";
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void EditTextOnKeyPress(object sender, Android.Views.View.KeyEventArgs args)
        {
            // Enter is marked handled on both key down and key up, so the EditText does not
            // process it; only key up hides the keyboard and clears focus. Other keys stay
            // unhandled.
            args.Handled = (args.KeyCode == Keycode.Enter);
            if (args.KeyCode == Keycode.Enter && args.Event.Action == KeyEventActions.Up)
            {
                InputMethodManager inputMethodManager = (InputMethodManager)global::Android.App.Application.Context.GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(this.Control.EditText.WindowToken, HideSoftInputFlags.None);
                this.Control.EditText.ClearFocus();
            }
        }

        private void EditTextOnTextChanged(object sender, Android.Text.TextChangedEventArgs args)
        {
            // The caret position is captured first and restored after the element update, clamped
            // to the element text length. For example, a caret at 8 with element text of length 5
            // is placed at 5.
            var start = this.Control.EditText.SelectionStart;
            if (!this._preventTextLoop)
            {
                this.Element.Text = args.Text.ToString();
            }
            if (this.Element == null || this.Element.Text == null)
                return;
            var selection = start > this.Element.Text.Length ? this.Element.Text.Length : start;
            this.Control.EditText.SetSelection(selection);
            if (string.IsNullOrEmpty(this.Element.Text))
            {
                this.Control.EditText.Hint = " ";
            }
            else
            {
                this.Control.EditText.Hint = this.Element.Placeholder;
            }
        }

        /// <summary>
        /// Copies element text into the EditText only when it differs, and the flag stops
        /// EditTextOnTextChanged from writing the same text back into the element. Any replacement
        /// also clears the floating hint.
        /// </summary>
        private void SetText()
        {
            this._preventTextLoop = true;
            if (this.Control.EditText.Text != this.Element.Text)
            {
                this.Control.EditText.Text = this.Element.Text;
                this.Control.Hint = "";
            }
            this._preventTextLoop = false;
        }

        /// <summary>
        /// Removes the EditText handlers before base disposal and releases the drawable.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.Control?.EditText != null)
            {
                this.Control.EditText.TextChanged -= EditTextOnTextChanged;
                this.Control.EditText.KeyPress -= EditTextOnKeyPress;
                this.Control.EditText.FocusChange -= FocusChangeEvent;
            }
            myEntry = null;
            gd?.Dispose();
            gd = null;
            base.Dispose(disposing);
        }
    }
}
