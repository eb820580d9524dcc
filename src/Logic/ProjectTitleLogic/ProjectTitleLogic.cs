/*
 * Builds the title result by pairing the raw input with the validator's verdict; both objects are
 * single shared instances created on first access.
 */
using AlvaLor.Logic.Validations;
using AlvaLor.Logic.ProjectTitleModel;
namespace AlvaLor.Logic.ProjectTitleLogic
{
	public class ProjectTitleLogic
	{
		private static ProjectTitleLogic instance;

		private ProjectTitleLogic() { }

		public static ProjectTitleLogic Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ProjectTitleLogic();
				}
				return instance;
			}
		}
		/// <summary>
		/// Returns a TitleModel, confirming if a title is valid or not. The flag is in the parameter Valid
		/// </summary>
		/// <param name="Title">Title.</param>
		public TitleModel GetTitleModel(string Title)
		{
			// The title is stored unchanged even when it is invalid, so callers must check Valid
			// before using it.
			return new TitleModel
			{
				Title = Title,
				Valid = StringValidator.Instance.ValidateTitle(Title)
			};
		}
	}
}
