namespace BrareMex.DirectoryService.Configuration.Common
{
	/// <summary>
	/// A regular expression either selects (matching) or rewrites what it matches (substitute).
	/// </summary>
	public enum RegularExpressionType
	{
		RegularExpressionTypeItemMatching = 0,
		RegularExpressionTypeItemSubstitute = 1
	}
}
