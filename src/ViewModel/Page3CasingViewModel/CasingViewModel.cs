/*
 * Lists all enclosure groups from the database, records the chosen position in the shared session
 * and, if a button was given, enables or disables it. When Index changes and handlers are
 * attached, the index goes to SessionModel.Instance.CasingModel. A given button is then disabled
 * for the group "SO" or no selection and enabled for any other group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using AlvaLor.Logic.SessionModel;
using AlvaLor.Database.ConnectionHandler;
using Xamarin.Forms;
using AlvaLor.Database.Models;

namespace AlvaLor.ViewModel.Page3CasingViewModel
{
    // ViewModel of Casingview or also called Page 3
    class CasingViewModel : INotifyPropertyChanged
    {


        public CasingViewModel(Button buttonNext = null)
        {
            _buttonNext = buttonNext;
        }



        #region Binding Lists
        private Button _buttonNext;
        private List<gehaeuse_gr> l_gehaeuse;
        public List<gehaeuse_gr> l_Gehaeuse
        {
            get
            {
                if (object.Equals(null, l_gehaeuse))
                {
                    l_gehaeuse = new List<gehaeuse_gr>();
                }
                // Every read re-queries the database and replaces the stored list.
                l_gehaeuse = Requests_gehaeuse_gr.Instance.GetAllItems();
                return l_gehaeuse;
            }
        }
        #endregion
        #region Binding Variables
        private int index;

        public int Index
        {
            get { return index; }
            set
            {
                if (index != value)
                {
                    index = value;
                    OnPropertyChanged("Index");
                }
            }
        }
        #endregion

        #region Property Changed
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("Index"))
                {
                    SessionModel.Instance.CasingModel.Index = index;
                    // Without a button, only the session index is updated.
                    if (!object.Equals(_buttonNext, null))
                    {
                        // Reads l_Gehaeuse afresh; no selection (-1) disables the button too.
                        if (index < 0 || l_Gehaeuse[index].Gruppe.Equals("SO"))
                        {
                            _buttonNext.Style = (Style)Xamarin.Forms.Application.Current.Resources["buttonDeactivatedStyle"];
                            _buttonNext.IsEnabled = false;
                        }
                        else
                        {
                            _buttonNext.Style = (Style)Xamarin.Forms.Application.Current.Resources["buttonSecondaryStyle"];
                            _buttonNext.IsEnabled = true;
                        }
                    }
                }


            }

        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

    }
}
