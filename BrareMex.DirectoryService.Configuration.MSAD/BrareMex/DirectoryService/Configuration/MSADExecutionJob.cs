using System;
using System.Collections.Generic;

using BrareMex.DirectoryService.Configuration.Common;
using BrareMex.DirectoryService.Configuration.MSAD;

namespace BrareMex.DirectoryService.Configuration
{
    /// <summary>
    /// Defines the properties of a MS Active Directory Execution Job
    /// </summary>
    public class MSADExecutionJob
    {
        /// <summary>
        /// Pairs one AD list configuration with the schedule items it belongs to; starts null and
        /// must be set before the job is used.
        /// </summary>
        public MSADListItemConfig MSADConfiguration;
        /// <summary>
        /// Created empty so a job can be built and then filled without a null check on the schedule
        /// list.
        /// </summary>
        public ScheduleItemGuids RelatedScheduleItems = new ScheduleItemGuids();
    }

    /// <summary>
    /// Defines a strongly typed collection of MS Active Directory Execution Job
    /// </summary>
    public class MSADExecutionJobList : System.Collections.CollectionBase
    {

        public MSADExecutionJob this[int index]
        {
            get { return (MSADExecutionJob)this.List[index]; }
            set { List[index] = value; }
        }

        public int Add(MSADExecutionJob item) => List.Add(item);

        public int IndexOf(MSADExecutionJob item) => List.IndexOf(item);

        public void Insert(int index, MSADExecutionJob item) => List.Insert(index, item);

        public void Remove(MSADExecutionJob item) => List.Remove(item);

        public bool Contains(MSADExecutionJob item) => List.Contains(item);
    }

}
