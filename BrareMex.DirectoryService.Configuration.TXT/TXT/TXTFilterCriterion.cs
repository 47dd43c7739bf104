/*
 * Holds one filter rule: a flag for regular-expression mode, a plain match text and a list of
 * expression items; Clone builds a separate instance that has its own item list.
 */
using System;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.TXT
{
	public class TXTFilterCriterion
	{
		public bool Selection_RegularExpressionEnabled = false;

		public string Selection_SimpleTextMatch = "";

		public RegularExpressionItems Selection_ExpressionItems = new RegularExpressionItems();


		public TXTFilterCriterion Clone()
		{
			TXTFilterCriterion NewObj = new TXTFilterCriterion();

			// property
			NewObj.Selection_RegularExpressionEnabled = Selection_RegularExpressionEnabled;
			// String.Copy makes a new string instance holding the same text.
			NewObj.Selection_SimpleTextMatch = String.Copy( Selection_SimpleTextMatch );

			// clone regexp items
			foreach (RegularExpressionItem item in Selection_ExpressionItems)
			{
				NewObj.Selection_ExpressionItems.Add( item.Clone() );
			}

			return NewObj;
		}
	}
}
