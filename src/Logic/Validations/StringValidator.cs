/*
 * Decides whether a title is valid, through one shared instance created on first access; a title
 * passes unless it is null or empty.
 */
using System;

namespace AlvaLor.Logic.Validations
{
	public class StringValidator
	{
		private static StringValidator instance;

		private StringValidator() { }
		public static StringValidator Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new StringValidator();
				}
				return instance;
			}
		}
		public bool ValidateTitle(string Title)
		{
			// Whitespace-only input such as " " still counts as valid.
			if (String.IsNullOrEmpty(Title))
			{
				return false;
			}
			return true;
		}
	}
}
