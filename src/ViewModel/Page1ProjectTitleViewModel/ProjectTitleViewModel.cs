/*
 * Holds the project title entered on the first page and raises PropertyChanged when it changes;
 * unlike the later pages, it writes nothing to the shared session.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AlvaLor.ViewModel.Page1ProjectTitleViewModel
{
    public class ProjectTitleViewModel :INotifyPropertyChanged
    {

        #region Binding vars
        private string title;

        /// <summary>
        /// Titel des Projects
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return title; }
            set
            {
                // Setting the same title again raises no event, so bound views are only refreshed
                // on a real change.
                if (title != value)
                {
                    title = value;
                    OnPropertyChanged("Title");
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

            }

        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion


    }
}
