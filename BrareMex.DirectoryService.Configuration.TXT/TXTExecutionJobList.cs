/*
 * Stores the jobs that the plugin's Execute builds, each pairing one TXT list configuration with
 * its schedule item IDs due now, in the order list creation and transfer run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections;
using BrareMex.DirectoryService.Configuration.Common;
using BrareMex.DirectoryService.Configuration.TXT;

namespace BrareMex.DirectoryService.Configuration {
    /// <summary>
    /// Provides jobs to execute
    /// </summary>
    public class TXTExecutionJob {

        /// <summary>
        /// Passed unchanged to CreateAsciiNumberListFile and then to TransferLstToBoxes.
        /// </summary>
        public TXTListItemConfig TXTConfiguration;
        /// <summary>
        /// Starts empty so Execute can add due IDs directly; a job left empty is never queued, and
        /// transfer then uses only these IDs.
        /// </summary>
        public ScheduleItemGuids RelatedScheduleItems = new ScheduleItemGuids();
    }

    /// <summary>
    /// Provides a TXT Execution Job List
    /// </summary>
    public class TXTExecutionJobList : CollectionBase {

        public TXTExecutionJob this[int index] {
            get {
                return ((TXTExecutionJob)(List[index]));
            }
            set {
                List[index] = value;
            }
        }

        /// <summary>
        /// Returns the new item's index, the position List.Add placed it at.
        /// </summary>
        public int Add(TXTExecutionJob item) {
            return List.Add(item);
        }

        public int IndexOf(TXTExecutionJob item) {
            return List.IndexOf(item);
        }

        public void Insert(int index, TXTExecutionJob item) {
            List.Insert(index, item);
        }

        public void Remove(TXTExecutionJob item) {
            List.Remove(item);
        }

        public bool Contains(TXTExecutionJob item) {
            return List.Contains(item);
        }
    }
}
