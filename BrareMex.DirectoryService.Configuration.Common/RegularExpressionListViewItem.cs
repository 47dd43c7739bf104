/*
 * Holds regular-expression rules: a list-view row showing a rule's expression and replacement, the
 * rule itself with a copy helper and a reference converter, and a typed list of rules. The row
 * keeps no copy of the text, so setting Content rewrites both columns from the new rule.
 */
namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	public class RegularExpressionListViewItem:ListViewItem
	{
		private RegularExpressionItem  m_content;

		public RegularExpressionListViewItem(RegularExpressionItem Content)
		{
			m_content = Content;

			this.Text = m_content.Expression;
			// This becomes SubItems[1], since SubItems[0] is the item's own text; the Content
			// setter relies on it.
			this.SubItems.Add(m_content.Replacement);

			this.ImageIndex = 0;
		}

		public RegularExpressionItem Content
		{
			get
			{
				return m_content;
			}
			set
			{
				m_content = value;
				this.Text = m_content.Expression;
				this.SubItems[1].Text = m_content.Replacement;
			}
		}
	}

	public class RegularExpressionItem
	{
		public RegularExpressionType ExpressionType;
		public string                Expression;
		public string                Replacement;

		/// <summary>
		/// Rewrites \0 to \9 into the ${0} to ${9} form of .NET substitutions, so "\1-\2" becomes
		/// "${1}-${2}". Only single digits are handled: "\12" becomes "${1}2".
		/// </summary>
		public static string MakePriroza(string Replacement)
		{
			string tmp_string = Replacement;
			int	   counter    = 0;
			
			for(counter = 0;counter<10;counter++)
			{
				string matchstring   = string.Format(@"\{0}",counter);
				string replacestring = string.Format("${{{0}}}",counter);
				tmp_string = tmp_string.Replace(matchstring,replacestring);
			}

			return tmp_string;
		}

		/// <summary>
		/// string.Copy throws on null, so Expression and Replacement must both be set before
		/// cloning.
		/// </summary>
		public RegularExpressionItem Clone()
		{
			RegularExpressionItem item = new RegularExpressionItem();
			item.Expression     = string.Copy(this.Expression);
			item.Replacement    = string.Copy(this.Replacement);
			item.ExpressionType = this.ExpressionType;
			return item;
		}
	}

	public class RegularExpressionItems:CollectionBase
	{

		public RegularExpressionItem this[int index]
		{
			get
			{
				return (RegularExpressionItem)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(RegularExpressionItem item)
		{
			return(List.Add(item));
		}

		public int IndexOf(RegularExpressionItem item)
		{
			return(List.IndexOf(item));
		}

		public void Insert(int index, RegularExpressionItem item)
		{
			List.Insert(index,item);
		}

		public void Remove(RegularExpressionItem item)
		{
			List.Remove(item);
		}

		public bool Contains(RegularExpressionItem item)
		{
			return List.Contains(item);
		}
	}

}
