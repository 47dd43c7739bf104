/*
 * Pairs one CSV list configuration with the schedule ids found due in a run, and keeps those pairs
 * in a typed list that DLLInformation.Execute fills and then works through in list order.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using BrareMex.DirectoryService.Configuration.Common;
using BrareMex.DirectoryService.Configuration.CSV;

namespace BrareMex.DirectoryService.Configuration
{
    public class CSVExecutionJob
    {
        public CSVListItemConfig CSVConfiguration;
        /// <summary>
        /// Starts empty and receives only schedules found due for the current start time; a job
        /// whose set stays empty is never queued.
        /// </summary>
        public ScheduleItemGuids RelatedScheduleItems = new ScheduleItemGuids();
    }


    /// <summary>
    /// Each accessor casts through the untyped inner list, so the indexer throws
    /// InvalidCastException if an object of another type was stored there.
    /// </summary>
    public class CSVExecutionJobList : CollectionBase
    {
        // Indexer accepting an item
        public CSVExecutionJob this[int index]
        {
            get { return (CSVExecutionJob)this.List[index]; }
            set { this.List[index] = value; }
        }

        public int Add(CSVExecutionJob item)
        {
            return this.List.Add(item);
        }

        public int IndexOf(CSVExecutionJob item)
        {
            return List.IndexOf(item);
        }

        public void Insert(int index, CSVExecutionJob item)
        {
            List.Insert(index, item);
        }

        public void Remove(CSVExecutionJob item)
        {
            List.Remove(item);
        }

        public Boolean Contains(CSVExecutionJob item)
        {
            return List.Contains(item);
        }
    }

}
