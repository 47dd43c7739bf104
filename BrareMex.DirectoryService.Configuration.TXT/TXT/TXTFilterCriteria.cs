using System;
using System.Collections.Generic;
using System.Collections;

namespace BrareMex.DirectoryService.Configuration.TXT
{
	/// <summary>
	/// Container class for a collection of config criterion objects
	/// </summary>
	public class TXTFilterCriteria:CollectionBase
	{
		/// <summary>
		/// Read/Write indexed accesss to this collection
		/// </summary>
		public TXTFilterCriterion this[int index]
		{
			// The cast throws InvalidCastException if the list holds anything other than a
			// TXTFilterCriterion.
			get { return (TXTFilterCriterion) List[index]; }
			set { List[ index ] = value; }
		}

		/// <summary>
		/// Insert new item into collection. (Wrapper for IList.Add())
		/// </summary>
		/// <param name="item">Item to be inserted</param>
		/// <returns>Index position where the item has been inserted</returns>
		public int Add (TXTFilterCriterion item )
		{
			// Duplicates and null are accepted; the returned index is the position at the end of
			// the list.
			return List.Add (item);
		}

		/// <summary>
		/// Get the current item index number
		/// </summary>
		/// <param name="item">item to search</param>
		/// <returns>-1 if item is not in the list</returns>
		public int IndexOf( TXTFilterCriterion item )
		{
			// Uses reference equality, because TXTFilterCriterion does not override Equals.
			return List.IndexOf( item );
		}

		/// <summary>
		/// Insert an item at a specified position
		/// </summary>
		/// <param name="index">Position to insert the item</param>
		/// <param name="item">item to be inserted</param>
		public void Insert( int index , TXTFilterCriterion item )
		{
			List.Insert( index , item );
		}

		/// <summary>
		/// Remove given item from the list
		/// </summary>
		/// <param name="item">Item to be removed</param>
		public void Remove( TXTFilterCriterion item )
		{
			// Removes only the first occurrence, compared by reference.
			List.Remove( item );
		}
    
		/// <summary>
		/// Determine wether the item is in the list or not.
		/// </summary>
		/// <param name="item">Item to be searched</param>
		public bool Contains( TXTFilterCriterion item )
		{
			return List.Contains( item );
		}
	}
}
