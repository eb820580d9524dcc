/*
 * Selects between the wall-mounted and roof-mounted article lists for a cooling device page and
 * tracks the chosen position. Sort picks which list l_Article returns. It starts as Wall, and
 * changing it raises no notification, so a bound view must re-read l_Article itself. Index changes
 * are announced and then stored in the session's CoolingDeviceModel.
 */
namespace AlvaLor.ViewModel.Page4_X_1
{
    using AlvaLor.Logic.SessionModel;
    using AlvaLor.PrilatixLogic;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Xamarin.Forms;

    class Page4_X_1ViewModel : INotifyPropertyChanged
    {
        private List<ArticleModelPHP> _L_ArticleModelPHPWall;
        private List<ArticleModelPHP> _L_ArticleModelPHPRoof;

        public enum EnmSortCondition
        {
            Roof,
            Wall,
        }

        private EnmSortCondition sort;
        private int index;

        public Page4_X_1ViewModel(List<ArticleModelPHP> L_ArticleModelPHPWall, List<ArticleModelPHP> L_ArticleModelPHPRoof)
        {
            this._L_ArticleModelPHPWall = L_ArticleModelPHPWall;
            this._L_ArticleModelPHPRoof = L_ArticleModelPHPRoof;
            this.Sort = EnmSortCondition.Wall;
        }

        public EnmSortCondition Sort
        {
            get
            {
                return this.sort;
            }
            set
            {
                this.sort = value;
            }
        }

        /// <summary>
        /// Switches on sort. The default branch returns null, and it is reached only for values
        /// outside the two enum members.
        /// </summary>
        public List<ArticleModelPHP> l_Article
        {
            get
            {
                switch (this.sort)
                {
                    case EnmSortCondition.Roof:
                        return this._L_ArticleModelPHPRoof;
                    case EnmSortCondition.Wall:
                        return this._L_ArticleModelPHPWall;
                    default:
                        return null;
                }
            }
        }

        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                // Equal values are ignored, so selecting the same entry again neither notifies nor
                // writes the session.
                if (this.index != value)
                {
                    this.index = value;
                    this.OnPropertyChanged("Index");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Index is stored as given, zero-based, and only when a handler is subscribed. The
                // session does not record which list the index refers to.
                if (propertyName == "Index")
                {
                    SessionModel.Instance.CoolingDeviceModel.Index = this.index;
                }
            }
        }
    }
}
