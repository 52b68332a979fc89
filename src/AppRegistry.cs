/*
 * Keeps every setting and job parameter as a named value under one key of the current user's
 * registry, so each form reads back what another form stored and the values survive a restart.
 * Each property is a thin pair of calls: reads go through GetString, GetInt or GetBool with a
 * per-value default, and writes go through SetValue or SetBool. Every read and write opens the key
 * afresh, so nothing is cached in the object and two instances always see the same data. Integers
 * and flags are stored as numbers and text as strings. Unit choices are kept as indices and turned
 * into text when read.
 */
using System;
using Microsoft.Win32;

namespace DL4m
{
    /// <summary>
    /// The settings and the joint parameters, each kept as a value under
    /// HKEY_CURRENT_USER\Software\AlreTix\DL4m, so every instance reads what another wrote and the
    /// values outlive a restart. A value never written answers its default.
    /// </summary>
    public class AppRegistry
    {
        /// <summary>
        /// The subkey below HKEY_CURRENT_USER that holds every value; changing it leaves all values
        /// stored so far behind under the old path.
        /// </summary>
        private const string strKeyName = @"Software\AlreTix\DL4m";

        /// <summary>
        /// Answers the stored value as text, or strDefault when the value is absent or the key
        /// can't be opened or read. A stored number comes back as its decimal text, for example a
        /// stored int 3 reads as "3", which is what GetInt parses.
        /// </summary>
        private string GetString(string strName, string strDefault)
        {
            try
            {
                // CreateSubKey opens the key and creates it on first use, so a read on a fresh
                // install finds an empty key and falls to the default. The using block closes the
                // key again after each read.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(strKeyName))
                {
                    // GetValue answers null for a name never written, which selects strDefault on
                    // the next line.
                    object value = key.GetValue(strName);
                    return value == null ? strDefault : value.ToString();
                }
            }
            catch (Exception)
            {
                // Any registry failure is treated like a missing value, so the getters never
                // throw.
                return strDefault;
            }
        }

        /// <summary>
        /// Writes one value. The .NET type of value picks the registry type, so ints are stored as
        /// numbers and strings as string values.
        /// </summary>
        private void SetValue(string strName, object value)
        {
            // Opening with CreateSubKey creates the key on the first write.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(strKeyName))
            {
                key.SetValue(strName, value);
            }
        }

        /// <summary>
        /// Parses the text from GetString as an int. Missing, empty or non-numeric text yields
        /// nDefault: a stored "12" gives 12, and a stored "abc" gives nDefault.
        /// </summary>
        private int GetInt(string strName, int nDefault)
        {
            int n;
            // The "" default passed to GetString always fails TryParse, which is how a missing
            // value ends at nDefault.
            return int.TryParse(GetString(strName, ""), out n) ? n : nDefault;
        }

        /// <summary>
        /// Any nonzero stored number counts as true. A missing or unparseable value reads as false,
        /// so every flag is off until set.
        /// </summary>
        private bool GetBool(string strName) { return GetInt(strName, 0) != 0; }
        /// <summary>
        /// Flags are stored as the numbers 1 or 0, not as text, which matches what GetBool parses.
        /// </summary>
        private void SetBool(string strName, bool bValue) { SetValue(strName, bValue ? 1 : 0); }

        // Settings
        public string strDisplayLanguage { get { return GetString("strDisplayLanguage", "English"); } set { SetValue("strDisplayLanguage", value); } }
        public string strUsersLanguage { get { return GetString("strUsersLanguage", "English"); } set { SetValue("strUsersLanguage", value); } }
        public bool bAllowToggleToEnglish { get { return GetBool("bAllowToggleToEnglish"); } set { SetBool("bAllowToggleToEnglish", value); } }
        public bool bMultipleTemperaturePoints { get { return GetBool("bMultipleTemperaturePoints"); } set { SetBool("bMultipleTemperaturePoints", value); } }
        /// <summary>
        /// FormGetSwLicense writes this only after the entry equals FormDL4.strSoftwareLicense; it
        /// stays empty until then.
        /// </summary>
        public string strSoftwareLicense { get { return GetString("strSoftwareLicense", ""); } set { SetValue("strSoftwareLicense", value); } }
        /// <summary>0 psi, 1 bar, 2 kg/cm², 3 MPa.</summary>
        public int PressureUnitInx { get { return GetInt("PressureUnitInx", 0); } set { SetValue("PressureUnitInx", value); } }
        /// <summary>1 °C, any other value °F.</summary>
        public int TempUnitInx { get { return GetInt("TempUnitInx", 0); } set { SetValue("TempUnitInx", value); } }

        /// <summary>
        /// The unit of PressureUnitInx, always in these Latin symbols (FormGetDrag compares them);
        /// any other index answers "psi", as FormSettings shows it.
        /// </summary>
        public string PressureUnitText
        {
            // Derived on every read from PressureUnitInx. There is no setter, so the unit is
            // changed through the index.
            get
            {
                // Example: index 2 answers "kg/cm²", while an index of 4 or -1 falls to the
                // default and answers "psi".
                switch (PressureUnitInx)
                {
                    case 1: return "bar";
                    case 2: return "kg/cm²";
                    case 3: return "MPa";
                    default: return "psi";
                }
            }
        }

        /// <summary>
        /// Index 1 answers "°C". The default 0 and every other index answer "°F", so Fahrenheit is
        /// the unit until TempUnitInx is set to 1.
        /// </summary>
        public string TempUnitText { get { return TempUnitInx == 1 ? "°C" : "°F"; } }

        // Job
        public string OperatorID { get { return GetString("OperatorID", ""); } set { SetValue("OperatorID", value); } }
        /// <summary>
        /// The job texts are empty until the user enters them.
        /// </summary>
        public string JobNumber { get { return GetString("JobNumber", ""); } set { SetValue("JobNumber", value); } }
        /// <summary>
        /// Starts at 1 when never written, unlike the other integer values here, which start at 0.
        /// </summary>
        public int JointNumber { get { return GetInt("JointNumber", 1); } set { SetValue("JointNumber", value); } }
        public string MachineID { get { return GetString("MachineID", ""); } set { SetValue("MachineID", value); } }
        public string MachineModel { get { return GetString("MachineModel", ""); } set { SetValue("MachineModel", value); } }
        /// <summary>1: the last joint's parameters may be reused.</summary>
        public int ParametersEntered { get { return GetInt("ParametersEntered", 0); } set { SetValue("ParametersEntered", value); } }
        public string Notes { get { return GetString("Notes", ""); } set { SetValue("Notes", value); } }

        // Fusion type and specification
        public string FusionType { get { return GetString("FusionType", ""); } set { SetValue("FusionType", value); } }
        /// <summary>A FusionCalc.eFusionTypeAndSpecCode value.</summary>
        public int FusionTypeSpecCode { get { return GetInt("FusionTypeSpecCode", 0); } set { SetValue("FusionTypeSpecCode", value); } }
        /// <summary>
        /// Empty when the fusion type has no specification; FormMachine stores "" for Sidewall and
        /// Dual Containment.
        /// </summary>
        public string FusionSpec { get { return GetString("FusionSpec", ""); } set { SetValue("FusionSpec", value); } }
        /// <summary>0 single pipe, 1 carrier (inner), 2 containment (outer).</summary>
        public int DualContainmentPipeType { get { return GetInt("DualContainmentPipeType", 0); } set { SetValue("DualContainmentPipeType", value); } }
        /// <summary>
        /// Defaults to 75 when never stored, unlike the psi limits below, which default to 0.
        /// </summary>
        public int ASTM_IFPpsi { get { return GetInt("ASTM_IFPpsi", 75); } set { SetValue("ASTM_IFPpsi", value); } }

        // Pipe
        public string PipeSize { get { return GetString("PipeSize", ""); } set { SetValue("PipeSize", value); } }
        /// <summary>
        /// Defaults to an inch mark followed by IPS, the same default as FittingMainUnit and
        /// FittingOutletUnit.
        /// </summary>
        public string PipeSizeUnit { get { return GetString("PipeSizeUnit", "\" IPS"); } set { SetValue("PipeSizeUnit", value); } }
        public string WallThickness { get { return GetString("WallThickness", ""); } set { SetValue("WallThickness", value); } }
        /// <summary>
        /// Defaults to "DR" when never stored.
        /// </summary>
        public string WallThicknessUnit { get { return GetString("WallThicknessUnit", "DR"); } set { SetValue("WallThicknessUnit", value); } }
        /// <summary>Invariant culture.</summary>
        public string ODinMM { get { return GetString("ODinMM", "0"); } set { SetValue("ODinMM", value); } }
        /// <summary>Invariant culture.</summary>
        public string wallThicknessInMM { get { return GetString("wallThicknessInMM", "0"); } set { SetValue("wallThicknessInMM", value); } }
        /// <summary>Current culture.</summary>
        public string pipeAreaInInches { get { return GetString("pipeAreaInInches", "0"); } set { SetValue("pipeAreaInInches", value); } }
        /// <summary>
        /// Kept as text; its unit is held separately as MiterPipeAreaUnitInx.
        /// </summary>
        public string MiterPipeArea { get { return GetString("MiterPipeArea", ""); } set { SetValue("MiterPipeArea", value); } }
        /// <summary>0 in², any other value mm².</summary>
        public int MiterPipeAreaUnitInx { get { return GetInt("MiterPipeAreaUnitInx", 0); } set { SetValue("MiterPipeAreaUnitInx", value); } }

        // Machine
        public string PistonArea { get { return GetString("PistonArea", ""); } set { SetValue("PistonArea", value); } }

        /// <summary>
        /// Set to FormDL4.InchSqDisplayedText() or FormDL4.mmSqDisplayedText(). Only which unit was
        /// chosen is kept (1 mm², 0 in²), and the current display language's text for it is
        /// answered, so FusionCalc's comparison with mmSqDisplayedText() holds after a language
        /// change.
        /// </summary>
        public string PistonAreaUnit
        {
            // Example: after the mm² text is saved in one language and the language is switched,
            // the stored index is still 1, so the getter answers the mm² text of the new language.
            get { return GetInt("PistonAreaUnitInx", 0) == 1 ? FormDL4.mmSqDisplayedText() : FormDL4.InchSqDisplayedText(); }
            // Any text other than the current mm² text stores 0 and reads back as in². This
            // includes an empty string or the mm² text of a language no longer shown.
            set { SetValue("PistonAreaUnitInx", value == FormDL4.mmSqDisplayedText() ? 1 : 0); }
        }

        // Pressures and times of the joint
        public string BeadIFpressure { get { return GetString("BeadIFpressure", ""); } set { SetValue("BeadIFpressure", value); } }
        /// <summary>
        /// The entered pressures default to empty text.
        /// </summary>
        public string SoakIFpressure { get { return GetString("SoakIFpressure", ""); } set { SetValue("SoakIFpressure", value); } }
        public string FuseIFpressure { get { return GetString("FuseIFpressure", ""); } set { SetValue("FuseIFpressure", value); } }
        public string CoolIFpressure { get { return GetString("CoolIFpressure", ""); } set { SetValue("CoolIFpressure", value); } }
        /// <summary>"-----" hides the row.</summary>
        public string RecBeadpressure { get { return GetString("RecBeadpressure", "-----"); } set { SetValue("RecBeadpressure", value); } }
        /// <summary>
        /// Like RecBeadpressure, defaults to "-----", so an unset recommended pressure reads as
        /// hidden.
        /// </summary>
        public string RecSoakpressure { get { return GetString("RecSoakpressure", "-----"); } set { SetValue("RecSoakpressure", value); } }
        public string RecFusepressure { get { return GetString("RecFusepressure", "-----"); } set { SetValue("RecFusepressure", value); } }
        public string RecCoolpressure { get { return GetString("RecCoolpressure", "-----"); } set { SetValue("RecCoolpressure", value); } }
        /// <summary>
        /// The recommended times default to empty text, not to "-----".
        /// </summary>
        public string RecBeadTime { get { return GetString("RecBeadTime", ""); } set { SetValue("RecBeadTime", value); } }
        public string RecSoakTime { get { return GetString("RecSoakTime", ""); } set { SetValue("RecSoakTime", value); } }
        public string RecOpenCloseTime { get { return GetString("RecOpenCloseTime", ""); } set { SetValue("RecOpenCloseTime", value); } }
        public string RecFuseTime { get { return GetString("RecFuseTime", ""); } set { SetValue("RecFuseTime", value); } }
        public string RecCoolTime { get { return GetString("RecCoolTime", ""); } set { SetValue("RecCoolTime", value); } }
        /// <summary>
        /// The pressure limits are whole numbers in psi and read as 0 when never stored.
        /// </summary>
        public int MaxBeadPressurePSI { get { return GetInt("MaxBeadPressurePSI", 0); } set { SetValue("MaxBeadPressurePSI", value); } }
        public int MinBeadPressurePSI { get { return GetInt("MinBeadPressurePSI", 0); } set { SetValue("MinBeadPressurePSI", value); } }
        public int MaxSoakPressurePSI { get { return GetInt("MaxSoakPressurePSI", 0); } set { SetValue("MaxSoakPressurePSI", value); } }
        public int MinSoakPressurePSI { get { return GetInt("MinSoakPressurePSI", 0); } set { SetValue("MinSoakPressurePSI", value); } }
        public int MaxFusePressurePSI { get { return GetInt("MaxFusePressurePSI", 0); } set { SetValue("MaxFusePressurePSI", value); } }
        public int MinFusePressurePSI { get { return GetInt("MinFusePressurePSI", 0); } set { SetValue("MinFusePressurePSI", value); } }
        public int MaxCoolPressurePSI { get { return GetInt("MaxCoolPressurePSI", 0); } set { SetValue("MaxCoolPressurePSI", value); } }
        public int MinCoolPressurePSI { get { return GetInt("MinCoolPressurePSI", 0); } set { SetValue("MinCoolPressurePSI", value); } }

        // Heater
        public string MinSpecHeaterTemp { get { return GetString("MinSpecHeaterTemp", ""); } set { SetValue("MinSpecHeaterTemp", value); } }
        /// <summary>
        /// Heater temperatures are kept as text and default to empty.
        /// </summary>
        public string MaxSpecMinSpecHeaterTemp { get { return GetString("MaxSpecMinSpecHeaterTemp", ""); } set { SetValue("MaxSpecMinSpecHeaterTemp", value); } }
        /// <summary>
        /// Stored as an int and cast back to short on read. The cast keeps only the low 16 bits, so
        /// a stored 40000 reads back as -25536. The setter widens to int so the value is stored as
        /// a number.
        /// </summary>
        public short ExtProbeTemp { get { return (short)GetInt("ExtProbeTemp", 0); } set { SetValue("ExtProbeTemp", (int)value); } }

        // Material and fitting
        /// <summary>An index into PipeMaterial's list.</summary>
        public int MaterialInx { get { return GetInt("MaterialInx", 0); } set { SetValue("MaterialInx", value); } }
        /// <summary>
        /// The material text is stored apart from MaterialInx, and nothing here keeps the two in
        /// step.
        /// </summary>
        public string PipeMaterial { get { return GetString("PipeMaterial", ""); } set { SetValue("PipeMaterial", value); } }
        public string UnlistedMaterial { get { return GetString("UnlistedMaterial", ""); } set { SetValue("UnlistedMaterial", value); } }
        /// <summary>
        /// Fitting indices default to 0, the first entry of their lists.
        /// </summary>
        public int FittingTypeInx { get { return GetInt("FittingTypeInx", 0); } set { SetValue("FittingTypeInx", value); } }
        public int FittingBaseTypeInx { get { return GetInt("FittingBaseTypeInx", 0); } set { SetValue("FittingBaseTypeInx", value); } }
        public string FittingMainSize { get { return GetString("FittingMainSize", ""); } set { SetValue("FittingMainSize", value); } }
        public string FittingMainUnit { get { return GetString("FittingMainUnit", "\" IPS"); } set { SetValue("FittingMainUnit", value); } }
        public string FittingOutletSize { get { return GetString("FittingOutletSize", ""); } set { SetValue("FittingOutletSize", value); } }
        public string FittingOutletUnit { get { return GetString("FittingOutletUnit", "\" IPS"); } set { SetValue("FittingOutletUnit", value); } }
        /// <summary>
        /// Off unless stored as a nonzero number.
        /// </summary>
        public bool EnterForceFromFittingLabel { get { return GetBool("EnterForceFromFittingLabel"); } set { SetBool("EnterForceFromFittingLabel", value); } }
        /// <summary>
        /// Free text, empty until set.
        /// </summary>
        public string strPipeDataForReport { get { return GetString("strPipeDataForReport", ""); } set { SetValue("strPipeDataForReport", value); } }
    }
}
