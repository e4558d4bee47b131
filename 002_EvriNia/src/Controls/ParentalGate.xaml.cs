/*
 * Makes a parental gate view: the user types the result of an operation into a numeric entry, and
 * the view passes its Title and CommandAction to the view model taken from its BindingContext. The
 * entry's TextChanged handler keeps the text to digits and may set an error on the view model.
 * Font sizes come from FontSizeProvider.
 */
using System;
using System.Text.RegularExpressions;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ParentalGate : ContentView
	{
		#region Fields

		/// <summary>
		/// Until Title is set, the default prompt text is shown; each change is copied to the view
		/// model by the callback below.
		/// </summary>
		public static readonly BindableProperty TitleProperty = BindableProperty.Create(
			propertyName: "Title",
			returnType: typeof(string),
			declaringType: typeof(ParentalGate),
			defaultValue: "Calcola il risultato di questa operazione",
			defaultBindingMode: BindingMode.OneWay,
			validateValue: null,
			propertyChanged: titleTextPropertyChanged);
		/// <summary>
		/// The property callbacks write through this field of the gate whose property changed.
		/// </summary>
		private ParentalGateViewModel _viewModel;

		#endregion Fields
		private static void titleTextPropertyChanged(BindableObject bindable, object oldValue, object newValue) {
			((ParentalGate)bindable)._viewModel.Title = newValue.ToString();
		}

		public String Title {
			get {
				return (String)base.GetValue(TitleProperty);
			}
			set {
				base.SetValue(TitleProperty, value);
			}
		}

		public static readonly BindableProperty ActionProperty =
			BindableProperty.Create("CommandAction", typeof(Action), typeof(ParentalGate), null, BindingMode.OneWay, null, actionPropertyChanged);
		private static void actionPropertyChanged(BindableObject bindable, object oldValue, object newValue) {
			((ParentalGate)bindable)._viewModel.CommandAction = (Action)newValue;
		}

		public Action CommandAction {
			get {
				return (Action)GetValue(ActionProperty);
			}
			set
			{
				SetValue(ActionProperty, value);
			}
		}
		public ParentalGate()
		{
			InitializeComponent();
			// InitializeComponent must run first, because it creates the named elements and the
			// BindingContext. The cast throws if that context is not a ParentalGateViewModel.
			_viewModel = (ParentalGateViewModel)BindingContext;
			resoultValue.TextChanged += ResoultValue_TextChanged;
			SetSize();
		}

		private void ResoultValue_TextChanged(object sender, TextChangedEventArgs e)
		{
			_viewModel.BorderEntryColor = "#143765";
			string oldString = e.OldTextValue ?? string.Empty;
			string newString = e.NewTextValue ?? string.Empty;
			// Text longer than 30 characters skips the digit filter entirely.
			if (this.resoultValue.Text != null && this.resoultValue.Text.Length <= 30)
			{
				Regex regex = new Regex("^[0-9]*$");
				if (!regex.IsMatch(this.resoultValue.Text))
				{
					// Finds the typed character, e.g. old "12", new "12a": min(2, 3 - 1) = 2 gives
					// 'a'. On a deletion the difference is negative and Min clamps to the last
					// character.
					char chr = (this.resoultValue.Text[Math.Min(this.resoultValue.Text.Length - 1, this.resoultValue.Text.Length - (newString.Length - oldString.Length))]);
					// Putting back the old text raises TextChanged again, with the earlier text.
					this.resoultValue.Text = e.OldTextValue;
					// Only the character with code 42 sets the error message. Other characters are
					// just rejected.
					if (chr == Convert.ToChar(42))
					{
						_viewModel.IsError = true;
						_viewModel.ErrorMessagge = "Formato inserito non valido";
					}
				}
			}					
		}

		private void SetSize()
		{
			// The operation label is 1.5 times the large font.
			this.operationString.FontSize = FontSizeProvider.LargeFont * 1.5;
			this.titoloTXT.FontSize = FontSizeProvider.MediumFont;
			this.TxtErrorMessage.FontSize = FontSizeProvider.SmallFont;
			this.resoultValue.FontSize = FontSizeProvider.LargeFont;
			this.BtnConferma.FontSize = FontSizeProvider.MicroFont;

		}
	}
}
