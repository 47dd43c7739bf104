/*
 * Typed list of MSADFilterCriterion built on CollectionBase, whose indexer casts from the untyped
 * inner list. IndexOf, Contains and Remove match by Equals, which MSADFilterCriterion does not
 * override, so they find only the same instance and never a Clone of it.
 */
using System;
using System.Collections;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public class MSADFilterCriteria : CollectionBase 
    {
        public MSADFilterCriterion this[int index]
        {
            get { return (MSADFilterCriterion)List[index]; }
            set { List[index] = value; }
        }

        public int Add(MSADFilterCriterion item)
        {
            return List.Add(item);
        }

        public int IndexOf(MSADFilterCriterion item)
        {
            return List.IndexOf(item);
        }
        
        public void Insert(int index, MSADFilterCriterion item)
        {
            List.Insert(index, item);
        }

        public void Remove(MSADFilterCriterion item)
        {
            List.Remove(item);
        }

        public Boolean Contains(MSADFilterCriterion item)
        {
            return List.Contains(item);
        }
    }
}
