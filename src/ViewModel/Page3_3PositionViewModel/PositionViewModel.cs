/*
 * Supplies the seven enclosure placement options and records the chosen one in the shared session.
 * l_Positions is built once with display names and images. When Index changes and handlers are
 * attached, OnPropertyChanged stores the index and the matching display name in
 * SessionModel.Instance.PositionModel. lbl_Text names the enclosure chosen earlier, read from the
 * session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AlvaLor.ListViewModels;
using AlvaLor.Logic.SessionModel;
using AlvaLor.Helper;

namespace AlvaLor.ViewModel.Page3_3PositionViewModel
{
    class PositionViewModel : INotifyPropertyChanged
    {
        #region Images of all positions
        private List<PositionListViewCellModel> l_positions;
        public List<PositionListViewCellModel> l_Positions
        {
            get
            {
                if (object.Equals(null, l_positions))
                {
                    // PositionId runs from 0 to 6 in list order, so an index into this list and
                    // that item's PositionId are the same number.
                    l_positions = new List<PositionListViewCellModel>()
                    { new PositionListViewCellModel(){ DisplayName = AppResources.POSITION_1, ImagePath = "img_position1.png", PositionId = 0 },
                        new PositionListViewCellModel(){ DisplayName = AppResources.POSITION_2,ImagePath = "img_position2.png", PositionId = 1 },
                        new PositionListViewCellModel(){ DisplayName = AppResources.POSITION_3,ImagePath = "img_position3.png", PositionId = 2 },
                        new PositionListViewCellModel(){ DisplayName = AppResources.POSITION_4,ImagePath = "img_position4.png", PositionId = 3 },
                        new PositionListViewCellModel(){ DisplayName = AppResources.POSITION_5,ImagePath = "img_position5.png", PositionId = 4 },
                        new PositionListViewCellModel(){ DisplayName = AppResources.POSITION_6,ImagePath = "img_position6.png", PositionId = 5 },
                        new PositionListViewCellModel(){ DisplayName = AppResources.POSITION_7,ImagePath = "img_position7.png", PositionId = 6 }
                };
                }
                return l_positions;
            }
        }
        #endregion
        public string lbl_Text
        {
            get
            {
                // Group "SO" shows the custom-size label. Otherwise the result is the group name,
                // a space and the case id with a dot after its fourth character; for example,
                // "12345678" becomes "1234.5678".
                if (SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe == "SO")
                {
                    return AppResources.CUSTOM_SIZED;
                }
                return
                    SessionModel.Instance.ChooseArticleModel.CaseGroup.Gruppe
                     + StringHelper.Instance.GetSpace() + SessionModel.Instance.ChooseArticleModel.Case._id.Insert(4, ".");
            }
        }
        #region Binded Variables
        private int index = -1;
        /// <summary>
        /// Index of position.
        /// </summary>
        /// <value>Index</value>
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
                    SessionModel.Instance.PositionModel.Index = index;
                    // Index must lie between 0 and 6. Reading through l_Positions builds the list
                    // if it has not been read yet.
                    SessionModel.Instance.PositionModel.PositionName = l_Positions[index].DisplayName;
                }
            }

        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
