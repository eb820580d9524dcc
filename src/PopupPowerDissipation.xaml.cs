/*
 * A popup where the user enters two power values and gets a dissipation result. The constructor
 * binds two entry controls to PowerOut and PowerIn on a new view model. Calculate reads both
 * values from the shared session model, passes them to the calculator, stores the rounded result
 * back there and closes the popup. Cancel only closes it.
 */
using System;


using AlvaLor.Interfaces;
using AlvaLor.Logic.SessionModel;
using AlvaLor.Logic.Calculator;
using AlvaLor.ViewModel.PopupViewModelCollection;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;

namespace AlvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupPowerDissipation : PopupPage, IContentPageExtension, IDisposable
    {
        public NavigationPage NavPage { get { return null; } }


        public PopupPowerDissipation()
        {
            InitializeComponent();

            this.BindingContext = new PopupPowerDissipationViewModel();

            if (this.BindingContext != null)
            {
                // The property names are strings, so renaming PowerOut or PowerIn on the view
                // model breaks these bindings without a compile error.
                _outerTemperature.EntryControl.SetBinding(Entry.TextProperty, "PowerOut");
                _innerTemperature.EntryControl.SetBinding(Entry.TextProperty, "PowerIn");
            }

            _buttonCancel.Clicked += _buttonCancel_Clicked;
            _buttonCalculate.Clicked += _buttonCalculate_Clicked;
         

        }
        void _buttonCancel_Clicked(object sender, EventArgs e)
        {
            Navigation.PopPopupAsync(animate:true);
        }

        async void _buttonCalculate_Clicked(object sender, EventArgs e)
        {
            var calculation = Calculator.Instance.calcDissipation(SessionModel.Instance.PopupPowerDissipationModel.PowerOut, SessionModel.Instance.PopupPowerDissipationModel.PowerIn);
            // Math.Round rounds halves to even by default, so 2.5 is stored as 2 and 3.5 as 4.
            SessionModel.Instance.PopupPowerDissipationModel.Result = (int)Math.Round(calculation);

            // The popup closes only after Result is stored.
            await Navigation.PopPopupAsync(animate: true);
        }

        public void setAnimation() { }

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
            this._buttonCalculate.Clicked -= _buttonCalculate_Clicked;
            Dispose(true);
        }
        #endregion
    }
}
