/*
 * Lets the cooling unit page switch between two article lists, one for wall and one for roof
 * mounting, and records the chosen list position in the shared session. Sort decides which list
 * l_Article returns and starts as Wall. Index is written to
 * SessionModel.Instance.CoolingDeviceModel when it changes and handlers are attached.
 */
using System.ComponentModel;
using System.Collections.Generic;
using AlvaLor.Logic.SessionModel;
using AlvaLor.PrilatixLogic;

namespace AlvaLor.ViewModel.Page4_1CoolingDevice
{
    class CoolingDeviceViewModel : INotifyPropertyChanged
    {
        public enum EnmSortCondition { Roof = 0, Wall };

        private List<ArticleModelPHP> _L_ArticleModelPHPWall;
        private List<ArticleModelPHP> _L_ArticleModelPHPRoof;
        private EnmSortCondition sort;
        private int index;


        public CoolingDeviceViewModel(List<ArticleModelPHP> L_ArticleModelPHPWall, List<ArticleModelPHP> L_ArticleModelPHPRoof)
        {
            _L_ArticleModelPHPWall = L_ArticleModelPHPWall;
            _L_ArticleModelPHPRoof = L_ArticleModelPHPRoof;
            this.Sort = EnmSortCondition.Wall;
        }


        /// <summary>
        /// Raises no change notification, so a binding to l_Article is not told to re-read when
        /// Sort changes.
        /// </summary>
        public EnmSortCondition Sort
        {
            get { return sort; }
            set { sort = value; }
        }

        public List<ArticleModelPHP> l_Article
        {
            get
            {
                switch (sort)
                {
                    case EnmSortCondition.Roof:
                        return _L_ArticleModelPHPRoof;
                    case EnmSortCondition.Wall:
                        return _L_ArticleModelPHPWall;
                    // Not reached for the two defined values; only an undefined integer cast to
                    // EnmSortCondition ends up here.
                    default:
                        return null;
                }
            }
        }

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

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("Index"))
                {
                    // Stores the raw position, not the article, so its meaning depends on which
                    // list Sort selected at the time.
                    SessionModel.Instance.CoolingDeviceModel.Index = index;
                }
            }

        }
        public event PropertyChangedEventHandler PropertyChanged;
    }

}
