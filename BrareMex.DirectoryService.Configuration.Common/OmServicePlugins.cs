/*
 * A typed list of loaded plugins built on CollectionBase: each member forwards to the inner list,
 * and the indexer casts back. CollectionBase rejects null on Add and throws ArgumentException when
 * Remove is given an item that is not in the list.
 */
namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	public class OmServicePlugins:CollectionBase
	{

		public OmServicePlugin this[int index]
		{
			get
			{
				return (OmServicePlugin)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(OmServicePlugin item)
		{
			return(List.Add(item));
		}

		public int IndexOf(OmServicePlugin item)
		{
			return(List.IndexOf(item));
		}

		public void Insert(int index, OmServicePlugin item)
		{
			List.Insert(index,item);
		}

		public void Remove(OmServicePlugin item)
		{
			List.Remove(item);
		}

		public bool Contains(OmServicePlugin item)
		{
			return List.Contains(item);
		}
	}

}
