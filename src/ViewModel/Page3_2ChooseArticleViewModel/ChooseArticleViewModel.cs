/*
 * Lists the enclosures of one enclosure group and stores the chosen one in the shared session. The
 * constructor writes the group to SessionModel.Instance.ChooseArticleModel at once and starts
 * sorting by width. l_GroupedCases queries the database on every read using the current Sort. When
 * Index changes, OnPropertyChanged stores both the index and the enclosure at that position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using AlvaLor.Database.Models;
using AlvaLor.Database.ConnectionHandler;
using AlvaLor.Logic.SessionModel;

namespace AlvaLor.ViewModel.Page3_2ChooseArticleViewModel
{
    public class ChooseArticleViewModel : INotifyPropertyChanged
    {


        public ChooseArticleViewModel(gehaeuse_gr caseGroup)
        {
            _CaseGroup = caseGroup;
            SessionModel.Instance.ChooseArticleModel.CaseGroup = _CaseGroup;
            Sort = Requests_gehaeuse.EnmSort.Width;
        }

        private gehaeuse_gr _CaseGroup;
        #region Binding variables
        private Requests_gehaeuse.EnmSort sort;
        private int index = -1;

        /// <summary>
        /// Changing Sort raises no notification and does not update the stored Case; the next Index
        /// change re-queries in the new order.
        /// </summary>
        public Requests_gehaeuse.EnmSort Sort
        {
            get { return sort; }
            set { sort = value; }
        }

        #endregion
        #region Binding Lists
        public List<gehaeuse> l_GroupedCases
        {
            get
            {
                return Requests_gehaeuse.Instance.GetItemsByCaseGroup(_CaseGroup.Gruppe, sort);
            }
        }
        #endregion
        #region Binding Labels
        public string lbl_Text
        {

            get
            {
                // Picks the group description for the app language, and any other language code
                // falls back to the German text.
                switch (AppResources.LANG_ISO)
                {
                    case "de":
                        return _CaseGroup.Gruppe + " " + _CaseGroup.deutsch;
                    case "en":
                        return _CaseGroup.Gruppe + " " + _CaseGroup.english;
                    case "fr":
                        return _CaseGroup.Gruppe + " " + _CaseGroup.francais;
                    case "es":
                        return _CaseGroup.Gruppe + " " + _CaseGroup.espanol;
                    default:
                        return _CaseGroup.Gruppe + " " + _CaseGroup.deutsch;
                }
            }
        }
        #endregion
        #region Binded Variables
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
        /// Notifies Application of dynamic changes.
        /// </summary>
        /// <param name="propertyName">Name.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("Index"))
                {

                    SessionModel.Instance.ChooseArticleModel.Index = index;
                    // This is a fresh query, so the stored Case is the item at that position as
                    // the list is sorted now. Index must be within the list's count.
                    SessionModel.Instance.ChooseArticleModel.Case = l_GroupedCases[index];
                }
            }

        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
