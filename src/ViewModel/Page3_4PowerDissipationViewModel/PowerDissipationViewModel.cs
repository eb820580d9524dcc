/*
 * Validates the heat-load entry for the chosen enclosure and enables or disables the page's button
 * accordingly. Each time the bound Power string changes, it is parsed as an integer. A valid
 * number colours the entry black, enables the button and stores both the text and the parsed value
 * in the session; anything else disables the button and turns the text red. The entry and button
 * are held through weak references, so the view model does not keep the page alive. lbl_Text
 * builds the heading from the enclosure choice stored earlier in the session.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using AlvaLor.Logic.SessionModel;
using AlvaLor.Helper;

namespace AlvaLor.ViewModel.Page3_4PowerDissipationViewModel
{
    class PowerDissipationViewModel : INotifyPropertyChanged
    {
        private WeakReference<Entry> _ref_entry;
        private WeakReference<Button> _ref_button;

        public PowerDissipationViewModel(Entry entry, Button button)
        {
            _ref_entry = new WeakReference<Entry>(entry);
            _ref_button = new WeakReference<Button>(button);
        }

        #region Binded Variables
        private string power;

        public string Power
        {
            get
            {
                // Null is turned into an empty string, so bindings never read null from this
                // getter.
                if (object.Equals(null, power))
                {
                    power = string.Empty;
                }
                return power;
            }
            set
            {
                if (power != value)
                {
                    power = value;
                    OnPropertyChanged("Power");
                }
            }
        }
        #endregion

        #region Binding Labels
        public string lbl_Text
        {
            get
            {
                // Group "SO" shows the custom-size label. Otherwise an id such as "12345678"
                // becomes "1234.5678" and follows the group name and a space, so the id needs at
                // least four characters.
                if (SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe == "SO")
                {
                    return AppResources.CUSTOM_SIZED;
                }
                return string.Format(AppResources.POWERDISSIPATION_DEVICE,
                    SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe +
                        StringHelper.Instance.GetSpace() +
                        SessionModel.Instance.ChooseArticleModel.Case._id.Insert(4, "."));
            }
        }
        #endregion

        #region Property Changed
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("Power"))
                {
                    Entry entry;
                    Button button;
                    // If either control has been collected, nothing is validated and the session
                    // is left unchanged.
                    if (_ref_button.TryGetTarget(out button)
                    && _ref_entry.TryGetTarget(out entry))
                    {
                        int result;
                        // Only whole numbers pass: "250" gives 250, while "2.5" or an empty string
                        // fails.
                        if (Int32.TryParse(power, out result))
                        {
                            entry.TextColor = Color.Black;
                            button.IsEnabled = true;
                            button.Style = (Style)Application.Current.Resources["buttonSecondaryStyle"];
                            SessionModel.Instance.PowerDissipationModel.Power = power;
                            SessionModel.Instance.PopupPowerDissipationModel.Result = result;
                        }
                        else
                        {
                            button.Style = (Style)Application.Current.Resources["buttonDeactivatedStyle"];
                            button.IsEnabled = false;
                            entry.TextColor = Color.Red;
                        }
                    }
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
