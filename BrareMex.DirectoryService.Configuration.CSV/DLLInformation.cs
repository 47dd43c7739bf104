/*
 * Exposes a CSV source plugin to its host through static members and runs the plugin's scheduled
 * work. CreateAsciiNumberListFile selects rows of a CSV file per criterion, writes one number per
 * line into a draft, swaps the draft into the destination and converts it to a binary file with
 * the same base name and a .lst extension. TransferLstToBoxes uploads that .lst over SFTP to
 * hardware linked to enabled schedules and may then delete local files. Execute queues each
 * configuration with its due schedules and, per job, calls creation first and transfer only if
 * creation succeeded.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Drawing;
using System.Windows.Forms;

using BrareMex.DirectoryService.Configuration.Common;
using BrareMex.DirectoryService.Configuration.CSV;
using BrareMex.DirectoryService.Configuration.CSV.Properties;
using System.IO;
using System.Text.RegularExpressions;

namespace BrareMex.DirectoryService.Configuration
{
    public class DLLInformation
    {
        /// <summary>
        /// Account name used for every SFTP upload in TransferLstToBoxes, paired with each hardware
        /// item's own password.
        /// </summary>
        public const string BOX_USERNAME = "root";
        /// <summary>
        /// Remote directory on each box that the .lst file is uploaded into.
        /// </summary>
        public const string BOX_DATA_DIR = "/data";

        /// <summary>
        /// Returns a fixed string rather than one derived from a type, so it does not follow a
        /// rename and must be edited by hand.
        /// </summary>
        public static string GetNamespace()
        {
            return "BrareMex.DirectoryService.Configuration.CSV.SourceCSV";
        }

        public static bool IsSourcePlugin()
        {
            return true;
        }

        public static Image GetNodeImage()
        {
            return Resources.csv;
        }

        public static CfgNodeType GetNodeType()
        {
            return CfgNodeType.CfgNodeTypeSourceCSV;
        }

        /// <summary>
        /// The display text comes from resources through AssemblyInfo under the key
        /// ids_displayname, not from code.
        /// </summary>
        public static string GetLocalizedDisplayname()
        {
            AssemblyInfo asmi = new AssemblyInfo();
            return asmi.GetResourceString("ids_displayname");
        }

        /// <summary>
        /// Creates the dialog object that the host passes back as PluginDialog to InitList,
        /// UpdateList and Reload.
        /// </summary>
        public static Object BuildPluginDialog()
        {
            return new SourceCSV();
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for an object of another type, while a null
        /// argument passes the cast and is skipped by the check, leaving the tree untouched.
        /// </summary>
        public static void InitList(Object PluginDialog, TreeView tree_view, TreeNode parent_node)
        {
            SourceCSV sourcecsv = (SourceCSV)PluginDialog;
            if (sourcecsv != null)
                sourcecsv.InitList(tree_view, parent_node);
        }
        /// <summary>
        /// Same cast rule as InitList; the node is also cast to CfgTreeNode, which throws if the
        /// host passes a node of another type.
        /// </summary>
        public static void UpdateList(Object PluginDialog, TreeNode parent_node)
        {
            SourceCSV sourcecsv = (SourceCSV)PluginDialog;
            if (sourcecsv != null)
                sourcecsv.UpdateList((CfgTreeNode)parent_node);
        }
        /// <summary>
        /// Asks the dialog to reload its list; null is skipped as in InitList.
        /// </summary>
        public static void Reload(Object PluginDialog)
        {
            SourceCSV sourcecsv = (SourceCSV)PluginDialog;
            if (sourcecsv != null)
                sourcecsv.ReloadList();
        }





        /// <summary>
        /// Builds the ASCII number list from the CSV source using each search criterion, swaps it
        /// into DestinationPath, converts it to the binary .lst, and optionally copies that to
        /// LST_DestinationPath. Returns false on the first hard failure. Column errors and invalid
        /// expression patterns are only logged, while a replacement pattern that cannot be applied
        /// fails the run.
        /// </summary>
        public static bool CreateAsciiNumberListFile(CSVListItemConfig configuration)
        {
            // A logger is built in both cases, so every later LogFormat call runs without a null
            // check; only the path handed to it depends on EnableLog.
            CsLog LogEngine = null;
            if (configuration.EnableLog)
                LogEngine = new CsLog(configuration.LogfilePath);
            else
                LogEngine = new CsLog("");

            // Two blank lines and a banner set this run apart from earlier output in the log.
            LogEngine.LogFormat("");
            LogEngine.LogFormat("");
            LogEngine.LogFormat("Create Number List File from CSV Source");
            LogEngine.LogFormat("---------------------------------------");

            StreamWriter streamwriter = null;
            // Work goes into DestinationPath plus .draft and the current list is parked at
            // DestinationPath plus .old, so the destination is replaced only after the draft is
            // complete; for example numbers.txt is built as numbers.txt.draft.
            string DraftFile = configuration.DestinationPath + ".draft";
            string OldFile = configuration.DestinationPath + ".old";

            LogEngine.LogFormat("Working file '{0}' will be created.", DraftFile);

            // A leftover draft is removed first, because File.Copy below throws if the draft
            // already exists, and in append mode its stale lines would otherwise be kept.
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

            // Only in append mode does the draft start as a copy of the current destination, so
            // new numbers follow the old ones; otherwise it starts empty and the old list is
            // replaced as a whole.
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
                // The append flag matches the copy step: true continues after the copied lines,
                // false creates the draft fresh. ASCII encoding writes any character outside that
                // range as a question mark.
                streamwriter = new StreamWriter(DraftFile, configuration.AddItemToExistingDestination, Encoding.ASCII);
            }
            catch (System.Exception ex)
            {
                LogEngine.LogFormat("Error: Cannot create or open file '{0}'", configuration.DestinationPath);
                LogEngine.LogFormat("Error: {0}", ex.Message);
                return false;
            }


            // The whole source is parsed here; a nonzero LastErrorCode is treated as a failed
            // parse, and the open draft writer is closed before returning so the file is released.
            CSVParser parser = new CSVParser(configuration.SourcePath);

            if (parser.LastErrorCode != 0u)
            {
                LogEngine.LogFormat("Error: Cannot compute source file '{0}'", configuration.SourcePath);
                LogEngine.LogFormat("Error: {0}", parser.LastErrorText);
                streamwriter.Close();
                return false;
            }

            // An exception from a row, such as a replacement pattern that Match.Result rejects,
            // ends the run as a failure with the draft writer closed.
            try
            {
                // Each criterion runs over all rows on its own, so output is grouped by criterion,
                // then row, then number expression; a row selected by two criteria is written
                // twice.
                foreach (CSVFilterCriterion criterion in configuration.SearchCriteria)
                {
                    int SelectionColumn = criterion.Selection_SourceColumn;
                    int NumberColumn = criterion.Number_SourceColumn;

                    // Columns are zero based against the parser's column count, so with 3 columns
                    // the valid indexes are 0 to 2 and index 3 lands here; this only skips the
                    // criterion with a log entry, and the method can still return true.
                    if (SelectionColumn >= parser.ColumnCount)
                    {
                        LogEngine.LogFormat("Error: The configured selection column '{0}' is invalid.", SelectionColumn);
                        LogEngine.LogFormat("Error: The source file has {0} valid columns.", parser.ColumnCount);
                        continue;
                    }

                    if (NumberColumn >= parser.ColumnCount)
                    {
                        LogEngine.LogFormat("Error: The configured number column '{0}' is invalid.", NumberColumn);
                        LogEngine.LogFormat("Error: The source file has {0} valid columns.", parser.ColumnCount);
                        continue;
                    }


                    if (criterion.Selection_RegularExpressionEnabled)
                    {
                        // Regex selection tests the selection cell against each selection
                        // expression in turn, and every expression that matches writes the number
                        // again, so two matching expressions give two lines for one row.
                        foreach (CSVLine line in parser.Content)
                        {
                            // A row with fewer cells than the chosen columns, such as a closing total
                            // line, is passed over.
                            if (line.Content.Length <= Math.Max(SelectionColumn, NumberColumn))
                                continue;
                            foreach (RegularExpressionItem item in criterion.Selection_ExpressionItems)
                            {
                                string InputExpression;
                                try
                                {
                                    // Matching against an empty string serves only to make Regex
                                    // throw on an invalid pattern, which is then logged and
                                    // skipped while other patterns still run; inside the row loop
                                    // the message repeats for every long enough row.
                                    Regex.Match("", item.Expression);
                                }
                                catch (System.Exception ex)
                                {
                                    LogEngine.LogFormat("Error: The search expression '{0}' is invalid.", item.Expression);
                                    LogEngine.LogFormat("Error: {0}", ex.Message);
                                    continue;
                                }

                                InputExpression = line.Content[SelectionColumn];

                                Regex rx = new Regex(item.Expression, RegexOptions.Compiled);
                                // Success means the pattern occurs anywhere in the cell unless it
                                // is anchored, so pattern 12 selects both 12 and 3124.
                                if (rx.Match(InputExpression).Success)
                                {
                                    // With number expressions on, the raw number cell is never
                                    // written; only the result of a matching expression with a
                                    // nonempty replacement is.
                                    if (criterion.Number_RegularExpressionEnabled)
                                    {
                                        foreach (RegularExpressionItem expression in criterion.Number_ExpressionItems)
                                        {
                                            string InputNumber;
                                            Match match;

                                            try
                                            {
                                                Regex.Match("", expression.Expression);
                                            }
                                            catch (System.Exception ex)
                                            {
                                                LogEngine.LogFormat("Error: The number expression pattern '{0}' is invalid.", expression.Expression);
                                                LogEngine.LogFormat("Error: {0}", ex.Message);
                                                continue;
                                            }

                                            InputNumber = line.Content[NumberColumn];

                                            Regex rxx = new Regex(expression.Expression, RegexOptions.Compiled);
                                            match = rxx.Match(InputNumber);
                                            if (match.Success)
                                            {
                                                if (expression.Replacement != "")
                                                {
                                                    // Match.Result expands group references such as $1
                                                    // in the text returned by MakePriroza against this
                                                    // match; a throw here ends the run through the outer
                                                    // catch.
                                                    string Replacement = match.Result(RegularExpressionItem.MakePriroza(expression.Replacement));

                                                    LogEngine.LogFormat("Regex Replacement '{0}' ==> Writing '{1}'", InputNumber, Replacement);
                                                    streamwriter.WriteLine(Replacement);
                                                }
                                                else
                                                {
                                                    // An empty replacement writes nothing for this match
                                                    // and is only logged; the run continues.
                                                    LogEngine.LogFormat("Error: The number expression pattern '{0}' is valid but the replacement pattern is empty.", expression.Expression);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without number expressions the number cell is written
                                        // exactly as it stands, with no trimming or checking.
                                        string Number = line.Content[NumberColumn];
                                        LogEngine.LogFormat("Regex Matched '{0}' ==> Writing '{1}'", InputExpression, Number);
                                        streamwriter.WriteLine(Number);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (CSVLine line in parser.Content)
                        {
                            // A row with fewer cells than the chosen columns, such as a closing total
                            // line, is passed over.
                            if (line.Content.Length <= Math.Max(SelectionColumn, NumberColumn))
                                continue;
                            string InputExpression = line.Content[SelectionColumn];
                            // Simple selection compares the whole cell with ordinal,
                            // case-sensitive equality, so 'Active ' or 'active' does not match
                            // 'Active'.
                            if (InputExpression == criterion.Selection_SimpleTextMatch)
                            {
                                if (criterion.Number_RegularExpressionEnabled)
                                {
                                    foreach (RegularExpressionItem expression in criterion.Number_ExpressionItems)
                                    {
                                        string InputNumber;
                                        Match match;

                                        try
                                        {
                                            // Same empty-string pattern check as in the regex
                                            // branch; an invalid pattern is logged per row and
                                            // skipped.
                                            Regex.Match("", expression.Expression);
                                        }
                                        catch (System.Exception ex)
                                        {
                                            LogEngine.LogFormat("Error: The number expression pattern '{0}' is invalid.", expression.Expression);
                                            LogEngine.LogFormat("Error: {0}", ex.Message);
                                            continue;
                                        }
                                        InputNumber = line.Content[NumberColumn];

                                        Regex rx = new Regex(expression.Expression, RegexOptions.Compiled);
                                        match = rx.Match(InputNumber);
                                        if (match.Success)
                                        {
                                            if (expression.Replacement != "")
                                            {
                                                string Replacement = match.Result(RegularExpressionItem.MakePriroza(expression.Replacement));

                                                LogEngine.LogFormat("Regex Replacement '{0}' ==> Writing '{1}'", InputNumber, Replacement);
                                                streamwriter.WriteLine(Replacement);
                                            }
                                            else
                                            {
                                                LogEngine.LogFormat("Error: The number expression pattern '{0}' is valid but the replacement pattern is empty.", expression.Expression);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The number cell is written verbatim, as in the regex branch
                                    // without number expressions.
                                    string Number = line.Content[NumberColumn];
                                    LogEngine.LogFormat("Matched '{0}' ==> Writing '{1}'", InputExpression, Number);
                                    streamwriter.WriteLine(Number);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogEngine.LogFormat("Error: The number list cannot be created from '{0}'", configuration.SourcePath);
                LogEngine.LogFormat("Error: {0}", ex.Message);
                streamwriter.Close();
                return false;
            }

            // The writer is flushed and closed before any rename, because the draft cannot be
            // moved while this process still holds it open.
            streamwriter.Flush();
            streamwriter.Close();

            LogEngine.LogFormat("Draftfile created.");

            // File.Move does not overwrite, so the current list is moved aside to .old before the
            // draft takes its name; if that fails, the draft stays and the destination is
            // untouched.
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

            // After this move the new list sits at DestinationPath; a later failure leaves the
            // text list updated while the binary list may be stale or missing.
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

            // Removing the parked old list is best effort: a failure only logs a warning and the
            // run goes on.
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
            string ConvertedDestination = "";

            Blacklist lib = new Blacklist();

            try
            {
                // The binary path swaps the extension for .lst in the same folder:
                // C:\lists\numbers.txt has Name numbers.txt (11 characters) and Extension .txt
                // (4), so Substring(0, 7) gives numbers and the result is C:\lists\numbers.lst. A
                // name without extension keeps its full name and gains .lst.
                ConvertedDestination = fi.Directory.FullName + "\\" + fi.Name.Substring(0, (fi.Name.Length - fi.Extension.Length)) + ".lst";
            }
            catch (System.Exception ex)
            {
                LogEngine.LogFormat("Error: The binary destination path cannot be computed.");
                LogEngine.LogFormat("Error: {0}", ex.Message);
                return false;
            }

            // An existing binary file is deleted first so CreateLST writes a fresh one; if it
            // cannot be deleted the run stops with false.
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

            // Blacklist.CreateLST converts the finished text list into the binary file; the code
            // reads only its bool result, so a failure logs no detail from the converter.
            if (lib.CreateLST(configuration.DestinationPath, ConvertedDestination))
            {
                LogEngine.LogFormat("The binary destination '{0}'was successfully created.", ConvertedDestination);

                // With BackupLST set, the binary file is copied to LST_DestinationPath. File.Copy
                // does not overwrite, so an existing backup is deleted first; when the backup path
                // equals the binary path, both the delete and the copy are skipped and only
                // warnings are logged.
                if (configuration.BackupLST)
                {
                    try
                    {
                        // An exception from building the FileInfo itself, such as one for an
                        // invalid path, reaches the outer empty catch, and the copy below is still
                        // attempted.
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
                            // A failed copy returns false even though the text and binary lists
                            // were already created.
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
            }
            else
            {
                LogEngine.LogFormat("Error: The binary destination '{0}' cannot be computed.", configuration.LST_DestinationPath);
                return false;
            }

            // Reaching here means the text list and the binary list were both written.
            return true;
        }


        /// <summary>
        /// Passing null makes TransferLstToBoxes use every schedule listed in the configuration,
        /// not only the due ones.
        /// </summary>
        public static bool TransferLstToAllBoxes(CSVListItemConfig configuration, bool SkipDeletion)
        {
            return TransferLstToBoxes(configuration, null, SkipDeletion);
        }

        /// <summary>
        /// The .lst path is derived exactly as in CreateAsciiNumberListFile, so the two derivations
        /// must stay in step for the created file to be found.
        /// </summary>
        public static bool TransferLstToBoxes(CSVListItemConfig configuration, ScheduleItemGuids RelatedScheduleItems, bool SkipDeletion)
        {
            CsLog LogEngine = null;
            if (configuration.EnableLog)
                LogEngine = new CsLog(configuration.LogfilePath);
            else
                LogEngine = new CsLog("");

            // Starts true and is cleared by any failed upload or deletion; work continues after
            // such failures, so one bad box does not stop uploads to the others.
            bool Result = true;

            LogEngine.LogFormat("");
            LogEngine.LogFormat("");
            LogEngine.LogFormat("Transfer Binary List Files to BrareMex Gateways");
            LogEngine.LogFormat("---------------------------------------------------");

            // SkipDeletion only suppresses the deletion step at the end; uploads may still replace
            // files on the boxes.
            if (SkipDeletion)
            {
                LogEngine.LogFormat("The deletion parameters will be skipped.");
                LogEngine.LogFormat("Files may be overridden, but no file will be removed after transfer.");
            }

            FileInfo fi = new FileInfo(configuration.DestinationPath);
            string ConvertedDestination = "";

            try
            {
                ConvertedDestination = fi.Directory.FullName + "\\" + fi.Name.Substring(0, (fi.Name.Length - fi.Extension.Length)) + ".lst";
            }
            catch (System.Exception ex)
            {
                LogEngine.LogFormat("Error: The binary destination path cannot be computed.");
                LogEngine.LogFormat("Error: {0}", ex.Message);
                return false;
            }

            FileInfo fi_lst = new FileInfo(ConvertedDestination);
            bool TransferedAtLeastToOne = false;

            // Without an existing .lst file nothing is uploaded, and false is returned before any
            // schedule is read.
            if (!fi_lst.Exists)
            {
                LogEngine.LogFormat("Error: The binary destination '{0}' doesn't exist.", ConvertedDestination);
                return false;
            }

            // An explicit schedule set, such as the due schedules passed by Execute, takes
            // precedence over all schedules in the configuration.
            ScheduleItemGuids schedules;
            if (RelatedScheduleItems != null)
            {
                schedules = RelatedScheduleItems;
            }
            else
            {
                schedules = configuration.ScheduleItems;
            }

            foreach (string ScheduleUUID in schedules)
            {
                // The main configuration is loaded afresh for each schedule, so each lookup reads
                // the stored configuration as it is at that moment.
                MainConfigurationData ConfigurationMain = new MainConfigurationData();
                ConfigurationMain.Load();

                // An unknown schedule id yields null and, like a schedule with Enable 0, is
                // skipped without a log entry.
                ConfigScheduleItem CSI = ConfigurationMain.GetConfigScheduleItem(ScheduleUUID);

                if (CSI != null)
                {
                    if (CSI.Enable != 0)
                    {
                        LogEngine.LogFormat("Using schedule: '{0}'", CSI.DisplayName);

                        // Hardware ids are not merged across schedules, so a box linked to two
                        // schedules gets the file once per schedule; unknown hardware ids are
                        // skipped silently.
                        foreach (string HardwareUUID in CSI.HardwareLinks)
                        {
                            ConfigHardwareItem CHI = ConfigurationMain.GetHardwareItem(HardwareUUID);
                            if (CHI != null)
                            {
                                LogEngine.LogFormat("Using hardware: '{0}'", CHI.DisplayName);
                                // This flag is set before the upload is attempted, so a failed
                                // upload still counts as having found hardware.
                                TransferedAtLeastToOne = true;

                                // AtomicTransferCopy sends the file into BOX_DATA_DIR at the box's
                                // address as BOX_USERNAME with that hardware's password; on
                                // failure its ErrorText is logged.
                                SFTP lib = new SFTP();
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
                    }
                }
            }

            // Source files are deleted only when some hardware was found, every upload succeeded
            // and the caller did not ask to skip deletion.
            if (!TransferedAtLeastToOne)
            {
                LogEngine.LogFormat("There was no hardware found to transfer to.");
            }
            else if (!SkipDeletion && Result)
            {
                // DestinationPath and the .lst file are each deleted only if their own flag is
                // set; with two boxes where the second upload fails, for example, Result is false,
                // this block is skipped and both files stay.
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
                        // A failed deletion makes the whole transfer report false even though
                        // every upload succeeded.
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
        /// ErrorCode is set to E_FAIL when the plugin configuration is missing or any job fails,
        /// and the remaining jobs still run after a failure.
        /// </summary>
        public static JobExecutionInfo Execute(DateTime StartReference, CsLog LogEngine)
        {
            // Create a temporary copy of current MainConfiguration
            MainConfigurationData ConfigurationMain = new MainConfigurationData();
            ConfigurationMain.Load();

            JobExecutionInfo Result = new JobExecutionInfo();

            // Without a stored plugin item under the CSV plugin name nothing is queued, and the
            // result fails at once.
            ConfigPluginItem plugin = ConfigurationMain.GetPluginItem(SourceCSV.PLUGIN_NAME_CSV);
            if (plugin == null)
            {
                Result.ErrorCode = JobExecutionInfo.E_FAIL;
                Result.ErrorTextFormat("There is no configuration for plugin type {0} available.", SourceCSV.PLUGIN_NAME_CSV);
                return Result;
            }

            // Every CSV configuration is read from the plugin item's stored XML.
            CSVListItemConfigCollection configurations = new CSVListItemConfigCollection(plugin.XmlData);

            CSVExecutionJobList queue = new CSVExecutionJobList();

            foreach (CSVListItemConfig cc in configurations)
            {
                CSVExecutionJob newjob = new CSVExecutionJob();
                newjob.CSVConfiguration = cc;

                // Only schedules that MustExecuteScheduleItem reports as due for StartReference
                // are kept; the LogEngine argument is used only for these checks, while job output
                // goes to each configuration's own log.
                foreach (string Schedule_UUID in cc.ScheduleItems)
                {
                    if (ConfigurationMain.MustExecuteScheduleItem(Schedule_UUID, StartReference, LogEngine))
                    {
                        newjob.RelatedScheduleItems.Add(Schedule_UUID);
                    }
                }

                // A configuration with no due schedule is left out, so it neither builds its list
                // nor uploads.
                if (newjob.RelatedScheduleItems.Count > 0)
                    queue.Add(newjob);
            }


            // The queue is complete before any job runs, so every due check uses the same
            // StartReference and the same loaded configuration.
            foreach (CSVExecutionJob ej in queue)
            {
                CsLog JobLogEngine = null;
                if (ej.CSVConfiguration.EnableLog)
                    JobLogEngine = new CsLog(ej.CSVConfiguration.LogfilePath);
                else
                    JobLogEngine = new CsLog("");

                JobLogEngine.LogFormat("");
                JobLogEngine.LogFormat("");
                JobLogEngine.LogFormat("Starting job queue execution by service");
                JobLogEngine.LogFormat("=======================================");
                JobLogEngine.LogFormat("Starting CSV configuration: '{0}'", ej.CSVConfiguration.ConfigName);

                // Transfer runs only after a successful list build, with SkipDeletion false so
                // configured deletions apply, and only to the due schedules rather than every
                // schedule of the configuration.
                if (CreateAsciiNumberListFile(ej.CSVConfiguration))
                {
                    JobLogEngine.LogFormat("Starting LST Transfer for configuration: '{0}'", ej.CSVConfiguration.ConfigName);

                    if (TransferLstToBoxes(ej.CSVConfiguration, ej.RelatedScheduleItems, false))
                    {
                        JobLogEngine.LogFormat("LST Transfer for configuration: '{0}' successfully processed.", ej.CSVConfiguration.ConfigName);
                    }
                    else
                    {
                        JobLogEngine.LogFormat("Error: LST transfer for '{0}' reported errors.", ej.CSVConfiguration.ConfigName);
                        // A failure marks the whole result as failed, but the loop goes on with
                        // the next job.
                        Result.ErrorCode = JobExecutionInfo.E_FAIL;
                        Result.ErrorTextFormat("Error: LST transfer for '{0}' reported errors.", ej.CSVConfiguration.ConfigName);
                    }
                }
                else
                {
                    Result.ErrorCode = JobExecutionInfo.E_FAIL;
                    Result.ErrorTextFormat("Error: List creation for '{0}' reported errors.", SourceCSV.PLUGIN_NAME_CSV);
                }
            }

            return Result;
        }
    }
}
