/*
 * Holds the power in, power out and result values for the power dissipation popup and mirrors
 * every change into the shared session's PopupPowerDissipationModel. Setters act only on a changed
 * value and go through OnPropertyChanged, which copies the field into the session after notifying
 * listeners. Getters treat zero as unset. PowerIn and PowerOut substitute defaults of 40 and 35 on
 * first read and write them to the session directly, because that path raises no notification.
 */
using System.ComponentModel;

namespace AlvaLor.ViewModel.PopupViewModelCollection
{
    public class PopupPowerDissipationViewModel : INotifyPropertyChanged
    {
        private int powerIn;
        private int powerOut;
        private int result;

        public int PowerIn
        {
            get
            {
                // Zero cannot persist here: after setting PowerIn to 0, the next read returns 40
                // and stores 40 in the session.
                if (this.powerIn == 0)
                {
                    this.powerIn = 40;
                    Logic.SessionModel.SessionModel.Instance.PopupPowerDissipationModel.PowerIn = this.powerIn; 
                }

                return this.powerIn;
            }

            set
            {
                if (this.powerIn != value)
                {
                    this.powerIn = value;
                    this.OnPropertyChanged("PowerIn");                   
                }
            }
        }

        public int PowerOut
        {
            get
            {
                if (this.powerOut == 0)
                {
                    this.powerOut = 35;
                    Logic.SessionModel.SessionModel.Instance.PopupPowerDissipationModel.PowerOut = this.powerOut;
                }

                return this.powerOut;
            }

            set
            {
                if (this.powerOut != value)
                {
                    this.powerOut = value;
                    this.OnPropertyChanged("PowerOut");                   
                }
            }
        }

        public int Result
        {
            get
            {
                // Result has no default, so while it is zero each read writes zero to the session.
                if (this.result == 0)
                {
                    Logic.SessionModel.SessionModel.Instance.PopupPowerDissipationModel.Result = this.result;
                }

                return this.result;
            }

            set
            {
                if (this.result != value)
                {
                    this.result = value;
                    this.OnPropertyChanged("Result");                  
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // The session copy happens only inside the null check, so changes made while no
                // handler is subscribed stay in this view model.
                switch (propertyName)
                {
                    case "PowerIn":
                        Logic.SessionModel.SessionModel.Instance.PopupPowerDissipationModel.PowerIn = this.powerIn;
                        break;
                    case "PowerOut":
                        Logic.SessionModel.SessionModel.Instance.PopupPowerDissipationModel.PowerOut = this.powerOut;
                        break;
                    case "Result":
                        Logic.SessionModel.SessionModel.Instance.PopupPowerDissipationModel.Result = this.result;
                        break;
                }
            }
        }
    }
}
