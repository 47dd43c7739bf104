/*
 * Entry points of the Active Directory source plugin, as static methods that the configuration
 * tool and the service call. The tree methods take the dialog object that BuildPluginDialog made,
 * passed back as Object, and hand the work to it. Execute picks each AD configuration that has a
 * schedule due and runs two steps in order. CreateAsciiNumberListFile searches the directory,
 * writes a text list through a draft file and turns it into a binary .lst with Blacklist.
 * TransferLstToBoxes then uploads that .lst through SFTP to the boxes of the chosen schedules.
 * Both steps work out the .lst path from DestinationPath in the same way, so a transfer needs a
 * list made by an earlier creation run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using BrareMex.DirectoryService.Configuration.Common;
using BrareMex.DirectoryService.Configuration.MSAD;
using BrareMex.DirectoryService.Configuration.MSAD.Properties;

namespace BrareMex.DirectoryService.Configuration
{
    /// <summary>
    /// Entry points of the Active Directory source plugin, looked up by the configuration tool and
    /// the service through this type's full name.
    /// </summary>
    public class DLLInformation
    {
        /// <summary>
        /// Login user for every box upload in TransferLstToBoxes; the password comes from each
        /// hardware item.
        /// </summary>
        public const string BOX_USERNAME = "root";
        /// <summary>
        /// Remote folder on each box that the .lst is uploaded into, keeping its local file name.
        /// </summary>
        public const string BOX_DATA_DIR = "/data";

        public static string GetNamespace()
        {
            // The name given back is that of the dialog type SourceMSAD, not of this class.
            return typeof(SourceMSAD).FullName;
        }

        public static bool IsSourcePlugin()
        {
            return true;
        }

        public static Image GetNodeImage()
        {
            return Resources.msad;
        }

        public static string GetLocalizedDisplayname()
        {
            AssemblyInfo asmi = new AssemblyInfo();
            return asmi.GetResourceString("ids_displayname");
        }

        /// <summary>
        /// Each call makes a new dialog object; the tree methods below expect that same object
        /// back.
        /// </summary>
        public static Object BuildPluginDialog()
        {
            return new SourceMSAD();
        }

        public static void InitList(Object PluginDialog, TreeView tree_view, TreeNode parent_node)
        {
            // The cast throws for an object of another type, so the null check only passes over a
            // null argument; the same holds in UpdateList and Reload.
            SourceMSAD sourcemsad = (SourceMSAD)PluginDialog;
            if (sourcemsad != null)
                sourcemsad.InitList(tree_view, parent_node);
        }

        public static void UpdateList(Object PluginDialog, TreeNode parent_node)
        {
            SourceMSAD sourcemsad = (SourceMSAD)PluginDialog;
            if (sourcemsad != null)
                sourcemsad.UpdateList((CfgTreeNode)parent_node);
        }

        public static void Reload(Object PluginDialog)
        {
            SourceMSAD sourcemsad = (SourceMSAD)PluginDialog;
            if (sourcemsad != null)
                sourcemsad.ReloadList();
        }

        /// <summary>
        /// Searches the directory once per filter criterion and writes the numbers of every object
        /// found (and its proxy addresses of the kinds the criterion asks for) into a draft, which
        /// then replaces DestinationPath; converts that to the binary .lst and optionally copies it
        /// to LST_DestinationPath. A failed search ends the run and leaves the previous list.
        /// </summary>
        public static bool CreateAsciiNumberListFile(MSADListItemConfig configuration)
        {
            // Logging always goes through a CsLog; with logging off it gets an empty path in place
            // of LogfilePath.
            CsLog LogEngine = null;
            if (configuration.EnableLog)
                LogEngine = new CsLog(configuration.LogfilePath);
            else
                LogEngine = new CsLog("");

            LogEngine.LogFormat("");
            LogEngine.LogFormat("");
            LogEngine.LogFormat("Create Number List File from Active Directory Source");
            LogEngine.LogFormat("----------------------------------------------------");

            StreamWriter streamwriter = null;
            // For DestinationPath C:\lists\ad.txt the draft is C:\lists\ad.txt.draft and the
            // set-aside copy is C:\lists\ad.txt.old.
            string DraftFile = configuration.DestinationPath + ".draft";
            string OldFile = configuration.DestinationPath + ".old";

            LogEngine.LogFormat("Working file '{0}' will be created.", DraftFile);

            // A draft left by an earlier run that ended early is removed here; otherwise File.Copy
            // below, which does not overwrite, would throw.
            if (File.Exists(DraftFile))
            {
                LogEngine.LogFormat("Working file '{0}' still exists and will be deleted.", DraftFile);
                try
                {
                    File.Delete(DraftFile);
                }
                catch (System.Exception ex)
                {
                    LogEngine.LogFormat("Error: Cannot delete '{0}'", DraftFile);
                    LogEngine.LogFormat("Error: {0}", ex.Message);
                    return false;
                }
            }

            // When appending, the draft starts as a copy of the current list so new numbers follow
            // the old ones; otherwise it starts empty.
            if (File.Exists(configuration.DestinationPath) && configuration.AddItemToExistingDestination)
            {
                LogEngine.LogFormat("Destination file '{0}' still exists.", configuration.DestinationPath);
                try
                {
                    File.Copy(configuration.DestinationPath, DraftFile);
                }
                catch (System.Exception ex)
                {
                    LogEngine.LogFormat("Error: Cannot copy existing destination to '{0}'", DraftFile);
                    LogEngine.LogFormat("Error: {0}", ex.Message);
                    return false;
                }
            }

            try
            {
                // With the append flag the writer continues the copied draft, and it creates the
                // file when there was nothing to copy; without it the draft is created fresh.
                streamwriter = new StreamWriter(DraftFile, configuration.AddItemToExistingDestination, Encoding.ASCII);
            }
            catch (System.Exception ex)
            {
                LogEngine.LogFormat("Error: Cannot create or open file '{0}'", configuration.DestinationPath);
                LogEngine.LogFormat("Error: {0}", ex.Message);
                return false;
            }

            // Without a specific domain controller the directory of the joined domain is used, and
            // without alternate credentials the current identity.
            string DC = configuration.SpecificDC ? configuration.Dc : "";
            string Username = configuration.UseCredentials ? configuration.Username : "";
            string Password = configuration.UseCredentials ? configuration.Password : "";

            foreach (MSADFilterCriterion criterion in configuration.SearchCriteria)
            {
                // One exporter is built per criterion with that criterion's classes, filter,
                // attributes and global-response flag, while the domain controller, credentials,
                // global catalog and sealing, signing and SSL settings are shared by all.
                ADExporter exporter = new ADExporter(DC, criterion.Selection_ObjectClasses, criterion.Selection_Optional_Filter,
                    criterion.Selection_Attributes, Username, Password, configuration.UseGc, criterion.Selection_Use_Global_Response,
                    configuration.UseSealing, configuration.UseSigning, configuration.UseSSL);
                exporter.RootDn = configuration.RootPath;

                LogEngine.LogFormat("Searching filter criterion '{0}'.", criterion.Displayname);
                // The exporter gets the same log file path, or an empty one when logging is off.
                if (!exporter.Execute(configuration.EnableLog ? configuration.LogfilePath : ""))
                {
                    LogEngine.LogFormat("Error: The directory search of filter criterion '{0}' failed.", criterion.Displayname);
                    // The draft stays on disk and the destination is left alone; the next run
                    // deletes that draft first.
                    streamwriter.Close();
                    return false;
                }

                foreach (ADExportItem item in exporter.Content)
                {
                    // Each object starts with its own normalized numbers, and proxy addresses of
                    // each kind the criterion asks for are added after them.
                    List<string> Numbers = new List<string>(item.NormalizedContent);

                    if (criterion.Selection_Proxy_Fax)
                        Numbers.AddRange(item.NormalizeContent(item.FilterContent(item.ProxyAddresses, "FAX:", true)));
                    if (criterion.Selection_Proxy_Sms)
                        Numbers.AddRange(item.NormalizeContent(item.FilterContent(item.ProxyAddresses, "SMS:", true)));
                    if (criterion.Selection_Proxy_Vox)
                        Numbers.AddRange(item.NormalizeContent(item.FilterContent(item.ProxyAddresses, "VOX:", true)));
                    if (criterion.Selection_Proxy_Eum)
                        Numbers.AddRange(item.NormalizeContent(item.FilterContent(item.ProxyAddresses, "EUM:", true)));
                    // An empty custom prefix means no custom proxy addresses are taken.
                    if (criterion.Selection_Custom_Proxy_Address != "")
                        Numbers.AddRange(item.NormalizeContent(item.FilterContent(item.ProxyAddresses, criterion.Selection_Custom_Proxy_Address, true)));

                    // Every entry of Numbers is written, repeats included; nothing here removes
                    // duplicates.
                    foreach (string Number in Numbers)
                    {
                        // Without expressions a number is written exactly as it came from the
                        // exporter.
                        if (!criterion.Selection_RegularExpressionEnabled)
                        {
                            LogEngine.LogFormat("Found '{0}' ==> Writing '{1}'", item.ObjectName, Number);
                            streamwriter.WriteLine(Number);
                            continue;
                        }

                        // As in the other sources: every expression that matches writes its own
                        // replacement; an invalid expression is only logged and skipped.
                        foreach (RegularExpressionItem expression in criterion.Selection_ExpressionItems)
                        {
                            try
                            {
                                // Matching an empty string only tests the pattern: an invalid one
                                // throws here and is skipped, where the Regex built below would
                                // otherwise throw out of the whole run.
                                Regex.Match("", expression.Expression);
                            }
                            catch (System.Exception ex)
                            {
                                LogEngine.LogFormat("Error: The search expression '{0}' is invalid.", expression.Expression);
                                LogEngine.LogFormat("Error: {0}", ex.Message);
                                continue;
                            }

                            // Each expression is tried on its own, so a number matched by two
                            // expressions writes two lines and one matched by none writes nothing.
                            Match match = new Regex(expression.Expression, RegexOptions.Compiled).Match(Number);
                            if (match.Success)
                            {
                                if (expression.Replacement != "")
                                {
                                    // Result gives only the expansion of the replacement for this
                                    // match, not the whole number with the match replaced; for
                                    // number 0301234, expression ^0(\d+)$ and a prepared
                                    // replacement 0049$1, the line written is 0049301234.
                                    string Replacement = match.Result(RegularExpressionItem.MakePriroza(expression.Replacement));
                                    LogEngine.LogFormat("Regex Replacement '{0}' ==> Writing '{1}'", Number, Replacement);
                                    streamwriter.WriteLine(Replacement);
                                }
                                else
                                {
                                    LogEngine.LogFormat("Error: The number expression pattern '{0}' is valid but the replacement pattern is empty.", expression.Expression);
                                }
                            }
                        }
                    }
                }
            }

            // The writer is closed before the moves below, which need the draft file no longer in
            // use.
            streamwriter.Flush();
            streamwriter.Close();

            LogEngine.LogFormat("Draftfile created.");

            // The current list is moved aside first because File.Move does not overwrite; if the
            // next move fails the previous list is left under the .old name.
            if (File.Exists(configuration.DestinationPath))
            {
                LogEngine.LogFormat("Rename '{0}' to {1}.", configuration.DestinationPath, OldFile);
                try
                {
                    File.Move(configuration.DestinationPath, OldFile);
                }
                catch (System.Exception ex)
                {
                    LogEngine.LogFormat("Error: Cannot rename existing destination to '{0}'", configuration.DestinationPath);
                    LogEngine.LogFormat("Error: {0}", ex.Message);
                    return false;
                }
            }

            if (File.Exists(DraftFile))
            {
                LogEngine.LogFormat("Rename '{0}' to {1}.", DraftFile, configuration.DestinationPath);
                try
                {
                    File.Move(DraftFile, configuration.DestinationPath);
                }
                catch (System.Exception ex)
                {
                    LogEngine.LogFormat("Error: Cannot rename draftfile to '{0}'", configuration.DestinationPath);
                    LogEngine.LogFormat("Error: {0}", ex.Message);
                    return false;
                }
            }
            else
            {
                LogEngine.LogFormat("Error: There is no draftfile '{0}'", DraftFile);
                return false;
            }

            // Failing to remove the set-aside copy is only a warning and the run goes on to the
            // binary list.
            if (File.Exists(OldFile))
            {
                try
                {
                    File.Delete(OldFile);
                }
                catch (System.Exception ex)
                {
                    LogEngine.LogFormat("Warning: Cannot delete '{0}'", OldFile);
                    LogEngine.LogFormat("Warning: {0}", ex.Message);
                }
            }

            FileInfo fi = new FileInfo(configuration.DestinationPath);
            // For C:\lists\ad.txt the name ad.txt loses its 4-character extension .txt, giving
            // C:\lists\ad.lst.
            string ConvertedDestination = "";
            Blacklist lib = new Blacklist();

            try
            {
                // The binary list lies beside the destination, with ".lst" for its extension;
                // TransferLstToBoxes derives the same path.
                ConvertedDestination = fi.Directory.FullName + "\\" + fi.Name.Substring(0, (fi.Name.Length - fi.Extension.Length)) + ".lst";
            }
            catch (System.Exception ex)
            {
                LogEngine.LogFormat("Error: The binary destination path cannot be computed.");
                LogEngine.LogFormat("Error: {0}", ex.Message);
                return false;
            }

            // A .lst from an earlier run is removed before the new one is written, and a failed
            // removal ends the run.
            if (new FileInfo(ConvertedDestination).Exists)
            {
                try
                {
                    File.Delete(ConvertedDestination);
                }
                catch (System.Exception ex)
                {
                    LogEngine.LogFormat("Error: The binary destination '{0}' cannot be removed.", ConvertedDestination);
                    LogEngine.LogFormat("Error: {0}", ex.Message);
                    return false;
                }
            }

            // CreateLST returns false on any failure, for example an unreadable text list or a
            // number longer than 255 characters; the text list has already been replaced at that
            // point.
            if (!lib.CreateLST(configuration.DestinationPath, ConvertedDestination))
            {
                LogEngine.LogFormat("Error: The binary destination '{0}' cannot be computed.", configuration.LST_DestinationPath);
                return false;
            }
            LogEngine.LogFormat("The binary destination '{0}'was successfully created.", ConvertedDestination);

            // The backup copy goes to LST_DestinationPath; when that is the same path as the .lst
            // only a warning is logged and no copy is made.
            if (configuration.BackupLST)
            {
                try
                {
                    // Only a failed delete of an existing backup ends the run here; other
                    // exceptions from this block are passed over, and the copy below then reports
                    // its own failure.
                    if (new FileInfo(configuration.LST_DestinationPath).Exists)
                    {
                        try
                        {
                            if (configuration.LST_DestinationPath != ConvertedDestination)
                            {
                                File.Delete(configuration.LST_DestinationPath);
                            }
                            else
                            {
                                LogEngine.LogFormat("Warning: The temporary destination and the backup destination are identical. ({0})", configuration.LST_DestinationPath);
                                LogEngine.LogFormat("Warning: Please specify another backup destination path for the binary list file.");
                            }
                        }
                        catch (System.Exception ex)
                        {
                            LogEngine.LogFormat("Error: The binary backup destination '{0}' cannot be removed.", configuration.LST_DestinationPath);
                            LogEngine.LogFormat("Error: {0}", ex.Message);
                            return false;
                        }
                    }
                }
                catch
                { }

                try
                {
                    if (configuration.LST_DestinationPath != ConvertedDestination)
                    {
                        // File.Copy does not overwrite, which is why an existing backup is deleted
                        // above.
                        File.Copy(ConvertedDestination, configuration.LST_DestinationPath);
                    }
                }
                catch (System.Exception ex)
                {
                    LogEngine.LogFormat("Error: The binary destination '{0}' cannot be backuped to '{1}'.", ConvertedDestination, configuration.LST_DestinationPath);
                    LogEngine.LogFormat("Error: {0}", ex.Message);
                    return false;
                }
            }

            return true;
        }

        public static bool TransferLstToAllBoxes(MSADListItemConfig configuration, bool SkipDeletion)
        {
            // A null schedule list makes TransferLstToBoxes use every schedule of the
            // configuration.
            return TransferLstToBoxes(configuration, null, SkipDeletion);
        }

        /// <summary>
        /// Uploads the binary .lst to each box linked to an enabled schedule of RelatedScheduleItems
        /// (null: all of the configuration's schedules). A failed upload makes the result false but
        /// the other boxes are still served.
        /// </summary>
        public static bool TransferLstToBoxes(MSADListItemConfig configuration, ScheduleItemGuids RelatedScheduleItems, bool SkipDeletion)
        {
            CsLog LogEngine = null;
            if (configuration.EnableLog)
                LogEngine = new CsLog(configuration.LogfilePath);
            else
                LogEngine = new CsLog("");

            bool Result = true;

            LogEngine.LogFormat("");
            LogEngine.LogFormat("");
            LogEngine.LogFormat("Transfer Binary List Files to BrareMex Gateways");
            LogEngine.LogFormat("---------------------------------------------------");

            if (SkipDeletion)
            {
                LogEngine.LogFormat("The deletion parameters will be skipped.");
                LogEngine.LogFormat("Files may be overridden, but no file will be removed after transfer.");
            }

            FileInfo fi = new FileInfo(configuration.DestinationPath);
            string ConvertedDestination = "";

            try
            {
                // This has to stay in step with the path built in CreateAsciiNumberListFile, or
                // the transfer looks for a file that was never written.
                ConvertedDestination = fi.Directory.FullName + "\\" + fi.Name.Substring(0, (fi.Name.Length - fi.Extension.Length)) + ".lst";
            }
            catch (System.Exception ex)
            {
                LogEngine.LogFormat("Error: The binary destination path cannot be computed.");
                LogEngine.LogFormat("Error: {0}", ex.Message);
                return false;
            }

            bool TransferedAtLeastToOne = false;

            // Without a .lst nothing is uploaded and no file is deleted.
            if (!new FileInfo(ConvertedDestination).Exists)
            {
                LogEngine.LogFormat("Error: The binary destination '{0}' doesn't exist.", ConvertedDestination);
                return false;
            }

            ScheduleItemGuids schedules = (RelatedScheduleItems != null) ? RelatedScheduleItems : configuration.ScheduleItems;

            foreach (string ScheduleUUID in schedules)
            {
                // The main configuration is loaded again for each schedule in the loop.
                MainConfigurationData ConfigurationMain = new MainConfigurationData();
                ConfigurationMain.Load();

                ConfigScheduleItem CSI = ConfigurationMain.GetConfigScheduleItem(ScheduleUUID);
                // Schedules that cannot be found or are disabled (Enable of 0) are skipped without
                // a log entry.
                if ((CSI == null) || (CSI.Enable == 0))
                    continue;

                LogEngine.LogFormat("Using schedule: '{0}'", CSI.DisplayName);

                foreach (string HardwareUUID in CSI.HardwareLinks)
                {
                    ConfigHardwareItem CHI = ConfigurationMain.GetHardwareItem(HardwareUUID);
                    if (CHI == null)
                        continue;

                    LogEngine.LogFormat("Using hardware: '{0}'", CHI.DisplayName);
                    // This counts attempted boxes, not successful uploads, so it is set even when
                    // the upload below fails.
                    TransferedAtLeastToOne = true;

                    SFTP lib = new SFTP();
                    // Each linked hardware item gets its own upload; a failure only sets Result to
                    // false and the remaining boxes are still tried.
                    if (!lib.AtomicTransferCopy(ConvertedDestination, BOX_DATA_DIR, CHI.Address, BOX_USERNAME, CHI.Password))
                    {
                        LogEngine.LogFormat("Error: The binary destination '{0}' could not be transferred.", ConvertedDestination);
                        LogEngine.LogFormat("Error: {0}", lib.ErrorText);
                        Result = false;
                    }
                    else
                    {
                        LogEngine.LogFormat("The binary destination '{0}' was successfully transferred.", ConvertedDestination);
                    }
                }
            }

            // Files are deleted only when at least one box was tried, deletion is not skipped and
            // every upload so far succeeded.
            if (!TransferedAtLeastToOne)
            {
                LogEngine.LogFormat("There was no hardware found to transfer to.");
            }
            else if (!SkipDeletion && Result)
            {
                if (configuration.DeleteDestinationAfterTransfer)
                {
                    try
                    {
                        File.Delete(configuration.DestinationPath);
                    }
                    catch (System.Exception ex)
                    {
                        LogEngine.LogFormat("Error: The destination '{0}' cannot be deleted as configured.", configuration.DestinationPath);
                        LogEngine.LogFormat("Error: {0}", ex.Message);
                        // A failed delete also makes the result false, though the uploads
                        // themselves went through.
                        Result = false;
                    }
                }

                if (configuration.DeleteLSTAfterTransfer)
                {
                    try
                    {
                        File.Delete(ConvertedDestination);
                    }
                    catch (System.Exception ex)
                    {
                        LogEngine.LogFormat("Error: The binary destination '{0}' cannot be deleted as configured.", ConvertedDestination);
                        LogEngine.LogFormat("Error: {0}", ex.Message);
                        Result = false;
                    }
                }
            }

            return Result;
        }

        public static void LoadPredecessorItems(string ScheduleId)
        { }

        /// <summary>
        /// Service entry point: builds and uploads the list of each AD configuration that has a
        /// schedule due at StartReference, to the boxes of the due schedules only.
        /// </summary>
        public static JobExecutionInfo Execute(DateTime StartReference, CsLog LogEngine)
        {
            // The main configuration is loaded once here and used for all schedule checks of this
            // run.
            MainConfigurationData ConfigurationMain = new MainConfigurationData();
            ConfigurationMain.Load();

            JobExecutionInfo Result = new JobExecutionInfo();

            ConfigPluginItem plugin = ConfigurationMain.GetPluginItem(SourceMSAD.PLUGIN_NAME_MSAD);
            if (plugin == null)
            {
                // Without a configuration item for this plugin the run fails at once and no list
                // is built.
                Result.ErrorCode = JobExecutionInfo.E_FAIL;
                Result.ErrorTextFormat("There is no configuration for plugin type {0} available.", SourceMSAD.PLUGIN_NAME_MSAD);
                return Result;
            }

            MSADExecutionJobList queue = new MSADExecutionJobList();

            // Every AD configuration stored in the plugin's XML becomes a candidate job.
            foreach (MSADListItemConfig cc in new MSADListItemConfigCollection(plugin.XmlData))
            {
                MSADExecutionJob newjob = new MSADExecutionJob();
                newjob.MSADConfiguration = cc;

                foreach (string Schedule_UUID in cc.ScheduleItems)
                {
                    // Only schedules due at StartReference are collected, so the later upload goes
                    // to the boxes of these schedules and not to all of them.
                    if (ConfigurationMain.MustExecuteScheduleItem(Schedule_UUID, StartReference, LogEngine))
                        newjob.RelatedScheduleItems.Add(Schedule_UUID);
                }

                // A configuration with no due schedule is left out of this run.
                if (newjob.RelatedScheduleItems.Count > 0)
                    queue.Add(newjob);
            }

            // Jobs run one after another; a failed job sets E_FAIL but the later jobs still run.
            foreach (MSADExecutionJob ej in queue)
            {
                CsLog JobLogEngine = null;
                // Each job logs to its own configuration's file; the LogEngine argument is used
                // only for the schedule checks above.
                if (ej.MSADConfiguration.EnableLog)
                    JobLogEngine = new CsLog(ej.MSADConfiguration.LogfilePath);
                else
                    JobLogEngine = new CsLog("");

                JobLogEngine.LogFormat("");
                JobLogEngine.LogFormat("");
                JobLogEngine.LogFormat("Starting job queue execution by service");
                JobLogEngine.LogFormat("=======================================");
                JobLogEngine.LogFormat("Starting MSAD configuration: '{0}'", ej.MSADConfiguration.ConfigName);

                // The upload runs only after a successful creation, so a failed search never sends
                // an old .lst to the boxes.
                if (CreateAsciiNumberListFile(ej.MSADConfiguration))
                {
                    JobLogEngine.LogFormat("Starting LST Transfer for configuration: '{0}'", ej.MSADConfiguration.ConfigName);

                    // Deletion is not skipped here, so the configured deletions of the text list
                    // and the .lst apply after a fully successful upload.
                    if (TransferLstToBoxes(ej.MSADConfiguration, ej.RelatedScheduleItems, false))
                    {
                        JobLogEngine.LogFormat("LST Transfer for configuration: '{0}' successfully processed.", ej.MSADConfiguration.ConfigName);
                    }
                    else
                    {
                        JobLogEngine.LogFormat("Error: LST transfer for '{0}' reported errors.", ej.MSADConfiguration.ConfigName);
                        Result.ErrorCode = JobExecutionInfo.E_FAIL;
                        Result.ErrorTextFormat("Error: LST transfer for '{0}' reported errors.", ej.MSADConfiguration.ConfigName);
                    }
                }
                else
                {
                    Result.ErrorCode = JobExecutionInfo.E_FAIL;
                    Result.ErrorTextFormat("Error: List creation for '{0}' reported errors.", ej.MSADConfiguration.ConfigName);
                }
            }

            return Result;
        }
    }
}
