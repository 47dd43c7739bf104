namespace BrareMex.DirectoryService.Configuration.Common
{
	using System.Collections;

	/// <summary>
	/// One test value for the regular expression editor, shown with an optional name beside it.
	/// </summary>
	public class RegularExpressionEditorTestDataItem
	{
		public string OptionalDisplayname = "";
		public string Value = "";
	}

	/// <summary>
	/// The test values the regular expression editor steps through.
	/// </summary>
	public class RegularExpressionEditorTestData : CollectionBase
	{
		public RegularExpressionEditorTestDataItem this[int index]
		{
			get
			{
				return (RegularExpressionEditorTestDataItem)List[index];
			}
		}

		public int Add(RegularExpressionEditorTestDataItem item)
		{
			return List.Add(item);
		}
	}
}
