/*
 * Handles the custom-size enclosure page: three text entries for width, height and depth, a
 * k-factor picker, and a button that may only be used when all three sizes are whole numbers. Each
 * entry change is parsed. A valid value turns that entry black and is stored in
 * SessionModel.Instance.SpecialModel; an invalid one turns it red and disables the button. After
 * every size change, the button is enabled again once all three fields parse. The controls are
 * held through weak references, and if the button has been collected no event is raised and
 * nothing is stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using AlvaLor.Logic.SessionModel;
using AlvaLor.ViewModel.Page3_4PowerDissipationViewModel;

namespace AlvaLor.ViewModel.Page3_1_Special
{
	class SpecialViewModel : INotifyPropertyChanged
	{
        private WeakReference<Entry> _ref_WEntry;
        private WeakReference<Entry> _ref_DEntry;
        private WeakReference<Entry> _ref_HEntry;
        private WeakReference<Button> _ref_button;
        /// <summary>
        /// Parameters come in depth, height, width order, which differs from the field order, so
        /// callers must pass the entries in that order.
        /// </summary>
        public SpecialViewModel(Entry dEntry, Entry hEntry, Entry wEntry, Button button)
        {
            _ref_WEntry = new WeakReference<Entry>(wEntry);
            _ref_DEntry = new WeakReference<Entry>(dEntry);
            _ref_HEntry = new WeakReference<Entry>(hEntry);
            _ref_button = new WeakReference<Button>(button);
        }
        #region Binding-list
        private List<string> l_k_factor;

        /// <summary>
        /// L_conductivity  
        /// </summary>
        /// <value>List of conductivity</value>
        public List<string> l_K_factor
        {
            get
            {
                if (object.Equals(null, l_k_factor))
                {
                    // Display labels for the picker. They match l_K_factorValues position for
                    // position, so index 0 means 3.5 and index 1 means 5.5. The labels use a comma
                    // as decimal mark, while the values are doubles.
                    l_k_factor = new List<string>();
                    l_k_factor.AddRange(new string[]{
                                "3,5 "+AppResources.KFACTOR_35_TITLE,
                                "5,5 "+AppResources.KFACTOR_55_TITLE});
                }
                return l_k_factor;
            }
        }

        private List<double> l_k_factorValues;

        public List<double> l_K_factorValues
        {
            get
            {
                if (object.Equals(null, l_k_factorValues))
                {
                    l_k_factorValues = new List<double>();
                    l_k_factorValues.AddRange(new double[]{3.5,5.5});
                }
                return l_k_factorValues;
            }
        }
        #endregion
        #region Binding-Entry
        private string width;

        /// <summary>
        /// Breite
        /// </summary>
        /// <value>The width.</value>
        public string Width
        {
            get { return width; }
            set
            {
                if (width != value)
                {
                    width = value;
                    OnPropertyChanged("Width");
                }
            }
        }
        private string height;
        /// <summary>
        /// Höhe
        /// </summary>
        /// <value>The height.</value>
        public string Height
        {
            get { return height; }
            set
            {
                if (height != value)
                {
                    height = value;
                    OnPropertyChanged("Height");
                }
            }
        }
        private string deep;

        /// <summary>
        /// Tiefe
        /// </summary>
        /// <value>The deep.</value>
        public string Deep
        {
            get { return deep; }
            set
            {
                if (deep != value)
                {
                    deep = value;
                    OnPropertyChanged("Deep");
                }
            }
        }


        #endregion
        #region Binding Index
        private int index;
        /// <summary>
        /// Get Index
        /// </summary>
        /// <value>The index.</value>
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
        /// <summary>
        /// Überwacht dynamische Änderungen.
        /// </summary>
        /// <param name="propertyName">Name.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            Button button;
            // The whole handler, including raising PropertyChanged, depends on the button still
            // being alive. Once the button is collected, changes to any property are dropped
            // without notice.
            if (_ref_button.TryGetTarget(out button))
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    if (propertyName.Equals("Index"))
                    {
                        // Only the picker position is stored, not the number from
                        // l_K_factorValues.
                        SessionModel.Instance.SpecialModel.Index = index;
                    }
                    else if (propertyName.Equals("Width"))
                    {
                        Entry entry;
                        // If this entry has been collected, its value is neither coloured nor
                        // stored, but the all-three check below still runs.
                        if (_ref_WEntry.TryGetTarget(out entry))
                        {
                            int result;
                            // A failed parse keeps the last valid width in the session; only the
                            // entry colour and the button change.
                            if (Int32.TryParse(width, out result))
                            {
                                entry.TextColor = Color.Black;
                                SessionModel.Instance.SpecialModel.Width = result;
                            }
                            else
                            {
                                button.Style = (Style)Xamarin.Forms.Application.Current.Resources["buttonDeactivatedStyle"];
                                button.IsEnabled = false;
                                entry.TextColor = Color.Red;

                            }
                        }
                        int w;
                        int h;
                        int d;
                        // Re-checks all three fields, so the button is enabled only when every
                        // size parses. For example, width "600", height "800" and depth still null
                        // fails on depth, and the button keeps its previous state; typing depth
                        // "400" then enables it.
                        if (Int32.TryParse(width, out w) && Int32.TryParse(height, out h) && Int32.TryParse(deep, out d))
                        {
                            button.IsEnabled = true;
                            button.Style = (Style)Xamarin.Forms.Application.Current.Resources["buttonSecondaryStyle"];
                        }
                    }
                    else if (propertyName.Equals("Height"))
                    {
                        Entry entry;
                        if (_ref_HEntry.TryGetTarget(out entry))
                        {

                            int result;
                            // Same pattern as width: a valid height is stored, while an invalid
                            // one leaves the stored height unchanged and disables the button.
                            if (Int32.TryParse(height, out result))
                            {
                                entry.TextColor = Color.Black;
                                SessionModel.Instance.SpecialModel.Height = result;
                            }
                            else
                            {
                                button.Style = (Style)Xamarin.Forms.Application.Current.Resources["buttonDeactivatedStyle"];
                                button.IsEnabled = false;
                                entry.TextColor = Color.Red;

                            }
                        }
                        int w;
                        int h;
                        int d;
                        // Same all-three check as for width, so a height edit can re-enable the
                        // button once width and depth are already valid.
                        if (Int32.TryParse(width, out w) && Int32.TryParse(height, out h) && Int32.TryParse(deep, out d))
                        {
                            button.IsEnabled = true;
                            button.Style = (Style)Xamarin.Forms.Application.Current.Resources["buttonSecondaryStyle"];
                        }
                    }
                    else if (propertyName.Equals("Deep"))
                    {
                        Entry entry;
                        if (_ref_DEntry.TryGetTarget(out entry))
                        {

                            int result;
                            // Same as for width and height: the stored depth is the last value
                            // that parsed.
                            if (Int32.TryParse(deep, out result))
                            {
                                entry.TextColor = Color.Black;
                                SessionModel.Instance.SpecialModel.Deep = result;
                            }
                            else
                            {
                                button.Style = (Style)Xamarin.Forms.Application.Current.Resources["buttonDeactivatedStyle"];
                                button.IsEnabled = false;
                                entry.TextColor = Color.Red;

                            }
                        }
                        int w;
                        int h;
                        int d;
                        // Enables the button only when all three sizes parse, whichever entry
                        // changed.
                        if (Int32.TryParse(width, out w) && Int32.TryParse(height, out h) && Int32.TryParse(deep, out d))
                        {
                            button.IsEnabled = true;
                            button.Style = (Style)Xamarin.Forms.Application.Current.Resources["buttonSecondaryStyle"];
                        }
                    }
                }
            }

        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
	}
}
