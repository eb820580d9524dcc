/*
 * Carries an entered title together with the flag saying whether validation accepted it.
 */
namespace AlvaLor.Logic.ProjectTitleModel
{
	public class TitleModel
	{
		public bool Valid { get; set; }

		public string Title { get; set; }
	}
}
