/*
 * Provides the list of altitude ranges for the fan selection page and records the picked range in
 * the session's FanAltitudeModel. The list is built lazily on first read, with eight ranges from
 * 0-99 m up to 1500-1999 m, and it can be replaced through the setter. Index follows the picker
 * position and is stored in the session shifted by one, but only while a handler is subscribed.
 */
using System;
using Xamarin.Forms;
using AlvaLor.Logic.SessionModel;
using System.Collections.Generic;
using System.ComponentModel;

namespace AlvaLor.ViewModel.Page4_4_FanAltitude
{
    public class FanAltitudeViewModel : INotifyPropertyChanged
    {
        private int index;
		private List<string> l_Altitude;
        public FanAltitudeViewModel()
        {
            
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                if (index != value)
                {
                    index = value;
                    OnPropertyChanged("Index");
                }
            }
        }

		public List<string> L_Altitude
		{
            get
            {
                // A null list, including one assigned through the setter, is rebuilt with the
                // default ranges on the next read.
                if(Object.Equals(null,l_Altitude))
                {
                    l_Altitude = new List<string>();
                    l_Altitude.Add("0-99 m");
                    l_Altitude.Add("100-249 m");
                    l_Altitude.Add("250-499 m");
                    l_Altitude.Add("500-749 m");
                    l_Altitude.Add("750-999 m");
                    l_Altitude.Add("1000-1249 m");
                    l_Altitude.Add("1250-1499 m");
                    l_Altitude.Add("1500-1999 m");
                }

                return l_Altitude;
            }
			set
			{
				if (l_Altitude != value)
				{
					l_Altitude = value;
					OnPropertyChanged("L_Altitude");
				}
			}
		}

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                switch (propertyName)
                {
                    case "Index":
                        // The session gets a one-based value: picker position 0 (0-99 m) is stored
                        // as 1, and position 7 (1500-1999 m) is stored as 8.
                        SessionModel.Instance.FanAltitudeModel.Index = index + 1;
                        break;
                    case "L_Altitude":                
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
