using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using BrareMex.DirectoryService.Configuration.TXT;
using BrareMex.DirectoryService.Configuration.TXT.Properties;
using System.IO;

namespace BrareMex.DirectoryService.Configuration { 

    /// <summary>
    /// Handles informational tasks for the plugin.
    /// </summary>
    public class DLLInformation {

        public const string BOX_USERNAME = "root";
        public const string BOX_DATA_DIR = "/data";

        /// <summary>
        /// Returns the full type name of the plugin dialog.
        /// </summary>
        /// <returns></returns>
        public static string GetNamespace() {
            return typeof(Configuration.TXT.SourceTXT).FullName;
        }

        /// <summary>
        /// Returns true if this plugin is a source plugin.
        /// Source plugins create a new binary list file. 
        /// Therefore source plugins must be configured.
        /// </summary>
        /// <returns></returns>
        public static bool IsSourcePlugin() {
            return true;
        }

        /// <summary>
        /// Returns the node image.
        /// </summary>
        /// <returns></returns>
        public static Image GetNodeImage() {
            return TXT.Properties.Resources.txt;
        }

        /// <summary>
        /// Returns the node type.
        /// </summary>
        /// <returns></returns>
        public static CfgNodeType GetNodeType() {
            return CfgNodeType.CfgNodeTypeSourceTXT;
        }

        /// <summary>
        /// Returns the localized displayname.
        /// </summary>
        /// <returns></returns>
        public static string GetLocalizedDisplayname() {
            string resname = "ids_displayname";

            // Read resource name from the string table
            Configuration.TXT.AssemblyInfo info = new TXT.AssemblyInfo();
            return info.GetResourceString(resname);
        }

        /// <summary>
        /// Builds the configuration dialog.
        /// </summary>
        /// <returns></returns>
        public static object BuildPluginDialog() {
            return new BrareMex.DirectoryService.Configuration.TXT.SourceTXT();
        }

        /// <summary>
        /// Inits the treeview list.
        /// </summary>
        /// <param name="PluginDialog"></param>
        /// <param name="tree_view"></param>
        /// <param name="parent_node"></param>
        public static void InitList(object PluginDialog, TreeView tree_view, TreeNode parent_node) {

            // The direct cast throws for an object of another type. A null dialog passes the cast
            // and is skipped by the check.
            Configuration.TXT.SourceTXT PluginDial = (Configuration.TXT.SourceTXT)PluginDialog;
            if (PluginDial != null) {
                PluginDial.InitList(tree_view, parent_node);
            }

        }

        /// <summary>
        /// Updates the treeview list for this plugin.
        /// </summary>
        /// <param name="PluginDialog"></param>
        /// <param name="parent_node"></param>
        public static void UpdateList(object PluginDialog, TreeNode parent_node) {

            // Same cast rule as in InitList. The parent node must be a CfgTreeNode or the cast
            // throws.
            Configuration.TXT.SourceTXT PluginDial = (Configuration.TXT.SourceTXT)PluginDialog;
            if (PluginDial != null) {
                PluginDial.UpdateList((CfgTreeNode)parent_node);
            }
        }

        /// <summary>
        /// Reload plugin if user refreshes with F5.
        /// </summary>
        /// <param name="PluginDialog"></param>
        public static void Reload(object PluginDialog) {
            Configuration.TXT.SourceTXT PluginDial = (Configuration.TXT.SourceTXT)PluginDialog;
            if (PluginDial != null) {
                PluginDial.ReloadList();
            }

        }

        /// <summary>
        /// Creates a numberlist that is output as Ascii file.
        /// </summary>
        /// <param name="configuration"></param>
        public static bool CreateAsciiNumberListFile(TXTListItemConfig configuration) {
            CsLog log = null;
            if (configuration.EnableLog) {
                log = new CsLog(configuration.LogfilePath);
            } else {
                log = new CsLog("");
            }

            log.LogFormat("");
            log.LogFormat("");
            log.LogFormat("Create Number List File from TXT Source");
            log.LogFormat("---------------------------------------");

            StreamWriter sw = null;
            // The draft and old names append to the full destination name, so
            // "C:\lists\numbers.txt" gives "C:\lists\numbers.txt.draft" and
            // "C:\lists\numbers.txt.old" in the same folder.
            string filename = configuration.DestinationPath + ".draft";
            string OldFileName = configuration.DestinationPath + ".old";

            log.LogFormat("Working file '{0}' will be created.", filename);

            // A draft left over from an earlier failed run is removed first, because File.Copy
            // below throws if the target already exists.
            if (File.Exists(filename)) {
                log.LogFormat("Working file '{0}' still exists and will be deleted.", filename);
                try {
                    File.Delete(filename);
                } catch (Exception e) {
                    log.LogFormat("Error: Cannot delete '{0}'", filename);
                    log.LogFormat("Error: {0}", e.Message);
                    return false;
                }
            }

            // In append mode the current destination is copied into the draft, so the new lines
            // are added after the old content instead of replacing it.
            if (File.Exists(configuration.DestinationPath) && configuration.AddItemToExistingDestination) {
                log.LogFormat("Destination file '{0}' still exists.", configuration.DestinationPath);
                try {
                    // copy old file to ...draft file
                    File.Copy(configuration.DestinationPath, filename); // copy to filename will be created
                } catch (Exception e) {
                    log.LogFormat("Error: Cannot copy existing destination to '{0}'", filename);
                    log.LogFormat("Error: {0}", e.Message);
                    return false;
                }
            }


            try {
                // The append flag matches the copy above. When it is false, any copy is not made
                // and the draft starts empty. Characters outside ASCII are written as '?'.
                sw = new StreamWriter(filename, configuration.AddItemToExistingDestination, Encoding.ASCII);
            } catch (Exception e) {
                log.LogFormat("Error: Cannot create or open file '{0}'", configuration.DestinationPath);
                log.LogFormat("Error: {0}", e.Message);
                return false;
            }

            // Read source
            TXTParser src = new TXTParser(configuration.SourcePath);
            // The writer is closed before returning so the draft is not left locked. The draft
            // file stays on disk and is removed by the check above on the next run.
            if (src.LastErrorCode != 0) {
                log.LogFormat("Error: Cannot compute source file '{0}'", configuration.SourcePath);
                log.LogFormat("Error: {0}", src.LastErrorText);
                sw.Close();
                return false;
            }

            // Process operations
            foreach (TXTFilterCriterion cr in configuration.SearchCriteria) {

                // Section: Regular expressions
                if (cr.Selection_RegularExpressionEnabled) {

                    // Each source line is tested against every expression of the criterion. One
                    // line can therefore be written several times, once per matching expression.
                    foreach (TXTLine line in src.Content) {

                        // check if all expressions are valid (syntactically correct)
                        foreach (RegularExpressionItem expression in cr.Selection_ExpressionItems) {
                            try {
                                // Matching an empty string forces the pattern to be parsed. An
                                // invalid pattern throws here, and only that expression is skipped
                                // for this line.
                                System.Text.RegularExpressions.Regex.Match("", expression.Expression);
                            } catch (Exception e) {
                                log.LogFormat("Error: The search expression '{0}' is invalid.", expression.Expression);
                                log.LogFormat("Error: {0}", e.Message);
                                // no exit operation - isolated errors are ignored.
                                continue;
                            }

                            // create regex and try transformation expression
                            string content = line.Content;
                            System.Text.RegularExpressions.Regex RegExp;
                            RegExp = new System.Text.RegularExpressions.Regex(expression.Expression, System.Text.RegularExpressions.RegexOptions.Compiled);
                            System.Text.RegularExpressions.Match m = RegExp.Match(content);
                            if (m.Success) {
                                // With an empty replacement a matching line is only logged and
                                // nothing is written for it.
                                if (expression.Replacement != "") {
                                    // Result expands substitutions such as $1 against the first
                                    // match in the line only.
                                    string modified = m.Result(RegularExpressionItem.MakePriroza(expression.Replacement));
                                    log.LogFormat("Regex Replacement '{0}' ==> Writing '{1}'", content, modified);
                                    sw.WriteLine(modified);
                                } else {
                                    log.LogFormat("Error: The number expression pattern '{0}' is valid but the replacement pattern is empty.", expression.Expression);
                                }
                            }

                        }

                    } // end foreach

                    // end of regular expression handling
                    continue;
                }


                // Section: Simple submatch
                foreach (TXTLine line in src.Content) {

                    string content = line.Content;
                    // Contains is an ordinal, case-sensitive test. The whole line is written
                    // unchanged when it holds the search text, and an empty search text matches
                    // every line.
                    if (content.Contains(cr.Selection_SimpleTextMatch)) {
                        string modified = line.Content;
                        log.LogFormat("Matched '{0}' ==> Writing '{1}'", content, modified);
                        sw.WriteLine(modified);
                    }
                } // end foreach


            } // end foreach
            
            // Finish, flush everything
            sw.Flush();
            // The writer must be closed before the draft is moved, or the move fails on the locked
            // file.
            sw.Close();
            log.LogFormat("Draftfile created.");

            // now create the destination file
            if (File.Exists(configuration.DestinationPath)) {
                // File.Move throws if the target exists, so the current destination is moved aside
                // first. It is kept as .old until the draft is in place.
                log.LogFormat("Rename '{0}' to {1}.", configuration.DestinationPath, OldFileName);
                try {
                    File.Move(configuration.DestinationPath, OldFileName);
                } catch (Exception e) {
                    log.LogFormat("Error: Cannot rename existing destination to '{0}'", configuration.DestinationPath);
                    log.LogFormat("Error: {0}", e.Message);
                    return false;
                }
            }

            if (File.Exists(filename)) {
                log.LogFormat("Rename '{0}' to {1}.", filename, configuration.DestinationPath);
                try {
                    File.Move(filename, configuration.DestinationPath);
                } catch (Exception e) {
                    log.LogFormat("Error: Cannot rename draftfile to '{0}'", configuration.DestinationPath);
                    log.LogFormat("Error: {0}", e.Message);
                    return false;
                }
            } else {
                log.LogFormat("Error: There is no draftfile '{0}'", filename);
                return false;
            }

            // Removing the .old copy is only a warning, since the new destination is already
            // complete.
            if (File.Exists(OldFileName)) {
                try {
                    File.Delete(OldFileName);
                } catch (Exception e) {
                    log.LogFormat("Warning: Cannot delete '{0}'", OldFileName);
                    log.LogFormat("Warning: {0}", e.Message);
                }
            }

            // Create LST file
            FileInfo fi = new FileInfo(configuration.DestinationPath);
            string fn = "";
            Blacklist bl = new Blacklist();

            try {
                // The binary file takes the destination name with its extension replaced, e.g.
                // "C:\lists\numbers.txt" gives "C:\lists\numbers.lst". A name without extension
                // just gets ".lst" appended. TransferLstToBoxes builds the same path and must stay
                // in step with this formula.
                fn = fi.Directory.FullName + "\\" + fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length) + ".lst";
            } catch (Exception e) {
                log.LogFormat("Error: The binary destination path cannot be computed.");
                log.LogFormat("Error: {0}", e.Message);
                return false;
            }

            // Remove old LST file
            FileInfo existlst = new FileInfo(fn);
            // Any earlier binary file is removed so CreateLST starts from a missing file.
            if (existlst.Exists) {
                try
                {
                    File.Delete(fn);
                }
                catch (Exception e)
                {
                    log.LogFormat("Error: The binary destination '{0}' cannot be removed.", fn);
                    log.LogFormat("Error: {0}", e.Message);
                    return false;
                }
            }

            // The binary list is built from the finished text destination, not from the draft.
            if (bl.CreateLST(configuration.DestinationPath, fn)) {
                log.LogFormat("The binary destination '{0}'was successfully created.", fn);
            } else {
                log.LogFormat("Error: The binary destination '{0}' cannot be computed.", configuration.LST_DestinationPath);
                return false;
            }

            // If enabled ==> backup LST file ...
            if (configuration.BackupLST) { 

                // If the lst fils exists, it must be deleted if it differs
                try {

                    FileInfo plstfile = new FileInfo(configuration.LST_DestinationPath);
                    if (plstfile.Exists) {
                        try {
                            
                            //  have the settings changed?
                            if (configuration.LST_DestinationPath != fn) {
                                File.Delete(configuration.LST_DestinationPath);
                            } else {
                                log.LogFormat("Warning: The temporary destination and the backup destination are identical. ({0})", configuration.LST_DestinationPath);
                                log.LogFormat("Warning: Please specify another backup destination path for the binary list file.");
                            }
                            
                        } catch (Exception e) {
                            log.LogFormat("Error: The binary backup destination '{0}' cannot be removed.", configuration.LST_DestinationPath);
                            log.LogFormat("Error: {0}", e.Message);
                            return false;
                        }
                    }


                    
                } catch { 
                }


                try {
                    // File.Copy does not overwrite, which is why an existing backup is deleted
                    // above. Identical paths are skipped, so no copy onto itself is attempted.
                    if (configuration.LST_DestinationPath != fn) {
                        File.Copy(fn, configuration.LST_DestinationPath);
                    }
                } catch (Exception e) {
                    log.LogFormat("Error: The binary destination '{0}' cannot be backuped to '{1}'.", fn, configuration.LST_DestinationPath);
                    log.LogFormat("Error: {0}", e.Message);
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// Transfers the binary LST list to all BrareMexs described in the main configuration.
        /// </summary>
        /// <returns></returns>
        public static bool TransferLstToAllBoxes(TXTListItemConfig configuration, bool SkipDeletion) {
            // A null list makes TransferLstToBoxes use every schedule item of the configuration.
            return TransferLstToBoxes(configuration, null, SkipDeletion);
        }

        /// <summary>
        /// Transfers the binary LST list to all BrareMexs described by the schedule items.
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="RelatedScheduleItems"></param>
        /// <param name="SkipDeletion"></param>
        /// <returns></returns>
        public static bool TransferLstToBoxes(TXTListItemConfig configuration, ScheduleItemGuids RelatedScheduleItems, bool SkipDeletion) {


            CsLog log = null;
            if (configuration.EnableLog) {
                log = new CsLog(configuration.LogfilePath);
            } else {
                log = new CsLog("");
            }


            bool IsSuccessful = true;

            log.LogFormat("");
            log.LogFormat("");
            log.LogFormat("Transfer Binary List Files to BrareMex Gateways");
            log.LogFormat("---------------------------------------------------");
            if (SkipDeletion) {
                log.LogFormat("The deletion parameters will be skipped.");
                log.LogFormat("Files may be overridden, but no file will be removed after transfer.");
            }

            // must upload a existing LST File
            string fn;
            FileInfo fi = new FileInfo(configuration.DestinationPath);
            try {
                // Same name rule as in CreateAsciiNumberListFile: the destination name with the
                // extension replaced by ".lst".
                fn = fi.Directory.FullName + "\\" + fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length) + ".lst";
            } catch (Exception e) {
                log.LogFormat("Error: The binary destination path cannot be computed.");
                log.LogFormat("Error: {0}", e.Message);
                return false;
            }

            // Does the LST exist in the first place?
            FileInfo existlst = new FileInfo(fn);
            bool IsTransported = false;
            // Nothing is uploaded unless the binary file was built beforehand.
            if (!existlst.Exists) {
                log.LogFormat("Error: The binary destination '{0}' doesn't exist.", fn);
                return false;
            }

            // get related items - or use all, if null
            ScheduleItemGuids items;
            if (RelatedScheduleItems != null) {
                items = RelatedScheduleItems;
            } else {
                items = configuration.ScheduleItems;
            }

            foreach (string ID in items) {

                // The main configuration is reloaded for each schedule ID.
                MainConfigurationData M = new MainConfigurationData();
                M.Load();
                ConfigScheduleItem csi = M.GetConfigScheduleItem(ID);

                // Is schedule item existing and enabled
                if (csi != null) {
                    // A nonzero Enable value means enabled. Unknown or disabled schedule items are
                    // skipped without a log entry.
                    if (csi.Enable != 0) {
                        

                        // Walk through all hardware items
                        log.LogFormat("Using schedule: '{0}'", csi.DisplayName);
                        foreach (string Hid in csi.HardwareLinks) {
                            ConfigHardwareItem chi = M.GetHardwareItem(Hid);

                            // transfer file via SFTP to all the related boxes
                                if (chi != null) {
                                log.LogFormat("Using hardware: '{0}'", chi.DisplayName);

                                // The flag is set before the upload, so a box counts as found even
                                // if its transfer fails.
                                IsTransported = true;

                                SFTP f = new SFTP();
                                // A failed upload only clears the result flag. The loop goes on
                                // with the remaining boxes and schedule items.
                                if (!f.AtomicTransferCopy(fn, DLLInformation.BOX_DATA_DIR, chi.Address, DLLInformation.BOX_USERNAME, chi.Password)) {
                                    log.LogFormat("Error: The binary destination '{0}' could not be transferred.", fn);
                                    log.LogFormat("Error: {0}", f.ErrorText);
                                    IsSuccessful = false;

                                    // but we will continue for the next box
                                } else {
                                    log.LogFormat("The binary destination '{0}' was successfully transferred.", fn);
                                }
                            }

                        }
                    }
                }

            }

            // show warning if nothing has happend, do not delete dest file
            if (!IsTransported) {
                log.LogFormat("There was no hardware found to transfer to.");
            } else {
                // With SkipDeletion set, or after a failed transfer, the deletion settings are
                // ignored and both files remain.
                if (!SkipDeletion && IsSuccessful) {
                    // Delete destination path after transfer (if configured)
                    if (configuration.DeleteDestinationAfterTransfer) {
                        try {
                            File.Delete(configuration.DestinationPath);
                        } catch (Exception e) {
                            log.LogFormat("Error: The destination '{0}' cannot be deleted as configured.", configuration.DestinationPath);
                            log.LogFormat("Error: {0}", e.Message);
                            IsSuccessful = false;
                        }
                    }


                    // Delete LST file after transfer (if configured)
                    if (configuration.DeleteLSTAfterTransfer) {
                        try {
                            // Deleting the binary file means the next transfer fails until
                            // CreateAsciiNumberListFile runs again.
                            File.Delete(fn);
                        } catch (Exception e) {
                            log.LogFormat("Error: The binary destination '{0}' cannot be deleted as configured.", fn);
                            log.LogFormat("Error: {0}", e.Message);
                            IsSuccessful = false;
                        }
                    }
                }
            }

            return IsSuccessful;
        }

        /// <summary>
        /// Loads the predecessor items.
        /// </summary>
        /// <param name="ScheduleId"></param>
        public static void LoadPredecessorItems(string ScheduleId) {

        }

        #region interface for SmartCore

        /// <summary>
        /// Executes this plugin.
        /// </summary>
        /// <param name="StartReference">Provides the actual time</param>
        /// <param name="LogEngine">Provides the format LogEngine used to check the schedules.</param>
        /// <returns></returns>
        /// <remarks>
        /// The execution module must handle conflicts due multiple execution caused by improper configuration. 
        /// For example folders, must exclude files, because they are handled by Folders, not by TXT.
        /// </remarks>
        public static JobExecutionInfo Execute(DateTime StartReference, CsLog LogEngine) {
            // The main configuration is loaded once here and used to decide which schedule items
            // are due.
            MainConfigurationData mcfg = new MainConfigurationData();
            mcfg.Load();

            // local list of executed jobs
            JobExecutionInfo overallResults = new JobExecutionInfo();

            // Load the configuration
            ConfigPluginItem PlginCfg = mcfg.GetPluginItem(Configuration.TXT.SourceTXT.PLUGIN_NAME_TXT);
            // Without a plugin entry nothing runs, and the error code and text are returned at
            // once.
            if (PlginCfg == null) {
                overallResults.ErrorCode = JobExecutionInfo.E_FAIL;
                overallResults.ErrorTextFormat("There is no configuration for plugin type {0} available.", Configuration.TXT.SourceTXT.PLUGIN_NAME_TXT);
                return overallResults;
            }

            // Load the plugin data
            TXTListItemConfigCollection tlicc = new TXTListItemConfigCollection(PlginCfg.XmlData);

            // Execute the List-Jobs with the related Schedule GUIDs
            TXTExecutionJobList Jobs = new TXTExecutionJobList();

            // Select configurations ...
            foreach (TXTListItemConfig tlic in tlicc) {

                TXTExecutionJob Job = new TXTExecutionJob();
                Job.TXTConfiguration = tlic;

                // support different modes
                foreach (string SIG in tlic.ScheduleItems) {
                    // Only schedule items due at StartReference are collected, so a configuration
                    // linked to several schedules runs only for those that are due.
                    if (mcfg.MustExecuteScheduleItem(SIG, StartReference, LogEngine)) {
                        // these are the related ScheduleItems
                        Job.RelatedScheduleItems.Add(SIG);
                    }
                } // end foreach

                // Accept this job if at least one ID is found
                if (Job.RelatedScheduleItems.Count > 0) {
                    Jobs.Add(Job);
                }

            } // end foreach
            

            // process found jobs
            foreach (TXTExecutionJob tJob in Jobs) {

                // use own log or central log ???
                CsLog log = null;
                if (tJob.TXTConfiguration.EnableLog) {
                    log = new CsLog(tJob.TXTConfiguration.LogfilePath);
                } else {
                    log = new CsLog("");
                }

                // FIRST: Create the numberlist
                log.LogFormat("");
                log.LogFormat("");
                log.LogFormat("Starting job queue execution by service");
                log.LogFormat("=======================================");

                log.LogFormat("Starting TXT configuration: '{0}'", tJob.TXTConfiguration.ConfigName);
                // The transfer only runs when list creation succeeded. A failure in one job does
                // not stop the following jobs. It only sets the overall error code and text.
                if (CreateAsciiNumberListFile(tJob.TXTConfiguration)) {

                    // SECOND : Transfer the list for the related items only
                    log.LogFormat("Starting LST Transfer for configuration: '{0}'", tJob.TXTConfiguration.ConfigName);
                    // Only the due schedule items are passed, so gateways of schedules that are
                    // not due receive no upload. Deletion is not skipped here.
                    if (TransferLstToBoxes(tJob.TXTConfiguration, tJob.RelatedScheduleItems, false)) {
                        log.LogFormat("LST Transfer for configuration: '{0}' successfully processed.", tJob.TXTConfiguration.ConfigName);
                    } else {
                        log.LogFormat("Error: LST transfer for '{0}' reported errors.", tJob.TXTConfiguration.ConfigName);
                        overallResults.ErrorCode = JobExecutionInfo.E_FAIL;
                        overallResults.ErrorTextFormat("Error: LST transfer for '{0}' reported errors.", tJob.TXTConfiguration.ConfigName);
                    }

                } else {
                    overallResults.ErrorCode = JobExecutionInfo.E_FAIL;
                    overallResults.ErrorTextFormat("Error: List creation for '{0}' reported errors.", SourceTXT.PLUGIN_NAME_TXT);
                }


            } // foreach



            // Return outputted errors
            return overallResults;
        }

        #endregion

    }
}
