/*
 * Lets the user pick outer and inner temperature, voltage and frequency, each from a picker filled
 * with view-model values plus a unit suffix. Each picker's SelectedIndex is bound to a view-model
 * property. Starting selections come from the session's parameter model, or from fixed positions
 * when the stored value is -1. While the page is shown, the voltage choice rebuilds the frequency
 * picker. The Next button opens the casing page.
 */
using System;

using AlvaLor.ViewModel.Page2ParameterViewModel;
using AlvaLor.Logic.SessionModel;
using AlvaLor.Helper;

using Xamarin.Forms;

namespace AlvaLor
{
	public partial class Page2Parameter : ContentPage, Interfaces.IContentPageExtension, IDisposable
	{
		/// <summary>
		/// Navigation page supplied by the creator; it is handed to the page header and to the next
		/// page.
		/// </summary>
		private NavigationPage _NavPage;

		public NavigationPage NavPage
		{
			get
			{
				return _NavPage;
			}
		}

		public Page2Parameter(NavigationPage navPage)
		{
			try
			{
				this._NavPage = navPage;
				this.setAnimation();
				InitializeComponent();
				this._pageHeader.NavPage = navPage;

				this.BindingContext = new ParameterViewModel();

				ParameterViewModel vm = (this.BindingContext as ParameterViewModel);
				if (this.BindingContext != null)
				{
					this._outerTemperature.PickerControl.Items.Clear();
					// Items are display strings, and the binding is on SelectedIndex, so
					// MaxTempOut holds a position in l_MaxTempOut rather than a temperature.
					foreach (int temperature in vm.l_MaxTempOut)
					{
						this._outerTemperature.PickerControl.Items.Add(temperature + StringHelper.Instance.GetDegreeExtensionString());
					}
					this._outerTemperature.PickerControl.SetBinding(Picker.SelectedIndexProperty, "MaxTempOut");

					// A stored value of -1 means nothing has been chosen in this session. Any
					// other value is reused as a list position, so a stored 5 selects the sixth
					// entry.
					if (SessionModel.Instance.ParameterModel.MaxTempOut != -1)
					{
						this._outerTemperature.PickerControl.SelectedIndex = SessionModel.Instance.ParameterModel.MaxTempOut;
					}
					else
					{
						this._outerTemperature.PickerControl.SelectedIndex = 40;
					}


					this._innerTemperature.PickerControl.Items.Clear();
					// Same pattern as the outer temperature picker, but it is filled from
					// l_MinTempOut and bound to MinTempOut.
					foreach (int temperature in vm.l_MinTempOut)
					{
						this._innerTemperature.PickerControl.Items.Add(temperature + StringHelper.Instance.GetDegreeExtensionString());
					}
					this._innerTemperature.PickerControl.SetBinding(Picker.SelectedIndexProperty, "MinTempOut");

					if (SessionModel.Instance.ParameterModel.MinTempOut != -1)
					{
						this._innerTemperature.PickerControl.SelectedIndex = SessionModel.Instance.ParameterModel.MinTempOut;
					}
					else
					{
						this._innerTemperature.PickerControl.SelectedIndex = 35;
					}


					this._voltage.PickerControl.Items.Clear();
					foreach (int voltage in vm.l_Voltage)
					{
						this._voltage.PickerControl.Items.Add(voltage + StringHelper.Instance.GetVoltageExtensionString());
					}
					this._voltage.PickerControl.SetBinding(Picker.SelectedIndexProperty, "Voltage");

					if (SessionModel.Instance.ParameterModel.Voltage != -1)
					{
						this._voltage.PickerControl.SelectedIndex = SessionModel.Instance.ParameterModel.Voltage;
					}
					else
					{
						this._voltage.PickerControl.SelectedIndex = 3;
					}
                    
					this._frequency.PickerControl.Items.Clear();
					foreach (int frequency in vm.l_Frequence)
					{
						this._frequency.PickerControl.Items.Add(frequency + StringHelper.Instance.GetHertzExtensionString());
					}
					this._frequency.PickerControl.SetBinding(Picker.SelectedIndexProperty, "Frequence");

					if (SessionModel.Instance.ParameterModel.Frequence != -1)
					{
						this._frequency.PickerControl.SelectedIndex = SessionModel.Instance.ParameterModel.Frequence;
					}
					else
					{
						this._frequency.PickerControl.SelectedIndex = 1;
					}
				}
				this.OnBindingContextChanged();
			}
			catch (Exception)
			{
			}
		}

		protected override void OnAppearing()
		{
			// Subscribed here and removed in OnDisappearing, so the handler is attached only while
			// the page is visible and is not added twice when the page reappears.
			this._voltage.PickerControl.SelectedIndexChanged += PickerControl_SelectedIndexChanged;
		}

		void PickerControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Voltage positions 0 and 1 allow only a zero-hertz frequency. For example, choosing
			// index 1 reduces the frequency picker to a single "0" entry and selects it.
			if ((sender as Picker).SelectedIndex < 2)
			{
				this._frequency.PickerControl.Items.Clear();
				this._frequency.PickerControl.Items.Add("0" + StringHelper.Instance.GetHertzExtensionString());
				this._frequency.PickerControl.SelectedIndex = 0;
			}
			else
			{
				this._frequency.PickerControl.Items.Clear();
				ParameterViewModel vm = (this.BindingContext as ParameterViewModel);
				// For higher voltages the full frequency list is rebuilt and bound again to
				// Frequence.
				foreach (int frequency in vm.l_Frequence)
				{
					this._frequency.PickerControl.Items.Add(frequency + StringHelper.Instance.GetHertzExtensionString());
				}
				this._frequency.PickerControl.SetBinding(Picker.SelectedIndexProperty, "Frequence");

				// Restores the session's frequency position. If that value is still -1, the picker
				// shows no selection.
				this._frequency.PickerControl.SelectedIndex = SessionModel.Instance.ParameterModel.Frequence;
			}
		}

		protected override void OnDisappearing()
		{
			this._voltage.PickerControl.SelectedIndexChanged -= PickerControl_SelectedIndexChanged;
		}

		private async void buttonNextClicked(object sender, EventArgs e)
		{
            // The next page receives the same NavigationPage and is pushed without a navigation
            // bar.
            Page3Casing page3Casing = new Page3Casing(_NavPage);
            NavigationPage.SetHasNavigationBar(page3Casing, false);
            await Navigation.PushAsync(page3Casing);
		}

		#region IDisposable Support
		private bool disposedValue = false;

		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}
		#endregion

		public void setAnimation()
		{
		}
	}
}
