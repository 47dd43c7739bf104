/*
 * Two typed string lists over CollectionBase with the same members; ScheduleItem keeps its
 * hardware ids in HardwareItemGuids. Contains, IndexOf and Remove compare strings by value, so ids
 * must match exactly, case included.
 */
namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Collections;
	
	public class HardwareItemGuids:CollectionBase
	{

		public string this[int index]
		{
			get
			{
				return (string)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(string item)
		{
			return(List.Add(item));
		}

		public int IndexOf(string item)
		{
			return(List.IndexOf(item));
		}

		public void Insert(int index, string item)
		{
			List.Insert(index,item);
		}

		public void Remove(string item)
		{
			List.Remove(item);
		}

		public bool Contains(string item)
		{
			return List.Contains(item);
		}

	}

	public class ScheduleItemGuids:CollectionBase
	{

		public string this[int index]
		{
			get
			{
				return (string)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(string item)
		{
			return(List.Add(item));
		}

		public int IndexOf(string item)
		{
			return(List.IndexOf(item));
		}

		public void Insert(int index, string item)
		{
			List.Insert(index,item);
		}

		public void Remove(string item)
		{
			List.Remove(item);
		}

		public bool Contains(string item)
		{
			return List.Contains(item);
		}
	}
}
