/*
 * Turns the air/water heat exchanger page's two picker indices into concrete values and stores
 * them in the shared session. FlowTempIndex and VolumeIndex hold positions in L_flowTemp and
 * L_volume. When either changes, OnPropertyChanged raises the event, looks the value up in the
 * matching list and writes it to SessionModel.Instance.AirWaterRecuperatorModel. The session is
 * only updated while at least one handler is attached to PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AlvaLor.Logic.SessionModel;

namespace AlvaLor.ViewModel.Page4_2_AirWaterRecuperatorViewModel
{
    public class AirWaterRecuperatorViewModel : INotifyPropertyChanged
    {
        #region Binding-Properties
        private int flowTempIndex;

        /// <summary>
        /// Flow temperature index.
        /// </summary>
        /// <value>The flow temperature index.</value>
        public int FlowTempIndex
        {
            get { return flowTempIndex; }
            set
            {
                if (flowTempIndex != value)
                {
                    flowTempIndex = value;
                    // The event name is "FlowTemp", not the property name, and OnPropertyChanged
                    // matches on this exact string to update the session.
                    OnPropertyChanged("FlowTemp");
                }
            }
        }


        private int volumeIndex;

        public int VolumeIndex
        {
            get { return volumeIndex; }
            set
            {
                if (volumeIndex != value)
                {
                    volumeIndex = value;
                    OnPropertyChanged("Volume");
                }
            }
        }

        #endregion


        #region Listen

        private List<int> l_flowTemp;

        public List<int> L_flowTemp
        {
            get
            {
                if (object.Equals(null, l_flowTemp))
                {
                    l_flowTemp = new List<int>();
                    // Range(10, 36 - 9) is Range(10, 27), so the list holds 10 through 36 and
                    // index 0 is 10.
                    l_flowTemp.AddRange(Enumerable.Range(10, 36 - 9).ToArray());

                }
                return l_flowTemp;
            }
            set
            {
                if (l_flowTemp != value)
                {
                    l_flowTemp = value;
                    OnPropertyChanged("L_flowTemp");
                }
            }
        }

        private List<int> l_volume;

        public List<int> L_volume
        {
            get
            {
                if (object.Equals(null, l_volume))
                {
                    l_volume = new List<int>();
                    // Index 0, 1 and 2 map to 100, 200 and 400.
                    l_volume.AddRange(new int[] { 100, 200, 400 });
                }
                return l_volume;
            }
            set
            {
                if (l_volume != value)
                {
                    l_volume = value;
                    OnPropertyChanged("L_volume");
                }
            }
        }

        #endregion



        #region Implementation of property changed
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Reads the backing lists directly, so each index must lie within its list. For
                // example, VolumeIndex 2 stores 400 and FlowTempIndex 5 stores 15.
                if (propertyName.Equals("Volume"))
                {
                    SessionModel.Instance.AirWaterRecuperatorModel.Volume = l_volume[volumeIndex];
                }
                else if (propertyName.Equals("FlowTemp"))
                {
                    SessionModel.Instance.AirWaterRecuperatorModel.FlowTemp = l_flowTemp[flowTempIndex];
                }
            }

        }
        #endregion
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
