/*
 * Keeps the wall and roof heat-exchanger article lists handed in by the page and exposes one of
 * them through l_Article according to Sort, which defaults to Wall. Sort changes are silent, so
 * whatever reads l_Article must refresh after switching. A changed Index is announced and copied
 * into the session's CoolingDeviceModel, the same session slot the cooling device page writes.
 */
namespace AlvaLor.ViewModel.Page4_5_AirAirRecuperator
{
    using AlvaLor.Logic.SessionModel;
    using AlvaLor.PrilatixLogic;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Xamarin.Forms;

    public class AirAirRecuperatorViewModel : INotifyPropertyChanged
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

        public AirAirRecuperatorViewModel(List<ArticleModelPHP> L_ArticleModelPHPWall, List<ArticleModelPHP> L_ArticleModelPHPRoof)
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
        /// Returns the stored list reference itself, so an empty or null list passed to the
        /// constructor comes back unchanged.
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
                // Setting the current value again is a no-op, with no event and no session write.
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

                // The session copy runs only after listeners are notified and only if at least one
                // is subscribed. With no binding, the session keeps its previous index.
                if (propertyName == "Index")
                {
                    SessionModel.Instance.CoolingDeviceModel.Index = this.index;
                }
            }
        }
    }
}
