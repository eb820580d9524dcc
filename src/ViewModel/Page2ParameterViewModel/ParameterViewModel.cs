/*
 * Provides the picker lists for ambient temperatures, supply voltage and frequency, and copies
 * each selected index into SessionModel.Instance.ParameterModel as soon as it changes. The four
 * properties hold positions in these lists, not the values themselves, and the session receives
 * the same positions. Frequency only accepts a change while a higher voltage is selected; at 24 or
 * 48 V it only takes 0 Hz, the one frequency the page offers there. Session writes happen only
 * while at least one PropertyChanged handler is attached.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AlvaLor.Logic.SessionModel;
using AlvaLor.Database.ConnectionHandler;

namespace AlvaLor.ViewModel.Page2ParameterViewModel
{
    public class ParameterViewModel : INotifyPropertyChanged
    {


        #region Binding-Lists

        private List<int> l_maxTempOut;

        public List<int> l_MaxTempOut
        {
            get
            {
                if (object.Equals(null, l_maxTempOut))
                {
                    l_maxTempOut = new List<int>();
                    // Range(0, 70 + 1) yields 0 through 70, so index and temperature are equal;
                    // for example, index 35 is 35.
                    l_maxTempOut.AddRange(Enumerable.Range(0, 70 + 1).ToArray());
                }
                return l_maxTempOut;
            }
        }


        private List<int> l_minTempOut;

        public List<int> l_MinTempOut
        {
            get
            {
                if (object.Equals(null, l_minTempOut))
                {
                    l_minTempOut = new List<int>();
                    // Same 0 to 70 range as the maximum list, and nothing here checks that the
                    // minimum is below the maximum.
                    l_minTempOut.AddRange(Enumerable.Range(0, 70 + 1).ToArray());
                }
                return l_minTempOut;
            }
        }

        private List<int> l_voltage;

        public List<int> l_Voltage
        {
            get
            {
                if (object.Equals(null, l_voltage))
                {
                    l_voltage = new List<int>();
                    // Index 0 to 5 map to 24, 48, 115, 230, 400 and 460.
                    l_voltage.AddRange(new int[] { 24, 48, 115, 230, 400, 460 });
                }
                return l_voltage;
            }
        }

        private List<int> l_frequence;

        public List<int> l_Frequence
        {
            get
            {
                if (object.Equals(null, l_frequence))
                {
                    l_frequence = new List<int>();
                    // Index 0 holds 0, index 1 holds 50 and index 2 holds 60.
                    l_frequence.AddRange(new int[] { 0, 50, 60 });
                }
                return l_frequence;
            }
        }
        #endregion

        #region Binding-Properties
        private int frequence;

        /// <summary>
        /// Frequenz-index.
        /// </summary>
        /// <value>The frequence.</value>
        public int Frequence
        {
            get { return frequence; }
            set
            {
                // Three conditions apply: the index must differ, -1 (the picker's no-selection
                // index) is ignored, and the voltage index must be above 1, which means 115 or
                // higher in l_Voltage, unless the index is 0 (0 Hz). For example, with Voltage 3
                // (230), setting Frequence to 1 (50) is stored; with Voltage 1 (48), it is dropped
                // and no event is raised, while 0 (0 Hz) is stored.
                if (frequence != value && -1 != value && (voltage > 1 || value == 0))
                {
                    frequence = value;
                    OnPropertyChanged("Frequence");
                }
            }
        }

        private int voltage;

        /// <summary>
        /// Klemmenspannung-index.
        /// </summary>
        /// <value>The voltage.</value>
        public int Voltage
        {
            get { return voltage; }
            set
            {
                // Changing the voltage does not reset a frequency chosen earlier, even when the
                // new voltage index is 1 or less.
                if (voltage != value)
                {
                    voltage = value;
                    OnPropertyChanged("Voltage");
                }
            }
        }

        private int minTempOut;

        /// <summary>
        /// Mindest-Umgebungstemperatur-index.
        /// </summary>
        /// <value>The mindest umgebungstemperatur.</value>
        public int MinTempOut
        {
            get { return minTempOut; }
            set
            {
                if (minTempOut != value)
                {
                    minTempOut = value;
                    OnPropertyChanged("MinTempOut");
                }
            }
        }


        private int maxTempOut;

        /// <summary>
        /// Maximum-Umgebungstemperatur-index
        /// </summary>
        /// <value>The maximum umgebungstemperatur.</value>
        public int MaxTempOut
        {
            get { return maxTempOut; }
            set
            {
                if (maxTempOut != value)
                {
                    maxTempOut = value;
                    OnPropertyChanged("MaxTempOut");
                }
            }
        }
        #endregion

        #region Implementation of property changed
        /// <summary>
        /// Implementation of property changed.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("MaxTempOut"))
                {
                    SessionModel.Instance.ParameterModel.MaxTempOut = maxTempOut;
                }
                else if (propertyName.Equals("MinTempOut"))
                {
                    SessionModel.Instance.ParameterModel.MinTempOut = minTempOut;
                }
                else if (propertyName.Equals("Voltage"))
                {
                    // Stores the list index, so the session holds 3 for 230, not the voltage
                    // itself.
                    SessionModel.Instance.ParameterModel.Voltage = voltage;

                }
                else if (propertyName.Equals("Frequence"))
                {
                    SessionModel.Instance.ParameterModel.Frequence = frequence;
                }

            }

        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
