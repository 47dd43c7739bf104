/*
 * Collects named pass or fail results and sums them up. IsSuccess is true when no entry failed,
 * and Failed is true when no entry succeeded.
 */
namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Collections;

	public class SearchCriteriaSuccessInformation
	{
		public string Name    = "";
		/// <summary>
		/// New entries count as passed until set otherwise.
		/// </summary>
		public bool   Success = true;
	}

	public class SearchCriteriaSuccessInformationList : CollectionBase
	{

		public SearchCriteriaSuccessInformation this[int index]
		{
			get
			{
				return (SearchCriteriaSuccessInformation)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(string Name, bool Success)
		{
			SearchCriteriaSuccessInformation i = new SearchCriteriaSuccessInformation();
			i.Name    = Name;
			i.Success = Success;

			return(List.Add(i));
		}

		public int Add(SearchCriteriaSuccessInformation item)
		{
			return(List.Add(item));
		}

		public int IndexOf(SearchCriteriaSuccessInformation item)
		{
			return(List.IndexOf(item));
		}

		public void Insert(int index, SearchCriteriaSuccessInformation item)
		{
			List.Insert(index,item);
		}

		public void Remove(SearchCriteriaSuccessInformation item)
		{
			List.Remove(item);
		}

		public bool Contains(SearchCriteriaSuccessInformation item)
		{
			return List.Contains(item);
		}

		/// <summary>
		/// An empty list counts as success here and as failure in Failed; with one passing and one
		/// failing entry, both methods return false.
		/// </summary>
		public bool IsSuccess()
		{
			foreach(SearchCriteriaSuccessInformation info in this)
			{
				if(info.Success != true)
				{
					return false;
				}
			}
			return true;
		}

		public bool Failed()
		{
			foreach(SearchCriteriaSuccessInformation info in this)
			{
				if(info.Success == true)
				{
					return false;
				}
			}
			return true;
		}

	}

}
