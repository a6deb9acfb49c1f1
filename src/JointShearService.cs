/*
 * Builds a joint-shear variant of the open ETABS model and exports its concrete joint envelope
 * tables to CSV. JointShearMethod reads the structural system from a combo box, sets units and
 * calls the model copy helper. It then uses SelectStructuralElements to select concrete frames and
 * SetJointShearPhiPref and SetJointShearOverwrites to change ACI 318-14 or 318-19 design settings
 * for them. Three envelope tables are then exported, and in all cases where export is reached the
 * file name read at the start is reopened.
 */
using ControlEtabs.Services;
using ETABSv1;
using System;
using System.IO;
using System.Windows.Forms;

namespace ControlEtabs
{
    /// <summary>
    /// The set methods take the model as a parameter rather than using the field. JointShearMethod
    /// passes the field, so both refer to the same model.
    /// </summary>
    class JointShearService
    {
        private cSapModel _sapModel;
        private ComboBox _comboBox;
        private LoggerService _logger;

        public JointShearService(cSapModel sapModel, ComboBox comboBox,
            LoggerService logger)
        {
            _sapModel = sapModel;
            _comboBox = comboBox;
            _logger = logger;
        }

        // FileExtraction method

        public void JointShearMethod(string tablesDir)
        {
            //  Get the full path/filename of the current ETABS model
            string filename = _sapModel.GetModelFilename(true);

            // Both calls select newtons, millimetres and degrees Celsius, so the exported CSV
            // values are in these units.
            _sapModel.SetPresentUnits(eUnits.N_mm_C);
            _sapModel.SetPresentUnits_2(eForce.N, eLength.mm, eTemperature.C);

            string comboText = string.Empty;


            // The combo box text must be read on the UI thread. From a worker thread the read goes
            // through Invoke, which blocks until the lambda has assigned comboText.
            if (_comboBox.InvokeRequired)
            {
                _comboBox.Invoke(new MethodInvoker(() =>
                {
                    comboText = _comboBox.Text.Trim();
                }));
            }
            else
            {
                comboText = _comboBox.Text.Trim();
            }

            // Only two structural system labels are handled. Any other text logs an error and
            // returns before any copy, export or reopen happens.
            switch (comboText)
            {
                // Special frame: phi 0.85 is set once, and columns and beams are both selected
                // without any overwrite.
                case "قاب خمشی بتن آرمه ویژه":

                    // Save the model copy
                    MainForm.SaveModelCopy(_sapModel, Path.Combine(tablesDir, "Models", Path.GetFileName(filename)), "_JointShear");

                    double phi_Spec = 0.85;

                    SelectStructuralElements(true, true);
                    SetJointShearPhiPref(_sapModel, phi_Spec);

                    break;

                // Intermediate frame: columns are selected and given overwrite value 1, then beams
                // replace that selection and get value 2. Each select must come before its
                // overwrite, because the overwrite acts on the current selection.
                case "قاب خمشی بتن آرمه متوسط":

                    // Save the model copy

                    MainForm.SaveModelCopy(_sapModel, Path.Combine(tablesDir, "Models", Path.GetFileName(filename)), "_JointShear");

                    double phi_Int = 0.75;

                    SetJointShearPhiPref(_sapModel, phi_Int);
                    SelectStructuralElements(true, false);
                    SetJointShearOverwrites(_sapModel, 1);

                    SelectStructuralElements(false, true);
                    SetJointShearOverwrites(_sapModel, 2);


                    break;

                default:

                    _logger.Log("The Structural Type is Invalid for the \"Joint Shear\" model creating.", logLevel.Error);

                    return;

            }

            // Removes the beam or column selection left by the last SelectStructuralElements call.
            _sapModel.SelectObj.ClearSelection();

            _logger.Log("The Joint Shear file has been created.", logLevel.Info);

            // These ref and parameter variables are shared by all three exports, so each call may
            // change fieldKeyList and tableVersion for the next one.
            string[] fieldKeyList = null;
            int tableVersion = 0;
            string groupName = null;
            string delimiter = ",";

            // The tables are requested in order 318-19, 318-14, 318-08. Only an exception stops
            // the sequence, and it skips the remaining tables.
            try
            {
                //Export "Concrete Joint Envelope - ACI 318-19" CSV Export
                string aci2019name = "Concrete Joint Envelope - ACI 318-19";
                // Splitting on invalid file-name characters and joining the pieces removes those
                // characters. This title has none, so the file is tablesDir\Concrete Joint
                // Envelope - ACI 318-19.csv.
                string aci2019_safe = string.Concat(aci2019name.Split(Path.GetInvalidFileNameChars()));
                string csvPath2019 = Path.Combine(tablesDir, aci2019_safe + ".csv");
                _sapModel.DatabaseTables.GetTableForDisplayCSVFile(aci2019name, ref fieldKeyList, groupName, ref tableVersion, csvPath2019, delimiter);

                //Export "Concrete Joint Envelope - ACI 318-14" CSV Export
                string aci14name = "Concrete Joint Envelope - ACI 318-14";
                string aci14_safe = string.Concat(aci14name.Split(Path.GetInvalidFileNameChars()));
                string csvPath14 = Path.Combine(tablesDir, aci14_safe + ".csv");
                _sapModel.DatabaseTables.GetTableForDisplayCSVFile(aci14name, ref fieldKeyList, groupName, ref tableVersion, csvPath14, delimiter);

                // Export "Concrete Joint Envelope - ACI 318-08" CSV Export
                string aci08name = "Concrete Joint Envelope - ACI 318-08";
                string aci08_safe = string.Concat(aci08name.Split(Path.GetInvalidFileNameChars()));
                string csvPath08 = Path.Combine(tablesDir, aci08_safe + ".csv");
                _sapModel.DatabaseTables.GetTableForDisplayCSVFile(aci08name, ref fieldKeyList, groupName, ref tableVersion, csvPath08, delimiter);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to extract Concrete Joint Envelope table for all supported ACI versions.\n\nError: " + ex.Message, "Data Extraction Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after success or failure, so the session always returns to the model file
                // read at the start of the method.
                _sapModel.File.OpenFile(filename);
            }
        }


        // Select Structural Element Function

        public void SelectStructuralElements(
            bool ColumnSelection = false,
            bool BeamSelection = false,
            bool WallSelection = false,
            bool FloorSelection = false)
        {
            // Unlock Model
            _sapModel.SetModelIsLocked(false);

            // Clearing first makes each call replace the selection instead of adding to it. The
            // intermediate case relies on this to select columns and beams separately.
            _sapModel.SelectObj.ClearSelection();

            int numberOfItems = 0;
            string[] objectNames = null;

            // Beam/Column ***********************************************************************

            _sapModel.FrameObj.GetNameList(ref numberOfItems, ref objectNames);

            for (int i = 0; i < numberOfItems; i++)
            {
                string currentElement = objectNames[i];
                int status = 0;
                _sapModel.FrameObj.GetDesignProcedure(currentElement, ref status);

                // فقط اعضای با طراحی بتنی
                if (status != 2) continue;

                // A frame is selected only if its design orientation matches an enabled flag.
                // Orientations other than Column and Beam are never selected.
                eFrameDesignOrientation elementType = default(eFrameDesignOrientation);
                _sapModel.FrameObj.GetDesignOrientation(currentElement, ref elementType);

                bool isColumn = elementType == eFrameDesignOrientation.Column;
                bool isBeam = elementType == eFrameDesignOrientation.Beam;

                if ((ColumnSelection && isColumn) || (BeamSelection && isBeam))
                {
                    _sapModel.FrameObj.SetSelected(currentElement, true);
                }
            }

            // Wall/Floor or other (area) *********************************************************

            int numberOfAreas = 0;
            string[] areaNames = null;
            _sapModel.AreaObj.GetNameList(ref numberOfAreas, ref areaNames);

            // Areas are filtered by design orientation only, with no design-procedure check. With
            // both area flags false, as in both calls here, every area is queried but none is
            // selected.
            for (int i = 0; i < numberOfAreas; i++)
            {
                string currentArea = areaNames[i];
                eAreaDesignOrientation areaType = default(eAreaDesignOrientation);
                _sapModel.AreaObj.GetDesignOrientation(currentArea, ref areaType);

                bool isWall = areaType == eAreaDesignOrientation.Wall;
                bool isFloor = areaType == eAreaDesignOrientation.Floor;

                if ((WallSelection && isWall) || (FloorSelection && isFloor))
                {
                    _sapModel.AreaObj.SetSelected(currentArea, true);
                }
            }
        }


        // JointShear Preferences Function

        public void SetJointShearPhiPref(cSapModel sapModel, double phi)
        {
            try
            {
                string designCode = string.Empty;
                // A nonzero return code is treated as failure and stops the method before any
                // preference is changed.
                int ret = sapModel.DesignConcrete.GetCode(ref designCode);

                if (ret != 0)
                {
                    _logger.Log("Failed to retrieve the concrete design code. ", logLevel.Error);
                    return;
                }

                _logger.Log("Current Concrete Design Code: " + designCode + " \n", logLevel.Info);

                // Apply the preference only for supported ACI codes.
                switch (designCode.Trim())
                {
                    // Preference item 15 is set to phi for the code in force. For example, ACI
                    // 318-19 with phi 0.85 logs "Joint Shear Phi successfully set to 0.85."
                    case "ACI 318-14":
                        ret = sapModel.DesignConcrete.ACI318_14.SetPreference(15, phi);
                        break;

                    case "ACI 318-19":
                        ret = sapModel.DesignConcrete.ACI318_19.SetPreference(15, phi);
                        break;

                    // Any other code logs an error and leaves the preference unchanged, even
                    // though an ACI 318-08 table is still exported later.
                    default:
                        _logger.Log("Design code '" + designCode + "' is not supported in the \"SetJointShearPhiPref\" function. ", logLevel.Error);
                        return;
                }

                if (ret == 0)
                {
                    _logger.Log("Joint Shear Phi successfully set to " + phi + ".", logLevel.Info);
                }
                else
                {
                    _logger.Log("Failed to set Joint Shear Phi. Make sure the design code supports this preference. ", logLevel.Error);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, so JointShearMethod continues with
                // selection and export.
                _logger.Log("Error: " + ex.Message + " ", logLevel.Error);
            }
        }

        // Joint Shear Overwrite Function

        public void SetJointShearOverwrites(cSapModel sapModel, double state)
        {
            try
            {
                string designCode = string.Empty;
                int ret = sapModel.DesignConcrete.GetCode(ref designCode);

                if (ret != 0)
                {
                    _logger.Log("Failed to retrieve the concrete design code. ", logLevel.Error);
                    return;
                }

                // Apply the overwrite only for supported ACI codes.
                switch (designCode.Trim())
                {
                    case "ACI 318-14":
                        // Overwrite item 1 is set to state with the SelectedObjects item type, so
                        // it applies to whatever is selected when this runs. The selection must
                        // therefore be made beforehand.
                        ret = sapModel.DesignConcrete.ACI318_14.SetOverwrite(" ", 1, state, eItemType.SelectedObjects);
                        break;

                    case "ACI 318-19":
                        ret = sapModel.DesignConcrete.ACI318_19.SetOverwrite(" ", 1, state, eItemType.SelectedObjects);
                        break;

                    default:
                        // An unsupported code skips the overwrite, so the selected members keep
                        // their existing values.
                        _logger.Log("Design code '" + designCode + "' is not supported in \"SetJointShearOverwrites\" function. ", logLevel.Error);
                        return;
                }

                if (ret == 0)
                {
                    _logger.Log("Joint Shear Overwrites successfully has been overwritten. ", logLevel.Info);
                }
                else
                {
                    _logger.Log("Failed to set Joint Shear Overwrites. Make sure the design code supports \"Set Joint Shear Overwrites\" function. ", logLevel.Error);
                }
            }
            catch (Exception ex)
            {
                // As in SetJointShearPhiPref, failures are logged and not rethrown.
                _logger.Log("❌ Error: " + ex.Message + " ", logLevel.Error);
            }
        }
    }
}
