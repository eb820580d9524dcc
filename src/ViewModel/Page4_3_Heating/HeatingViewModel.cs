/*
 * Holds the heating page's two temperature picks and the lists they are chosen from, and raises
 * PropertyChanged for data binding. WantedIn and MinOut only notify: unlike the other pages' view
 * models, nothing in this class writes them into the shared session. Both lists are built lazily
 * on first read and then kept, so repeated binding reads return the same instance.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using AlvaLor.Database.Models;
using AlvaLor.Logic.SessionModel;

namespace AlvaLor.ViewModel.Page4_3_Heating
{
    class HeatingViewModel : INotifyPropertyChanged
    {
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

        }
        public event PropertyChangedEventHandler PropertyChanged;
        private int wantedIn;

        public int WantedIn
        {
            get { return wantedIn; }
            set
            {
                if (wantedIn != value)
                {
                    wantedIn = value;
                    OnPropertyChanged("WantedIn");
                }
            }
        }
        private int minOut;

        public int MinOut
        {
            get { return minOut; }
            set
            {
                if (minOut != value)
                {
                    minOut = value;
                    OnPropertyChanged("MinOut");
                }
            }
        }



        /// <summary>
        /// Built on first read: Enumerable.Range(-30, 60 + 1) yields the 61 values -30 through 30,
        /// so index 0 is -30 and index 30 is 0.
        /// </summary>
        private List<int> l_minOut;
        public List<int> L_minOut
        {
            get
            {
                if (object.Equals(null, l_minOut))
                {
                    l_minOut = new List<int>();
                    l_minOut.AddRange(Enumerable.Range(-30, 60 + 1).ToArray());
                }
                return l_minOut;
            }
            set
            {
                if (l_minOut != value)
                {
                    l_minOut = value;
                    OnPropertyChanged("L_minOut");
                }
            }
        }

        /// <summary>
        /// Enumerable.Range(-10, 40 + 1) yields the 41 values -10 through 30, so index 10 is 0.
        /// </summary>
        private List<int> l_wantedIn;
        public List<int> L_wantedIn
        {
            get
            {
                if (object.Equals(null, l_wantedIn))
                {
                    l_wantedIn = new List<int>();
                    l_wantedIn.AddRange(Enumerable.Range(-10, 40 + 1).ToArray());
                }
                return l_wantedIn;
            }
            set
            {
                if (l_wantedIn != value)
                {
                    l_wantedIn = value;
                    OnPropertyChanged("L_wantedIn");
                }
            }
        }

    }
}
