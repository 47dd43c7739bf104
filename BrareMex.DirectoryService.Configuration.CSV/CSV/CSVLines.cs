/*
 * Holds CSVLine rows in order as a typed list over CollectionBase. Each method forwards to the
 * inner list, and Add returns the new row's index.
 */
using System;
using System.Collections;

namespace BrareMex.DirectoryService.Configuration.CSV
{
	public class CSVLines : CollectionBase
	{
		public CSVLine this[int index]
		{
			get { return (CSVLine) List[index]; }
			set { List[index] = value; }
		}

		// Methods
		public int Add(CSVLine item)
		{
			return List.Add(item);
		} 

		public int IndexOf(CSVLine item)
		{
			return List.IndexOf(item);
		} 

		public void Insert(int index, CSVLine item)
		{
			List.Insert(index, item);
		} 

		public void Remove(CSVLine item)
		{
			List.Remove(item);
		} 

		public bool Contains(CSVLine item)
		{
			return List.Contains(item);
		} 
	}
}
