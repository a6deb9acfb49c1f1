/*
 * Exports an ETABS model's database tables to one CSV file per table. It also writes a model
 * information CSV and a per-story summary of peak seismic joint displacements. An embedded filter
 * resource names the tables to export and, optionally, the fields to keep in each. Each run parses
 * it into a case-insensitive dictionary; the export loop checks tables against it, removes each
 * table once exported, and afterwards reports any names left over. Before the loop, every load
 * case, combination and pattern is selected for display. After the loop, the displacement summary
 * is written and the model is reopened from its path.
 */
using ControlEtabs.Services;      // enum logLevel
using ControlEtabs;
using ETABSv1;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace ControlEtabs
{
    /// <summary>
    /// Drives table export for one ETABS model. The model and logger are passed in once and shared
    /// by every method.
    /// </summary>
    public class TableRetriever
    {
        /// <summary>
        /// Receives every progress, warning, error and success message; the export methods write no
        /// other status output.
        /// </summary>
        private ControlEtabs.Services.LoggerService _logger;
        /// <summary>
        /// Every ETABS call goes through this model handle, including the OpenFile call that ends
        /// AnalyzeAndExportSeismicDisplacements.
        /// </summary>
        private cSapModel _sapModel;
        public TableRetriever(cSapModel sapModel, ControlEtabs.Services.LoggerService logger)
        {
            _sapModel = sapModel;
            _logger = logger;
        }

        /// <summary>
        /// Parses lines shaped like "Table Name: FieldA; FieldB" into a map from table name to
        /// requested field keys. For example, "Story Drifts: Story; OutputCase" becomes "Story
        /// Drifts" -&gt; ["Story", "OutputCase"]. A null result means no filter, so callers export
        /// every table with all its fields.
        /// </summary>
        private Dictionary<string, List<string>> ReadEmbeddedTableFilter()
        {
            // The resource is looked up in the assembly that contains MainForm, matched only by
            // the end of its manifest name.
            var asm = typeof(MainForm).Assembly;

            // case-insensitive search for any resource ending in “table_filter.txt”
            var resourceName = asm
                .GetManifestResourceNames()
                .FirstOrDefault(name =>
                    name.EndsWith("table_filter.txt", StringComparison.OrdinalIgnoreCase));

            // No such resource gives null, which both export methods treat as "export everything".
            if (resourceName == null)
                return null;

            // load and parse
            var stream = asm.GetManifestResourceStream(resourceName);

            // Reads every line before parsing, so blank lines are kept here and dropped in the
            // parse loop below.
            var reader = new StreamReader(stream);
            var lines = new List<string>();
            while (!reader.EndOfStream)
            {
                lines.Add(reader.ReadLine());
            }

            // An empty resource leaves the list at zero lines, so the result stays null and is
            // treated the same as a missing resource.
            Dictionary<string, List<string>> filterTables = null;
            if (lines != null && lines.Count > 0)
            {
                filterTables = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
                foreach (var line in lines)
                {
                    if (string.IsNullOrWhiteSpace(line))
                        continue;
                    // Text after a second colon is ignored, because only columns[0] and columns[1]
                    // are used.
                    var columns = line.Split(':');
                    var tableName = columns[0].Trim();
                    // A line with no colon gives a null field list, meaning all fields of that
                    // table. "Table:" with nothing after it gives an empty, non-null list, meaning
                    // no requested fields match.
                    var fields = columns.Length > 1
                        ? columns[1].Split(';').Select(f => f.Trim()).Where(f => !string.IsNullOrWhiteSpace(f)).ToList()
                        : null;
                    // The indexer assignment lets a later line for the same table, compared
                    // case-insensitively, replace an earlier one.
                    filterTables[tableName] = fields;
                }
            }
            return filterTables;
        }

        /// <summary>
        /// Synchronous export. It runs the whole export on the calling thread and uses Invoke only
        /// for the progress bar. Checkbox state is read directly.
        /// </summary>
        public void RetrieveTablesAndFields(string tablesDir, ProgressBar progressBar, CancellationToken token, CheckBox showDetails)
        {
            // The filter dictionary is also used as a to-do list: entries are removed on success
            // and reported at the end.
            var filterTables = ReadEmbeddedTableFilter(); // Read the embedded table filter file

            var dbTables = _sapModel.DatabaseTables;
            var numberTables = 0;
            string[] tableKeys = null;
            string[] tableNames = null;
            int[] tableStatus = null;
            bool[] tableSelected = null;

            // Get the list of tables
            int ret = dbTables.GetAllTables(
                ref numberTables,
                ref tableKeys,
                ref tableNames,
                ref tableStatus,
                ref tableSelected
            );

            // A failed table listing is logged and raised as FileNotFoundException before any UI
            // or file work happens.
            if (ret != 0 || tableKeys == null)
            {
                _logger.Log("Error retrieving tables.", ControlEtabs.Services.logLevel.Error);
                throw new FileNotFoundException("Error retrieving tables. ");
            }

            // Prepare the progress bar on the UI thread
            progressBar.Invoke((MethodInvoker)(() =>
            {
                // Invoke runs this on the control's UI thread. The maximum counts every table
                // ETABS returned, including ones the filter will skip.
                progressBar.Minimum = 0;
                progressBar.Maximum = numberTables;
                progressBar.Value = 0;
            }));

            var csvPaths = new List<string>();
            // Selecting all cases, combinations and patterns for display makes the exported tables
            // include results for all of them.
            try
            {
                int nCases = 0;
                string[] allCases = null;

                if (_sapModel
                      .LoadCases
                      .GetNameList(ref nCases, ref allCases)
                    == 0
                    && allCases != null)
                {
                    // Each GetNameList result is applied only when the call returned 0 and filled
                    // the array; otherwise that group's display selection is left as it was.
                    dbTables.SetLoadCasesSelectedForDisplay(ref allCases);
                }

                int nCombos = 0;
                string[] allCombos = null;

                if (_sapModel
                      .RespCombo
                      .GetNameList(ref nCombos, ref allCombos)
                    == 0
                    && allCombos != null)
                {
                    dbTables.SetLoadCombinationsSelectedForDisplay(ref allCombos);
                }

                int nPatterns = 0;
                string[] allPatterns = null;

                if (_sapModel
                      .LoadPatterns
                      .GetNameList(ref nPatterns, ref allPatterns)
                    == 0
                    && allPatterns != null)
                {
                    dbTables.SetLoadPatternsSelectedForDisplay(ref allPatterns);
                }
            }
            catch (Exception ex)
            {
                // A failure while selecting is logged and swallowed, so export continues with
                // whatever display selection ETABS already had.
                _logger.Log(ex.Message, ControlEtabs.Services.logLevel.Error);
            }

            // Loop through each table
            for (int i = 0; i < numberTables; i++)
            {
                // Cancellation is checked once per table and surfaces as
                // OperationCanceledException, leaving already written CSV files in place.
                token.ThrowIfCancellationRequested();

                var tableKey = tableKeys[i];
                var tableName = tableNames[i];

                // If there's a filter and this table is not requested, skip it
                if (filterTables != null && !filterTables.ContainsKey(tableName))
                {

                    // Skipped tables are logged only in detailed mode, numbered from 1 in ETABS
                    // order.
                    if (showDetails.Checked == true)
                    {

                        _logger.Log($"Table {i + 1}: \"{tableName}\" wasn't in your requested tables.", ControlEtabs.Services.logLevel.Info);
                    }


                    // The continue also skips the progress update at the bottom of the loop for
                    // this index.
                    continue;
                }

                // Filter by requested fields if any
                if (filterTables == null || filterTables.ContainsKey(tableName))
                {

                    // Sanitize the final CSV name
                    var sanitized = string.Concat(tableName.Split(Path.GetInvalidFileNameChars()));
                    // Characters invalid in file names are removed, not replaced: a table named
                    // "A/B" would be written as "AB.csv". Two names that differ only in such
                    // characters map to the same file.
                    var csvPath = Path.Combine(tablesDir, sanitized + ".csv");
                    // Retrieve the list of all fields in the table
                    string[] fieldKeys = null;
                    string[] fieldNames = null;
                    string[] fieldDescs = null;
                    string[] fieldUnits = null;
                    bool[] isImportable = null;

                    int tableVersion = 0;
                    int fieldCount = 0;

                    // Besides the field keys, this fills tableVersion, which is passed on to the
                    // CSV export call.
                    var retFields = dbTables.GetAllFieldsInTable(
                        tableKey,
                        ref tableVersion,
                        ref fieldCount,
                        ref fieldKeys,
                        ref fieldNames,
                        ref fieldDescs,
                        ref fieldUnits,
                        ref isImportable
                    );

                    if (retFields != 0)
                    {
                        // The failure is not logged. The table also stays in filterTables, so in
                        // detailed mode it is later reported as not found in the database.
                        continue; // Skip this table if it fails
                    }

                    List<string> requestedFields;
                    // Requested names are compared to the table's keys without regard to case.
                    // With keys ["Story", "Ux", "Uy"], the request ["uy", "Drift"] reports only
                    // "Drift" as missing.
                    if (filterTables != null && filterTables.TryGetValue(tableName, out requestedFields) && requestedFields != null)
                    {
                        // Find missing fields
                        var missingFields = requestedFields
                            .Where(req => !fieldKeys.Contains(req, StringComparer.OrdinalIgnoreCase))
                            .ToList();

                        // Warn in the log
                        if (missingFields.Count > 0)
                        {
                            if (showDetails.Checked == true)
                            {
                                _logger.Log(
                                    "Warning: In table \"" + tableName + "\", " +
                                    "the following requested fields were not found: " +
                                    string.Join(", ", missingFields.Select(f => $"\"{f}\"")) +
                                    " \n The following fields are available: " +
                                    string.Join(", ", fieldKeys.Select(f => $"\"{f}\"")),
                                    ControlEtabs.Services.logLevel.Warning
                                );
                            }
                                

                        }
                    }


                    // Decide which fields to include
                    //     If no filter => all fields
                    //     If filter => keep only intersection of fields in requestedFields and actual DB fields
                    string[] fieldsToUse = (filterTables != null && filterTables.TryGetValue(tableName, out requestedFields) && requestedFields != null)
                        ? fieldKeys.Where(f => requestedFields.Contains(f, StringComparer.OrdinalIgnoreCase)).ToArray()
                        : (string[])fieldKeys.Clone(); // all fields


                    // Call GetTableForDisplayCSVFile
                    var groupName = "ALL";
                    // fieldsToUse keeps the database's field order and spelling, not the filter's.
                    // Keys ["Story", "OutputCase", "Ux", "Uy"] with the request ["uy", "Story"]
                    // give ["Story", "Uy"]. With no filter, or a null list, it is a separate copy
                    // of all keys.
                    try
                    {

                        // ETABS writes the CSV file itself, comma-delimited, for the "ALL" group,
                        // using the columns in fieldsToUse.
                        var ret2 = dbTables.GetTableForDisplayCSVFile(
                            tableKey,
                            ref fieldsToUse,    // which columns we want
                            groupName,          // "ALL" or specific group/story
                            ref tableVersion,   // table version
                            csvPath,            // direct CSV output
                            ","                 // CSV delimiter
                        );
                        if (ret2 != 0)
                        {
                            _logger.Log("Table \"" + tableName + "\" could not be exported (error " + ret2 + ").", ControlEtabs.Services.logLevel.Error);
                            // After an error code the table is left in filterTables, so it can
                            // also show up later as not found.
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Log("An error occurred: " + ex.Message, ControlEtabs.Services.logLevel.Error);
                        // Only the message is carried into a new Exception, which ends the whole
                        // run and skips the displacement export and the final summary.
                        throw new Exception(ex.Message);
                    }



                    // Log success
                    if (showDetails.Checked == true)
                    {

                        // Detailed mode adds the 1-based table index to the success line.
                        _logger.Log(
                            $"Table {i + 1}: \"{tableName}\" was created.",
                            ControlEtabs.Services.logLevel.Success
                        );

                    }
                    else
                    {

                        _logger.Log(
                            "Table \"" + tableName + "\" was created.",
                            ControlEtabs.Services.logLevel.Success
                        );


                    }

                    // Remove it from filterTables so that leftover tables can be reported after the loop
                    if (filterTables != null)
                    {
                        // Whatever remains in the dictionary after the loop was requested but
                        // never exported.
                        filterTables.Remove(tableName);
                    }
                }


                // Update progress bar every 10th table
                if (i % 10 == 2)
                {
                    // The bar moves only at indices 2, 12, 22, and so on, and is set to 3, 13, 23.
                    // With 25 tables its last value is 23, and skipped indices never reach this
                    // point.
                    progressBar.Invoke((MethodInvoker)(() =>
                    {
                        progressBar.Value = (i + 1);
                    }));
                }

            } // end for each table



            // Runs after the table loop, and only if no exception ended it. It writes the
            // displacement summary and then reopens the model file.
            AnalyzeAndExportSeismicDisplacements();

            // --- Check for unmatched tables in filterTables ---
            if (filterTables != null && filterTables.Count > 0)
            {
                // Leftover names are listed only in detailed mode; the final success message below
                // is logged either way.
                if (showDetails.Checked == true)
                {

                    foreach (var unmatchedTable in filterTables)
                    {
                        // Log a warning for each unmatched table
                        _logger.Log(
                            "Warning: The requested table \"" + unmatchedTable.Key + "\" were not found in the database.",
                            ControlEtabs.Services.logLevel.Warning
                        );
                    }
                }


            }


            // Final log
            _logger.Log("All tables saved as CSV in:\n\"" + tablesDir + "\"",
                ControlEtabs.Services.logLevel.Success);



        }

        /// <summary>
        /// Asynchronous export. Load selection and the table loop run on thread-pool threads via
        /// Task.Run, and UI updates are marshalled with Invoke. An optional set of table names
        /// narrows the embedded filter.
        /// </summary>
        public async Task RetrieveTablesAndFieldsAsync( string tablesDir,
                                                        ProgressBar progressBar,
                                                        CancellationToken token,
                                                        CheckBox showDetails,
                                                        ISet<string> selectedTableNames = null)
        {
            // Pull in the embedded filter
            var filterTables = ReadEmbeddedTableFilter();

            // Apply user selection if one was passed
            if (selectedTableNames != null && filterTables != null)
            {
                // Keeps only filter entries whose names are in the caller's set, using that set's
                // comparer, and rebuilds a case-insensitive dictionary. If no embedded filter
                // exists, the selection is ignored and every table is exported.
                filterTables = filterTables
                  .Where(item => selectedTableNames.Contains(item.Key))
                  .ToDictionary(item => item.Key,
                                item => item.Value,
                                StringComparer.OrdinalIgnoreCase);
            }

            var dbTables = _sapModel.DatabaseTables;
            int numberTables = 0;
            string[] tableKeys = null, tableNames = null;
            int[] status = null;
            bool[] selected = null;

            // Get full list of tables
            int ret = dbTables.GetAllTables(
                ref numberTables,
                ref tableKeys,
                ref tableNames,
                ref status,
                ref selected
            );
            // Same failure handling as the synchronous path: log, then throw FileNotFoundException
            // before the progress bar is touched.
            if (ret != 0 || tableKeys == null)
            {
                _logger.Log("Error retrieving tables.", ControlEtabs.Services.logLevel.Error);
                throw new FileNotFoundException("Error retrieving tables.");
            }

            // Prep UI
            progressBar.Invoke((MethodInvoker)(() => {
                // Invoke blocks until the UI thread has reset the bar, so the loop below never
                // races this setup.
                progressBar.Minimum = 0;
                progressBar.Maximum = numberTables;
                progressBar.Value = 0;
            }));

            var csvPaths = new List<string>();
            try
            {
                // Display selection runs on a pool thread. It is awaited before the loop, so every
                // export sees the full selection.
                await Task.Run(() =>
                {
                    // cases
                    int nCases = 0;
                    string[] allCases = null;
                    if (_sapModel.LoadCases.GetNameList(
                            ref nCases, ref allCases
                        ) == 0
                        && allCases != null
                    )
                    {
                        dbTables.SetLoadCasesSelectedForDisplay(ref allCases);
                    }

                    // combos
                    int nCombos = 0;
                    string[] allCombos = null;
                    if (_sapModel.RespCombo.GetNameList(ref nCombos, ref allCombos) == 0
                        && allCombos != null
                    )
                    {
                        dbTables.SetLoadCombinationsSelectedForDisplay(ref allCombos);
                    }

                    // patterns
                    int nPatterns = 0;
                    string[] allPatterns = null;
                    if (_sapModel.LoadPatterns.GetNameList(
                            ref nPatterns, ref allPatterns
                        ) == 0
                        && allPatterns != null
                    )
                    {
                        dbTables.SetLoadPatternsSelectedForDisplay(ref allPatterns);
                    }
                });
            }
            catch (Exception ex)
            {
                // A failure inside the awaited Task.Run is rethrown here, logged, and then
                // ignored.
                _logger.Log(ex.Message, ControlEtabs.Services.logLevel.Error);
            }

            // Loop all tables
            await Task.Run(async () =>
            {
                // The token passed to Task.Run keeps the loop from starting if cancellation was
                // already requested; inside, each iteration checks it again.
                for (var i = 0; i < numberTables; i++)
                {
                    // Throws OperationCanceledException out of the lambda, so the awaiting caller
                    // sees the task as cancelled.
                    token.ThrowIfCancellationRequested();
                    var key = tableKeys[i];
                    var name = tableNames[i];

                    // skip un-requested tables
                    if (filterTables != null && !filterTables.ContainsKey(name))
                    {
                        // Skips tables missing from the possibly narrowed filter, logging them
                        // only in detailed mode.
                        if (showDetails.Checked)
                            _logger.Log(
                              $"Table {i + 1}: \"{name}\" wasn't in your requested tables.",
                              ControlEtabs.Services.logLevel.Info
                            );
                        continue;
                    }


                    // Filter by requested fields if any
                    if (filterTables == null || filterTables.ContainsKey(name))
                    {

                        // Sanitize the final CSV name
                        var sanitized = string.Concat(name.Split(Path.GetInvalidFileNameChars()));
                        // Invalid file-name characters are dropped from the table name to form the
                        // CSV name, as in the synchronous path.
                        var csvPath = Path.Combine(tablesDir, sanitized + ".csv");
                        // Retrieve the list of all fields in the table
                        string[] fieldKeys = null;
                        string[] fieldNames = null;
                        string[] fieldDescs = null;
                        string[] fieldUnits = null;
                        bool[] isImportable = null;

                        int tableVersion = 0;
                        int fieldCount = 0;

                        var retFields = dbTables.GetAllFieldsInTable(
                            key,
                            ref tableVersion,
                            ref fieldCount,
                            ref fieldKeys,
                            ref fieldNames,
                            ref fieldDescs,
                            ref fieldUnits,
                            ref isImportable
                        );

                        if (retFields != 0)
                        {
                            // Unlogged skip; the name stays in filterTables and is reported at the
                            // end as not found.
                            continue; // Skip this table if it fails
                        }

                        List<string> requested;
                        // Missing-field detection ignores case, so "ux" matches the key "Ux".
                        if (filterTables != null && filterTables.TryGetValue(name, out requested) && requested != null)
                        {
                            // Find missing fields
                            var missingFields = requested
                                .Where(req => !fieldKeys.Contains(req, StringComparer.OrdinalIgnoreCase))
                                .ToList();

                            // Warn in the log
                            if (missingFields.Count > 0)
                            {
                                if (showDetails.Checked == true)
                                {
                                    _logger.Log(
                                        "Warning: In table \"" + name + "\", " +
                                        "the following requested fields were not found: " +
                                        string.Join(", ", missingFields.Select(f => $"\"{f}\"")) +
                                        "\nAvailable fields: " +
                                        string.Join(", ", fieldKeys.Select(f => $"\"{f}\"")),
                                        ControlEtabs.Services.logLevel.Warning
                                    );
                                }


                            }
                        }


                        // Decide which fields to include
                        //     If no filter => all fields
                        //     If filter => keep only intersection of fields in requestedFields and actual DB fields
                        string[] fieldsToUse = (filterTables != null && filterTables.TryGetValue(name, out requested) && requested != null)
                            ? fieldKeys.Where(f => requested.Contains(f, StringComparer.OrdinalIgnoreCase)).ToArray()
                            : (string[])fieldKeys.Clone(); // all fields


                        // Call GetTableForDisplayCSVFile
                        var groupName = "ALL";
                        // The export keeps the database's field order and spelling. A null or
                        // absent field list exports every column.
                        try
                        {

                            var ret2 = dbTables.GetTableForDisplayCSVFile(
                                key,
                                ref fieldsToUse,    // which columns we want
                                groupName,          // "ALL" or specific group/story
                                ref tableVersion,   // table version
                                csvPath,            // direct CSV output
                                ","                 // CSV delimiter
                            );
                            if (ret2 != 0)
                            {
                                _logger.Log("Table \"" + name + "\" could not be exported (error " + ret2 + ").", ControlEtabs.Services.logLevel.Error);
                                continue;
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.Log("An error occurred: " + ex.Message, ControlEtabs.Services.logLevel.Error);
                            // Rethrowing with throw keeps the original exception type and stack.
                            // It ends the loop task, and the outer await raises it to the caller.
                            throw;
                        }
                        if (showDetails.Checked == true)
                        {

                            _logger.Log(
                                $"Table {i + 1}: \"{name}\" was created.",
                                ControlEtabs.Services.logLevel.Success
                            );

                        }
                        else
                        {

                            _logger.Log(
                                "Table \"" + name + "\" was created.",
                                ControlEtabs.Services.logLevel.Success
                            );


                        }

                        // Remove it from filterTables so that leftover tables can be reported after the loop
                        if (filterTables != null)
                        {
                            // Successful tables leave the dictionary, so the leftover report lists
                            // only tables that were not exported.
                            filterTables.Remove(name);
                        }
                    }

                    // progress bar
                    if (i % 10 == 2)
                        progressBar.Invoke((MethodInvoker)(() => {
                            // Updated only when i % 10 == 2, for example value 13 at index 12. The
                            // synchronous Invoke finishes before i changes.
                            progressBar.Value = i + 1;
                        }));


                    // Yields after each table so the loop's continuation is rescheduled rather
                    // than running all tables in one uninterrupted stretch.
                    await Task.Yield();
                }

            }, token);

            // Export seismic displacements (synchronous → no async here)
            await Task.Run(() =>
            {
                // Runs on a pool thread after all tables. The token only prevents it from
                // starting; it is not checked inside.
                AnalyzeAndExportSeismicDisplacements();
            }, token);


            // Any leftovers in the dictionary were not found
            if (filterTables != null && filterTables.Count > 0)
            {
                // Orphan names are logged only in detailed mode.
                if (showDetails.Checked == true)
                {
                    foreach (var orphan in filterTables)
                    {
                        _logger.Log(
                          $"Warning: The requested table \"{orphan.Key}\" was not found in the database.",
                          ControlEtabs.Services.logLevel.Warning
                        );
                    }
                }



            }

            // Final log
            _logger.Log("All tables saved as CSV in:\n\"" + tablesDir + "\"",
                ControlEtabs.Services.logLevel.Success);

        }

        /// <summary>
        /// Resets tablesDir to an empty hidden folder with a Models subfolder, and copies the model
        /// file there under its own file name.
        /// </summary>
        public void CreateTableAndCopyModel(string tablesDir, string modelPath)
        {
            try
            {
                if (Directory.Exists(tablesDir))
                {
                    // Recursive delete removes every earlier export before the folder is rebuilt.
                    Directory.Delete(tablesDir, true);
                }

            }
            catch (Exception ex)
            {
                // Any delete failure is logged twice and turned into FileNotFoundException.
                _logger.Log("Failed to delete directory: " + ex.Message +". Or there is no directory.", ControlEtabs.Services.logLevel.Error);

                _logger.Log("Operation canceled due to Errors.\n", ControlEtabs.Services.logLevel.Error);

                throw new FileNotFoundException("Error deleting directory ");
            }
            finally
            {
                // Recreate the directories if they don't exist
                Directory.CreateDirectory(tablesDir);
                // Because this sits in finally, the folders are recreated, hidden and the model
                // copied even when the delete failed. If one of these steps throws, that exception
                // replaces the one thrown above.
                Directory.CreateDirectory(Path.Combine(tablesDir, "Models"));

                // Hide the directory
                File.SetAttributes(tablesDir, File.GetAttributes(tablesDir) | FileAttributes.Hidden);

                var destinationPath = Path.Combine(tablesDir, "Models", Path.GetFileName(modelPath));
                // overwrite: true replaces a copy with the same name; modelPath itself is never
                // changed.
                File.Copy(modelPath, destinationPath, overwrite: true);


            }
        }

        /// <summary>
        /// Writes _Model_Information.csv into MainForm._tablesDir with one header row and one data
        /// row: the ETABS version text followed by six trimmed control values. Returns 1 on success
        /// and throws IOException on write failure.
        /// </summary>
        public int SaveInformationCsv(cSapModel SapModel, TextBox projectName, TextBox periodX, TextBox periodY, ComboBox soilType, ComboBox structuralSystem, ComboBox seismicHazard)
        {
            string FileNameCsv = null;
            string PeriodXcsv = null;
            string PeriodYcsv = null;
            string SoilTypeCsv = null;
            string StructuralSystemCsv = null;
            string DesignSpectralAccelerationCsv = null;

            // Each Invoke reads one control on its UI thread and waits, so all six values are set
            // before the file is written.
            projectName.Invoke((MethodInvoker)(() =>
            {
                FileNameCsv = projectName.Text.Trim();
            }));
            periodX.Invoke((MethodInvoker)(() =>
            {
                PeriodXcsv = periodX.Text.Trim();
            }));
            periodY.Invoke((MethodInvoker)(() =>
            {
                PeriodYcsv = periodY.Text.Trim();
            }));
            soilType.Invoke((MethodInvoker)(() =>
            {
                SoilTypeCsv = soilType.Text.Trim();
            }));
            structuralSystem.Invoke((MethodInvoker)(() =>
            {
                StructuralSystemCsv = structuralSystem.Text.Trim();
            }));
            seismicHazard.Invoke((MethodInvoker)(() =>
            {
                DesignSpectralAccelerationCsv = seismicHazard.Text.Trim();
            }));

            // Define the path for the CSV file
            string filePath = Path.Combine(MainForm._tablesDir, "_Model_Information.csv");

            // Fetch version information from ETABS
            double version = 0;
            string text = null;
            // Fills text with the program version string, which becomes the first CSV column. Its
            // return code is not checked.
            SapModel.GetVersion(ref text, ref version);

            // UTF8Encoding(true) writes a byte-order mark, and append: false replaces any earlier
            // file. Values are written as-is without quoting.
            try
            {
                // Write to the CSV file
                using (StreamWriter writer = new StreamWriter(filePath, false, new System.Text.UTF8Encoding(true))) // Overwrite existing file
                {
                    // CSV header
                    writer.WriteLine("EtabsVersion,FileName,PeriodX,PeriodY,SoilType,StructuralSystem,DesignSpectralAcceleration");

                    // Data row
                    writer.WriteLine($"{text}," +
                                     $"{FileNameCsv}," +
                                     $"{PeriodXcsv}," +
                                     $"{PeriodYcsv}," +
                                     $"{SoilTypeCsv}," +
                                     $"{StructuralSystemCsv}," +
                                     $"{DesignSpectralAccelerationCsv}");
                }

                _logger.Log("Model Information CSV saved successfully.", ControlEtabs.Services.logLevel.Success);
                // 1 is the only value returned; failures leave by exception instead.
                return 1;
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, and its message is added to
                // the new one.
                throw new IOException("Failed to save Model Information CSV file: " + ex.Message, ex);
            }

        }

        /// <summary>
        /// Builds "Joint Displacements.csv" holding the largest absolute Ux and Uy per seismic load
        /// case and story. Afterwards it reopens the model from MainForm._modelPath. Early exits
        /// either log (not analyzed) or show a MessageBox, and in those cases nothing is written
        /// and the model is not reopened.
        /// </summary>
        private void AnalyzeAndExportSeismicDisplacements()
        {
            // A result of 0 means not analyzed; the method logs and returns without touching files
            // or the model.
            if (MainForm.IsEtabsAnalyzed(_sapModel)==0)
            {
                _logger.Log("Model has not been analyzed. Please run the analysis before proceeding.", ControlEtabs.Services.logLevel.Error);

                return;
            }


            // Retrieve Seismic Load Patterns
            List<string> seismicLoadPatterns = new List<string>();

            int NumberNames = 0;
            string[] MyName = Array.Empty<string>();
            // Seismic patterns are chosen from all load patterns; a failed listing stops the
            // summary.
            int retLP = _sapModel.LoadPatterns.GetNameList(ref NumberNames, ref MyName);

            if (retLP != 0)
            {
                MessageBox.Show("Failed to retrieve load pattern names.");
                return;
            }
            else
            {
                foreach (string name in MyName)
                {
                    eLoadPatternType pType = eLoadPatternType.Other;
                    // Patterns whose type lookup fails are skipped; only Quake and QuakeDrift
                    // types are kept.
                    int retType = _sapModel.LoadPatterns.GetLoadType(name, ref pType);
                    // 'Quake' is a common type for seismic load patterns
                    if (retType == 0 && (pType == eLoadPatternType.Quake || pType == eLoadPatternType.QuakeDrift))
                    {
                        seismicLoadPatterns.Add(name);
                    }
                }
            }

            // With no seismic patterns there is nothing to summarize, so no file is written.
            if (seismicLoadPatterns.Count == 0)
            {
                MessageBox.Show("No seismic load patterns found.");
                return;
            }

            // Retrieve Joint Displacements
            string[] FieldsKeysIncluded = Array.Empty<string>();
            string[] TableData = Array.Empty<string>();
            int NumberRecords = 0;

            // Retrieve the Joint Displacements table
            string TableKey = "Joint Displacements";
            string GroupName = "All";
            string[] FieldKeyList = Array.Empty<string>();
            int TableVersion = 0;

            // Reads the table as one flat string array. FieldsKeysIncluded receives the column
            // keys actually returned, and their order sets the stride of TableData.
            int retTable = _sapModel.DatabaseTables.GetTableForDisplayArray(
                TableKey,
                ref FieldKeyList,
                GroupName,
                ref TableVersion,
                ref FieldsKeysIncluded,
                ref NumberRecords,
                ref TableData
            );

            if (retTable != 0)
            {
                MessageBox.Show("Error retrieving Joint Displacements table.");
                return;
            }

            // Each record occupies numCols consecutive entries in TableData.
            int numCols = FieldsKeysIncluded.Length;

            // Identify column indices
            int colOutputCase = Array.IndexOf(FieldsKeysIncluded, "OutputCase");
            int colStory = Array.IndexOf(FieldsKeysIncluded, "Story");
            int colUX = Array.IndexOf(FieldsKeysIncluded, "Ux");
            int colUY = Array.IndexOf(FieldsKeysIncluded, "Uy");

            // Columns are found by exact, case-sensitive key; if any is absent the summary is
            // abandoned.
            if (colOutputCase == -1 || colStory == -1 || colUX == -1 || colUY == -1)
            {
                MessageBox.Show("Required columns not found: OutputCase, Story, Ux, Uy");
                return;
            }

            // Aggregate Maximum Displacements per LoadCase and Story
            var displacementData = new Dictionary<(string LoadCase, string Story), (double MaxUX, double MaxUY)>();

            // Row r's value for column c sits at TableData[r * numCols + c]. With 10 columns and
            // Ux at index 6, record 3's Ux is TableData[36].
            for (int r = 0; r < NumberRecords; r++)
            {
                int baseIndex = r * numCols;
                // Only the Uy position is bounds-checked, and a short trailing record is skipped.
                if ((baseIndex + colUY) < TableData.Length)
                {
                    string loadCase = TableData[baseIndex + colOutputCase];

                    // Filter: only process if this is one of our seismic load patterns
                    if (!seismicLoadPatterns.Contains(loadCase))
                    {
                        // The output case must equal a seismic pattern name exactly; other cases
                        // and combinations are dropped.
                        continue;
                    }

                    // Ux and Uy are parsed with the invariant culture. Text that fails to parse
                    // counts as 0, and signs are dropped, so a negative peak competes by size.
                    string story = TableData[baseIndex + colStory];

                    // Parse displacements as double; use Absolute values for comparison
                    double ux = double.TryParse(TableData[baseIndex + colUX], NumberStyles.Float, CultureInfo.InvariantCulture, out double uxVal) ? Math.Abs(uxVal) : 0.0;
                    double uy = double.TryParse(TableData[baseIndex + colUY], NumberStyles.Float, CultureInfo.InvariantCulture, out double uyVal) ? Math.Abs(uyVal) : 0.0;

                    var key = (loadCase, story);

                    // The maximum is taken over every joint and row of the same case and story.
                    // Rows (EQX, Story2, Ux -0.012) and (EQX, Story2, Ux 0.008) give MaxUX 0.012.
                    if (!displacementData.ContainsKey(key))
                    {
                        displacementData[key] = (ux, uy);
                    }
                    else
                    {
                        var currentMax = displacementData[key];
                        double newMaxUX = Math.Max(currentMax.MaxUX, ux);
                        double newMaxUY = Math.Max(currentMax.MaxUY, uy);
                        displacementData[key] = (newMaxUX, newMaxUY);
                    }
                }
            }

            // Prepare Results for Export (list of DisplacementResult)
            var results = displacementData
                .Select(kvp => new DisplacementResult
                {
                    LoadCase = kvp.Key.LoadCase,
                    Story = kvp.Key.Story,
                    MaxUX = kvp.Value.MaxUX,
                    MaxUY = kvp.Value.MaxUY
                })
                .ToList();

            // Export to CSV
            string tempPath = Path.GetTempPath(); // e.g., C:\Users\<User>\AppData\Local\Temp\
            // Path.Combine starts over at any rooted later part, so if MainForm._tablesDir is
            // absolute, the temp path does not appear in the result.
            string csvFilePath = Path.Combine(tempPath, MainForm._tablesDir, "Joint Displacements.csv");
            using (StreamWriter writer = new StreamWriter(csvFilePath))
            {
                // Write header row
                writer.WriteLine("LoadCase,Story,MaxUX,MaxUY");

                // Write each row of data
                foreach (var item in results)
                {
                    // Invariant formatting writes decimals with a period, so they do not clash
                    // with the comma delimiter on any system culture.
                    writer.WriteLine(FormattableString.Invariant($"{item.LoadCase},{item.Story},{item.MaxUX},{item.MaxUY}"));
                }
            }



            // -----------------------------
            // Reopen the model from its original path
            _sapModel.File.OpenFile(MainForm._modelPath);
            // -----------------------------


        }

        /// <summary>
        /// One output row of the displacement summary: a load case and story with their largest
        /// absolute Ux and Uy.
        /// </summary>
        public class DisplacementResult
        {
            public string LoadCase { get; set; }
            public string Story { get; set; }
            public double MaxUX { get; set; }
            public double MaxUY { get; set; }
        }

    }
}
