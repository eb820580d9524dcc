/*
 * Holds the project title and a validity flag; Title is null and Valid false until set, and
 * nothing here ties one to the other.
 */
namespace AlvaLor.Logic.ProjectTitleModel
{
    public class TitleModel
    {
        private string _Title;
        private bool _Valid;



        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public bool Valid
        {
            get { return _Valid; }
            set { _Valid = value; }
        }






    }
}
