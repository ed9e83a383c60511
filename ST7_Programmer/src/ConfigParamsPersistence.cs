/*
 * Saves a configuration record to binary .cfg files and reads it back, and defines that record as
 * a struct of top-level settings plus nested setting groups, each group with a field-by-field
 * Equals. ConfigParamsPersistence holds one shared BinaryFormatter, built once by the static
 * constructor with a binder that limits which types a file may name, and a default folder "Data"
 * resolved against the working directory. SaveConfig writes the whole holder and returns the file
 * name, or null on failure; GetConfig returns the holder it read, or a default one after showing a
 * message box. The holder's group properties return copies, so changes must go back through a
 * setter or the m-prefixed fields.
 */
using System;
using System.Windows;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ST7_Programmer
{
    /// <summary>
    /// Static helper with no instance state beyond the two fields below. Every failure it handles
    /// is reported to the user in a message box, and the caller gets a null name or a default
    /// holder instead of an exception.
    /// </summary>
    static class ConfigParamsPersistence
    {
        /// <summary>
        /// One formatter serves both SaveConfig and GetConfig. Its Binder applies when reading;
        /// when writing, the formatter is given only ConfigParamsHolder values.
        /// </summary>
        static BinaryFormatter mBinFmt;
        /// <summary>
        /// Full path of the default folder, ending in a separator so that a config name and ".cfg"
        /// can be appended directly.
        /// </summary>
        static string mDirectoryPath;
        /// <summary>
        /// Runs once, before the first call to any member of this class. Any later change of the
        /// working directory does not move mDirectoryPath.
        /// </summary>
        static ConfigParamsPersistence()
        {
            mBinFmt = new BinaryFormatter();
            // A configuration file may come from another party, so only this program's own
            // serializable types are read from it.
            mBinFmt.Binder = new ConfigTypesBinder();
            // DirectoryInfo resolves the relative "Data\" against the current directory at this
            // moment. With working directory W and mConfigName "A", the default save path becomes
            // W\Data\A.cfg.
            mDirectoryPath = new DirectoryInfo("Data\\").FullName;
        }

        /// <summary>
        /// Saves under the default name built from the holder's mConfigName. The return value
        /// follows the two-argument overload: the path that was written, or null.
        /// </summary>
        public static string SaveConfig(ConfigParamsHolder CfgParHld)
        {
            return SaveConfig(CfgParHld, null);
        }

        /// <summary>
        /// Writes the holder to Filename, or to the default folder when Filename is null. A
        /// non-null result means the whole holder was serialized and the stream closed. Callers use
        /// null to detect failure, since the error has already been shown to the user.
        /// </summary>
        public static string SaveConfig(ConfigParamsHolder CfgParHld, string Filename)
        {
            // Only a null Filename selects the default. A caller-supplied name is used exactly as
            // given, relative or absolute.
            if (Filename == null)
                Filename = mDirectoryPath + CfgParHld.mConfigName + ".cfg";
            FileStream stream = null;
            try
            {
                // FileMode.Create truncates an existing file or makes a new one. If the Data
                // folder does not exist, the DirectoryNotFoundException that results is an
                // IOException and is handled by the first catch.
                stream = new FileStream(Filename, FileMode.Create);
                // The struct is boxed and written with all its nested groups, so every type
                // reachable from the holder must be serializable.
                mBinFmt.Serialize(stream, CfgParHld);
            }
            catch (Exception e) when (e is ArgumentNullException || e is IOException || e is UnauthorizedAccessException)
            {
                // Only these three exception kinds and SerializationException are handled here.
                // Others, such as a path with invalid characters, pass to the caller after the
                // finally block closes any open stream.
                string strMsg = "Error opening/creating the file " + Filename;
                System.Windows.Forms.MessageBox.Show(strMsg, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return null;
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                // SerializationException here means some part of the holder could not be written.
                // The file may already have been truncated or partly written before the failure.
                string strMsg = "Serialization error: " + e.Message;
                System.Windows.Forms.MessageBox.Show(strMsg, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return null;
            }
            finally
            {
                // Runs on every path, including the returns inside the catch blocks, so the file
                // handle is never left open by this method.
                if (stream != null)
                    stream.Close();
            }
            // Reached only when Serialize finished without an exception. When Filename was null on
            // entry, the built default path is returned, so the caller learns where the file went.
            return Filename;
        }

        /// <summary>
        /// Reads one holder from Filename. On any handled failure (missing file, open error, bad
        /// format) the user sees a message box and the caller gets the default holder from below.
        /// That result looks the same as a successful read of a file whose fields all hold default
        /// values.
        /// </summary>
        public static ConfigParamsHolder GetConfig(string Filename)
        {
            // Zero, false and null in every field. This value is returned unchanged whenever the
            // read does not succeed.
            ConfigParamsHolder CfgParHld = new ConfigParamsHolder();
            // Checked first so that a missing file gets its own message instead of the general
            // open error. The file can still vanish between this check and the open; that case
            // lands in the IOException catch.
            if (!File.Exists(Filename))
            {
                string strMsg = "Missing configuration file " + Filename;
                System.Windows.Forms.MessageBox.Show(strMsg, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return CfgParHld;
            }
            FileStream stream = null;
            try
            {
                // Opened read-only, so a file that is only readable can still be loaded.
                stream = new FileStream(Filename, FileMode.Open, FileAccess.Read);
                // Deserialize goes through ConfigTypesBinder for each type the file names. If it
                // throws, the assignment does not happen and CfgParHld keeps its default value.
                CfgParHld = (ConfigParamsHolder)mBinFmt.Deserialize(stream);
            }
            catch (Exception e) when (e is ArgumentNullException || e is IOException || e is UnauthorizedAccessException)
            {
                string strMsg = "Error opening the file " + Filename;
                System.Windows.Forms.MessageBox.Show(strMsg, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                // Covers both a damaged or foreign stream and a type that ConfigTypesBinder
                // refused, since the binder reports rejection with this same exception.
                string strMsg = "Reading error: " + e.Message + "\nFile " + Filename + " is of incorrect format or corrupted.";
                System.Windows.Forms.MessageBox.Show(strMsg, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            // Either the holder read from the file or the default built at the top of the method.
            return CfgParHld;
        }

        /// <summary>
        /// Binds only the serializable types of this program; any other type in a configuration
        /// file is a format error.
        /// </summary>
        class ConfigTypesBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// assemblyName is ignored. The type is found by its full name in the assembly that
            /// defines ConfigParamsHolder, so the nested setting types a holder stores must also
            /// live there and be serializable for a saved file to load.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The single-argument Assembly.GetType returns null rather than throwing when no
                // type of that name exists, which the next check turns into a
                // SerializationException.
                Type type = typeof(ConfigParamsHolder).Assembly.GetType(typeName);
                // Requiring IsSerializable also refuses types of this assembly that were never
                // meant to be stored in a file.
                if (type == null || !type.IsSerializable)
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type " + typeName);
                return type;
            }
        }
    }

    /// <summary>
    /// The record that SaveConfig writes and GetConfig returns. The formatter stores its fields by
    /// name, so renaming or retyping a field affects whether files written earlier can be read
    /// back. As a struct, it is copied on assignment and when passed by value.
    /// </summary>
    [Serializable]
    struct ConfigParamsHolder
    {
        public byte mCelcius_Fahrenheit;

        /// <summary>
        /// These short settings are separate from the float fields of the same names in
        /// ConfigTemperatureSettings. Equals compares both sets, and nothing here keeps them in
        /// step.
        /// </summary>
        public short mColdAlarmTemp;
        public short mColdAlarmHyst;
        public short mHotAlarmTemp;
        public short mHotAlarmHyst;
        public short mDefrostStartTemp;
        public short mDefrostEndTemp;
        public short mDefrostTempLimIfTmStart;
        public short mDefrostTempLimIfTmEnd;
        public short mMaxPotTempSet;
        public short mMinPotTempSet;
        public short mTempDifferential;

        public bool mEnableDefrost;
        public bool mEnableSuperfrost;
        public bool mEnableTempAlarm;
        public bool mEnableColdTmpAlarm;
        public bool mEnableHotTmpAlarm;

        public bool mEnableDoorSwitch;
        public bool mDefrostFanAlwaysOn;

        public bool mInhibitDefrost;

        public bool mNTC_FaultDet;
        public bool mNTC_TempCtrl;
        public bool mNTC_DefrsCtrl;

		public bool mSetDefrostEnableTemp;

		public bool mEnableDefrsStarTime;
		
        public bool mNormalizedVoltage;
        public bool mCondTempCtrl;
        public bool mStop_Indicate;

        public bool mStartWithTemp;
        public bool mEndWithTemp;

        public short mProductCatID;
        public short mHardwareVerID;
        public short mCustomerID;
		public short mCabinetSensor;
		public short mDefrostSensor;

        public short mApplicationRelease;

        /// <summary>
        /// Also forms the default file name in SaveConfig, so it should hold only characters valid
        /// in a file name.
        /// </summary>
        public string mConfigName;
        public string mFirmwareVersion;

        public string Probe1FaultDetectionType;
        public string Probe1ActiveFaultType;
        public string Probe2FaultDetectionType;
        public string Probe2ActiveFaultType;
        public string DefrostStartTimeType;

        public string mFlag_F;

        /// <summary>
        /// Nested groups stored by value. Properties that return them hand out copies, while code
        /// inside this struct writes to the fields directly so that changes stick.
        /// </summary>
        public ConfigFA01Settings mFA01Settings;
        public ConfigBinarySettings mBinarySettings;
        public ConfigDurationSettings mDurationSettings;
        public ConfigVoltageSettings mVoltageSettings;
        public ConfigFreqSettings mFreqSettings;
        public ConfigProductSettings mProductSettings;
        public CondenserParamConfig mCondenserConfig;
        public AsmRoutineEnablers mRoutineEnablers;
        public ConfigTemperatureSettings mTemperatureSettings;

        /// <summary>
        /// Sets only the listed duration, temperature and alarm fields plus mHardwareVerID; every
        /// other field keeps its value. Because this is a struct method, calling it on a copy (for
        /// example a value from a property getter) changes only that copy.
        /// </summary>
        public void SetDefaultValues(short TmpAlarmSupTime, short TmpAlarmReacTime, short TmpAlmSupAftDefrs,
                             short CmpRunTm1stDefrs, short CntRunTmForDefrs, short CmpRunTmNxtDefrs, short DefrsTmLimIfTmp,
                             short ColdAlarmTmp, short HotAlarmTmp, short DefrsTmpLimIfTmSt, short DefrsTmpLimIfTmEnd, short SupFrsTimeLim)
        {
            // Writes through the mDurationSettings field rather than the DurationSettings
            // property. The property returns a copy, so assignments through it would be lost.
            mDurationSettings.mTempAlarmSupTime = TmpAlarmSupTime;
            mDurationSettings.mTempAlarmReacTime = TmpAlarmReacTime;
            mDurationSettings.mTempAlmSupAftDefrs = TmpAlmSupAftDefrs;
            mDurationSettings.mCompRunTm1stDefrs = CmpRunTm1stDefrs;
            mDurationSettings.mContRunTmForDefrs = CntRunTmForDefrs;
            mDurationSettings.mCompRunTmNxtDefrs = CmpRunTmNxtDefrs;
			mDurationSettings.mDefrostTmLimIfTmp = DefrsTmLimIfTmp;
			mDurationSettings.mSupFrostTimeLimit = SupFrsTimeLim;
			mDefrostTempLimIfTmStart = DefrsTmpLimIfTmSt;
			mDefrostTempLimIfTmEnd = DefrsTmpLimIfTmEnd;
            mColdAlarmTemp = ColdAlarmTmp;
            mHotAlarmTemp = HotAlarmTmp;
            // Set to 1 on every call, whatever the arguments are.
            mHardwareVerID = 1;
        }

        /// <summary>
        /// Overload taking the concrete type. It is chosen only when the argument's static type is
        /// ConfigParamsHolder; calls through object, such as from collections, do not reach it.
        /// Together, the group comparisons and bOwnSettingsEqual cover every top-level field,
        /// partly through SummarySettings.
        /// </summary>
        public bool Equals(ConfigParamsHolder CfgParHld)
        {
            // Equal when both are null, or both are set and Equals agrees. A null on only one side
            // counts as different, and a null on this side never has Equals called on it.
            bool bCondenserConfigEquals = mCondenserConfig == null ? CfgParHld.mCondenserConfig == null
                : CfgParHld.mCondenserConfig != null && mCondenserConfig.Equals(CfgParHld.mCondenserConfig);
            bool bRoutinesEnablersEqual = mRoutineEnablers.Equals(CfgParHld.mRoutineEnablers);
            bool bVoltageSettingsEqual = VoltageSettings.Equals(CfgParHld.VoltageSettings);
            bool bDurationSettingsEqual = DurationSettings.Equals(CfgParHld.DurationSettings);
            bool bBinarySettingsEqual = BinarySettings.Equals(CfgParHld.BinarySettings);
            bool bFA01SettingsEqual = FA01Settings.Equals(CfgParHld.FA01Settings);
            // SummarySettings is rebuilt from this struct's own fields on each call, so this line
            // compares those top-level flags, sensors, names and probe fault types.
            bool bSummarySettingsEqual = SummarySettings.Equals(CfgParHld.SummarySettings);
            bool bFreqSettingsEqual = FreqSettings.Equals(CfgParHld.FreqSettings);
            bool bProductSettingsEqual = ProductSettings.Equals(CfgParHld.ProductSettings);
            bool bTemperatureSettingsEqual = TemperatureSettings.Equals(CfgParHld.TemperatureSettings);
            // The settings that stand in this struct itself and in none of the groups above.
            bool bOwnSettingsEqual = mCelcius_Fahrenheit == CfgParHld.mCelcius_Fahrenheit && mColdAlarmTemp == CfgParHld.mColdAlarmTemp &&
                mColdAlarmHyst == CfgParHld.mColdAlarmHyst && mHotAlarmTemp == CfgParHld.mHotAlarmTemp && mHotAlarmHyst == CfgParHld.mHotAlarmHyst &&
                mDefrostStartTemp == CfgParHld.mDefrostStartTemp && mDefrostEndTemp == CfgParHld.mDefrostEndTemp &&
                mDefrostTempLimIfTmStart == CfgParHld.mDefrostTempLimIfTmStart && mDefrostTempLimIfTmEnd == CfgParHld.mDefrostTempLimIfTmEnd &&
                mMaxPotTempSet == CfgParHld.mMaxPotTempSet && mMinPotTempSet == CfgParHld.mMinPotTempSet && mTempDifferential == CfgParHld.mTempDifferential &&
                mEnableColdTmpAlarm == CfgParHld.mEnableColdTmpAlarm && mEnableHotTmpAlarm == CfgParHld.mEnableHotTmpAlarm &&
                mDefrostFanAlwaysOn == CfgParHld.mDefrostFanAlwaysOn && mSetDefrostEnableTemp == CfgParHld.mSetDefrostEnableTemp &&
                mEnableDefrsStarTime == CfgParHld.mEnableDefrsStarTime && mStartWithTemp == CfgParHld.mStartWithTemp && mEndWithTemp == CfgParHld.mEndWithTemp &&
                mProductCatID == CfgParHld.mProductCatID && mHardwareVerID == CfgParHld.mHardwareVerID && mCustomerID == CfgParHld.mCustomerID &&
                DefrostStartTimeType == CfgParHld.DefrostStartTimeType && mFlag_F == CfgParHld.mFlag_F;
            // All group comparisons have already run before being combined here, so each nested
            // Equals is called even when an earlier one found a difference.
            bool bRes = bCondenserConfigEquals && bRoutinesEnablersEqual && bVoltageSettingsEqual && bDurationSettingsEqual &&
                 bBinarySettingsEqual && bFA01SettingsEqual && bSummarySettingsEqual && bFreqSettingsEqual && bProductSettingsEqual &&
                 bTemperatureSettingsEqual && bOwnSettingsEqual;
            return bRes;
        }

        /// <summary>
        /// Get-only, so a changed FA01 group can only be stored by assigning mFA01Settings or its
        /// fields directly.
        /// </summary>
        public ConfigFA01Settings FA01Settings
        {
            get { return mFA01Settings; }
        }

        /// <summary>
        /// A copy goes out and a whole value comes in. Change a BinarySettings flag by reading the
        /// group, changing the local copy and assigning it back; assigning a field of the property
        /// result directly does not compile.
        /// </summary>
        public ConfigBinarySettings BinarySettings
        {
            get { return mBinarySettings; }
            set { mBinarySettings = value; }
        }

        /// <summary>
        /// Built fresh from the top-level fields on each read, with no setter. Changing the
        /// returned value never changes the holder.
        /// </summary>
        public ConfigSummarySettings SummarySettings
        {
            get
            {
                // Declared without new, so every field of ConfigSummarySettings must be assigned
                // before the return. A field added to that struct must also be set here, or the
                // getter will not compile.
                ConfigSummarySettings CfgSummSettings;
                CfgSummSettings.mNTC_TempCtrl = mNTC_TempCtrl;
                CfgSummSettings.mNTC_DefrsCtrl = mNTC_DefrsCtrl;
                CfgSummSettings.mCondTempCtrl = mCondTempCtrl;
                CfgSummSettings.mNTC_FaultDet = mNTC_FaultDet;
                CfgSummSettings.mStop_Indicate = mStop_Indicate;
                CfgSummSettings.mInhibitDefrost = mInhibitDefrost;
                CfgSummSettings.mEnableTempAlarm = mEnableTempAlarm;
                CfgSummSettings.mEnableDefrost = mEnableDefrost;
                CfgSummSettings.mEnableDoorSwitch = mEnableDoorSwitch;
                CfgSummSettings.mEnableSuperfrost = mEnableSuperfrost;
                CfgSummSettings.mNormalizedVoltage = mNormalizedVoltage;
                CfgSummSettings.mCabinetSensor = mCabinetSensor;
                CfgSummSettings.mDefrostSensor = mDefrostSensor;
                CfgSummSettings.mApplicationRelease = mApplicationRelease;
                CfgSummSettings.mConfigName = mConfigName;
                CfgSummSettings.mFirmwareVersion = mFirmwareVersion;
                CfgSummSettings.Probe1FaultDetectionType = Probe1FaultDetectionType;
                CfgSummSettings.Probe1ActiveFaultType = Probe1ActiveFaultType;
                CfgSummSettings.Probe2FaultDetectionType = Probe2FaultDetectionType;
                CfgSummSettings.Probe2ActiveFaultType = Probe2ActiveFaultType;
                return CfgSummSettings;
            }
        }

        /// <summary>
        /// Same copy-then-assign pattern as BinarySettings.
        /// </summary>
        public ConfigVoltageSettings VoltageSettings
        {
            get { return mVoltageSettings; }
            set { mVoltageSettings = value; }
        }

        public ConfigFreqSettings FreqSettings
        {
            get { return mFreqSettings; }
            set { mFreqSettings = value; }
        }

        public ConfigProductSettings ProductSettings
        {
            get { return mProductSettings; }
            set { mProductSettings = value; }
        }

        /// <summary>
        /// Get-only. The holder's temperature group can be changed only through
        /// mTemperatureSettings.
        /// </summary>
        public ConfigTemperatureSettings TemperatureSettings
        {
            get { return mTemperatureSettings; }
        }
        /// <summary>
        /// Get-only. SetDefaultValues and ActiveDetectParams write through mDurationSettings
        /// instead.
        /// </summary>
        public ConfigDurationSettings DurationSettings
        {
            get { return mDurationSettings; }
        }

        /// <summary>
        /// A view joining the top-level mStop_Indicate flag with four probe fault-detection cycle
        /// times kept in the duration group. Reading and then writing back the same value leaves
        /// the holder unchanged.
        /// </summary>
        public ActiveDetectionParams ActiveDetectParams
        {
            get
            {
                // Declared without new, so every field of ActiveDetectionParams must be assigned
                // before the return.
                ActiveDetectionParams ActiveDetectParams;
                ActiveDetectParams.mStop_Indicate = mStop_Indicate;
                ActiveDetectParams.mProbe1EmergencyOnCycle = mDurationSettings.mProbe1FaultDetectCycleOnTime;
                ActiveDetectParams.mProbe1EmergencyOffCycle = mDurationSettings.mProbe1FaultDetectCycleOffTime;
                ActiveDetectParams.mProbe2EmergencyOnCycle = mDurationSettings.mProbe2FaultDetectCycleOnTime;
                ActiveDetectParams.mProbe2EmergencyOffCycle = mDurationSettings.mProbe2FaultDetectCycleOffTime;
                return ActiveDetectParams;
            }
            // Writes straight into mDurationSettings, since assigning through the DurationSettings
            // property would change only a copy.
            set
            {
                mStop_Indicate = value.mStop_Indicate;
                mDurationSettings.mProbe1FaultDetectCycleOnTime = value.mProbe1EmergencyOnCycle;
                mDurationSettings.mProbe1FaultDetectCycleOffTime = value.mProbe1EmergencyOffCycle;
                mDurationSettings.mProbe2FaultDetectCycleOnTime = value.mProbe2EmergencyOnCycle;
                mDurationSettings.mProbe2FaultDetectCycleOffTime = value.mProbe2EmergencyOffCycle;
            }
        }

        /// <summary>
        /// A view over three top-level control flags. Writing it also updates the condenser
        /// configuration so that its enable flag follows mCondTempCtrl.
        /// </summary>
        public NTC_TempCtrlTypes TempCtrlTypes
        {
            get
            {
                NTC_TempCtrlTypes TempCtrlTypes;
                TempCtrlTypes.mNTC_TempCtrl = mNTC_TempCtrl;
                TempCtrlTypes.mNTC_DefrsCtrl = mNTC_DefrsCtrl;
                TempCtrlTypes.mCondTempCtrl = mCondTempCtrl;
                return TempCtrlTypes;
            }
            set
            {
                mNTC_TempCtrl = value.mNTC_TempCtrl;
                mNTC_DefrsCtrl = value.mNTC_DefrsCtrl;
                mCondTempCtrl = value.mCondTempCtrl;
                // With no condenser configuration set, only the three top-level flags change.
                if (mCondenserConfig != null)
                    mCondenserConfig.EnableCondTmpCtrl = mCondTempCtrl;
            }
        }

    }

    /// <summary>
    /// A group of on/off options stored inside the holder and compared as part of its Equals.
    /// </summary>
    [Serializable]
    struct ConfigBinarySettings
    {
        public bool mEnableVoltProtect;
        public bool mEnableTempProtect;
        public bool mEnableTempPot;
        public bool mEnablePotOffPos;

		public bool mFourOClock;
		public bool mDefrostAbsoluteTemp;

		public bool mEnableProbe1FaultDetection;
        public bool mEnableProbe2FaultDetection;

        public bool mFixedDiff;
        public bool mFixedCutIn;
        public bool mFixedCutOut;

        /// <summary>
        /// Separate flags. Nothing in this struct stops both from being true or both false.
        /// </summary>
        public bool mLargeNTC;
        public bool mSmallNTC;

        public bool mClockWise;
        public bool mCenterPoint;

        public bool mEnableSecondTempProbe;

        public bool mEnableDefrostEmergyMode;
        public bool mEnableDefrostDuringPrb1FltMode;
        public bool mEnableDefrostDuringPrb2FltMode;
        public bool mEnableTempDefrostDuringPullDown;
        public bool mEnableAuxOnHeaterOn;

        /// <summary>
        /// Compares every field plus the mEnableFreqCtrl property. Each bool must match exactly for
        /// the groups to count as equal.
        /// </summary>
        public bool Equals(ConfigBinarySettings CfgBinSet)
        {
            return mEnableVoltProtect == CfgBinSet.mEnableVoltProtect && mEnableTempProtect == CfgBinSet.mEnableTempProtect &&
                mEnableTempPot == CfgBinSet.mEnableTempPot && mEnablePotOffPos == CfgBinSet.mEnablePotOffPos && mFourOClock == CfgBinSet.mFourOClock &&
                mClockWise == CfgBinSet.mClockWise && mFixedDiff == CfgBinSet.mFixedDiff && mFixedCutIn == CfgBinSet.mFixedCutIn &&
                mFixedCutOut == CfgBinSet.mFixedCutOut && mLargeNTC == CfgBinSet.mLargeNTC && mSmallNTC == CfgBinSet.mSmallNTC &&
                mCenterPoint == CfgBinSet.mCenterPoint && mDefrostAbsoluteTemp == CfgBinSet.mDefrostAbsoluteTemp && mEnableSecondTempProbe == CfgBinSet.mEnableSecondTempProbe &&
                mEnableDefrostEmergyMode == CfgBinSet.mEnableDefrostEmergyMode && mEnableDefrostDuringPrb1FltMode == CfgBinSet.mEnableDefrostDuringPrb1FltMode &&
                mEnableDefrostDuringPrb2FltMode == CfgBinSet.mEnableDefrostDuringPrb2FltMode && mEnableTempDefrostDuringPullDown == CfgBinSet.mEnableTempDefrostDuringPullDown &&
                mEnableAuxOnHeaterOn == CfgBinSet.mEnableAuxOnHeaterOn && mEnableProbe1FaultDetection == CfgBinSet.mEnableProbe1FaultDetection &&
                mEnableProbe2FaultDetection == CfgBinSet.mEnableProbe2FaultDetection && mEnableFreqCtrl == CfgBinSet.mEnableFreqCtrl;
        }

        /// <summary>
        /// An auto-property rather than a plain field like the others, but it takes part in Equals
        /// in the same way.
        /// </summary>
        public Boolean mEnableFreqCtrl { get; set; }
    }

    /// <summary>
    /// Not marked Serializable and not stored in the holder. It exists only as the value built by
    /// ConfigParamsHolder.SummarySettings, so that these top-level fields can be compared as one
    /// group.
    /// </summary>
    struct ConfigSummarySettings
    {
        public bool mNTC_TempCtrl;
        public bool mNTC_DefrsCtrl;
        public bool mCondTempCtrl;
        public bool mNTC_FaultDet;

        public bool mStop_Indicate;
        public bool mEnableTempAlarm;
        public bool mEnableDefrost;
        public bool mEnableSuperfrost;

        public bool mInhibitDefrost;
        public bool mNormalizedVoltage;
        public bool mEnableDoorSwitch;

		public short mCabinetSensor;
		public short mDefrostSensor;
		public short mApplicationRelease;

        public string mConfigName;
        public string mFirmwareVersion;

        public string Probe1FaultDetectionType;
        public string Probe1ActiveFaultType;
        public string Probe2FaultDetectionType;
        public string Probe2ActiveFaultType;

        /// <summary>
        /// Strings compare by content with ==, and two null strings count as equal.
        /// </summary>
        public bool Equals(ConfigSummarySettings CfgSumSet)
        {
            return mNTC_TempCtrl == CfgSumSet.mNTC_TempCtrl && mNTC_DefrsCtrl == CfgSumSet.mNTC_DefrsCtrl &&
                mCondTempCtrl == CfgSumSet.mCondTempCtrl && mNTC_FaultDet == CfgSumSet.mNTC_FaultDet &&
                mStop_Indicate == CfgSumSet.mStop_Indicate && mEnableTempAlarm == CfgSumSet.mEnableTempAlarm &&
                mEnableDefrost == CfgSumSet.mEnableDefrost && mEnableSuperfrost == CfgSumSet.mEnableSuperfrost &&
                mInhibitDefrost == CfgSumSet.mInhibitDefrost && mNormalizedVoltage == CfgSumSet.mNormalizedVoltage && mDefrostSensor == CfgSumSet.mDefrostSensor &&
                mApplicationRelease == CfgSumSet.mApplicationRelease && mCabinetSensor == CfgSumSet.mCabinetSensor && mFirmwareVersion == CfgSumSet.mFirmwareVersion &&
                mConfigName == CfgSumSet.mConfigName && Probe1FaultDetectionType == CfgSumSet.Probe1FaultDetectionType &&
                Probe1ActiveFaultType == CfgSumSet.Probe1ActiveFaultType && Probe2FaultDetectionType == CfgSumSet.Probe2FaultDetectionType &&
                Probe2ActiveFaultType == CfgSumSet.Probe2ActiveFaultType && mEnableDoorSwitch == CfgSumSet.mEnableDoorSwitch;
        }
    }

    /// <summary>
    /// A group of fan, blind-time, cut-in/cut-out and relay settings stored inside the holder.
    /// </summary>
    [Serializable]
    struct ConfigFA01Settings
    {
        public bool mHighVoltBlindTimeEnable;
        public bool mLowVoltBlindTimeEnable;
        public bool mBottleUnitType;
        public bool mFanCycleWithCompressor;
        public short mEvapFanCycleOnTime;
        public short mEvapFanCycleOffTime;

        /// <summary>
        /// Thirteen cut-in values, Mark0 to Mark12, matched by the thirteen cut-out values below.
        /// Equals compares each pair position by position.
        /// </summary>
        public float mMark0_CutInTemp;
        public float mMark1_CutInTemp;
        public float mMark2_CutInTemp;
        public float mMark3_CutInTemp;
        public float mMark4_CutInTemp;
        public float mMark5_CutInTemp;
        public float mMark6_CutInTemp;
        public float mMark7_CutInTemp;
        public float mMark8_CutInTemp;
        public float mMark9_CutInTemp;
        public float mMark10_CutInTemp;
        public float mMark11_CutInTemp;
        public float mMark12_CutInTemp;
        /// <summary>
        /// The two blind times are stored whether or not their enable flags are set, and Equals
        /// compares both the values and the flags.
        /// </summary>
        public float mHighVoltBlindTime;
        public float mLowVoltBlindTime;

        public float mMark0_CutOutTemp;
        public float mMark1_CutOutTemp;
        public float mMark2_CutOutTemp;
        public float mMark3_CutOutTemp;
        public float mMark4_CutOutTemp;
        public float mMark5_CutOutTemp;
        public float mMark6_CutOutTemp;
        public float mMark7_CutOutTemp;
        public float mMark8_CutOutTemp;
        public float mMark9_CutOutTemp;
        public float mMark10_CutOutTemp;
        public float mMark11_CutOutTemp;
        public float mMark12_CutOutTemp;

        public bool mTempDialLinear;

        public bool mFanOperationCompressorCyclesOn;

        public short mDefrostTemperatureProbe;
        public short mRegulationTemperatureProbe;

        public short mNumOfOutputs;
        public short mNumOfTempProbes;

        /// <summary>
        /// On/off time pairs for relay 2, each for one condition: compressor on, compressor off,
        /// during defrost, probe 1 faulty, probe 2 faulty. Relay 3 below repeats the same layout.
        /// </summary>
        public short mRel2OnTimeCompOn;
        public short mRel2OffTimeCompOn;
        public short mRel2OnTimeCompOff;
        public short mRel2OffTimeCompOff;
        public short mRel2OnTimeDurDef;
        public short mRel2OffTimeDurDef;
        public short mRel2OnTimeProbe1Faulty;
        public short mRel2OffTimeProbe1Faulty;
        public short mRel2OnTimeProbe2Faulty;
        public short mRel2OffTimeProbe2Faulty;

        public short mRel3OnTimeCompOn;
        public short mRel3OffTimeCompOn;
        public short mRel3OnTimeCompOff;
        public short mRel3OffTimeCompOff;
        public short mRel3OnTimeDurDef;
        public short mRel3OffTimeDurDef;
        public short mRel3OnTimeProbe1Faulty;
        public short mRel3OffTimeProbe1Faulty;
        public short mRel3OnTimeProbe2Faulty;
        public short mRel3OffTimeProbe2Faulty;

        /// <summary>
        /// Text settings compared by content in Equals. A null and an empty string count as
        /// different.
        /// </summary>
        public string mRel2OpCompOn;
        public string mRel2OpCompOff;
        public string mRel2OpDurDef;
        public string mRel2OpPrb1Fautly;
        public string mRel2OpPrb2Fautly;
        public string mRel2OpDoorOpen;
        public string mRel3OpCompOn;
        public string mRel3OpCompOff;
        public string mRel3OpDurDef;
        public string mRel3OpPrb1Fautly;
        public string mRel3OpPrb2Fautly;
        public string mRel3OpDoorOpen;
        public string mRel2OpRecoveryTimeDelay;
        public string mRel3OpRecoveryTimeDelay;
        public string mCompOpDoorOpen;

        /// <summary>
        /// Float fields are compared with ==, which is exact. A value that differs only by rounding
        /// makes the groups unequal, and a NaN never equals itself.
        /// </summary>
        public bool Equals(ConfigFA01Settings CfgFA01Set)
        {
            bool bRes = mEvapFanCycleOnTime == CfgFA01Set.mEvapFanCycleOnTime && mEvapFanCycleOffTime == CfgFA01Set.mEvapFanCycleOffTime &&
            mHighVoltBlindTimeEnable == CfgFA01Set.mHighVoltBlindTimeEnable && mLowVoltBlindTimeEnable == CfgFA01Set.mLowVoltBlindTimeEnable &&
            mHighVoltBlindTime == CfgFA01Set.mHighVoltBlindTime && mLowVoltBlindTime == CfgFA01Set.mLowVoltBlindTime &&
            mMark0_CutInTemp == CfgFA01Set.mMark0_CutInTemp&& mMark1_CutInTemp == CfgFA01Set.mMark1_CutInTemp &&
            mMark2_CutInTemp == CfgFA01Set.mMark2_CutInTemp&& mMark3_CutInTemp == CfgFA01Set.mMark3_CutInTemp &&
            mMark4_CutInTemp == CfgFA01Set.mMark4_CutInTemp&& mMark5_CutInTemp == CfgFA01Set.mMark5_CutInTemp &&
            mMark6_CutInTemp == CfgFA01Set.mMark6_CutInTemp && mMark7_CutInTemp == CfgFA01Set.mMark7_CutInTemp &&
            mMark8_CutInTemp == CfgFA01Set.mMark8_CutInTemp&& mMark9_CutInTemp == CfgFA01Set.mMark9_CutInTemp &&
            mMark10_CutInTemp == CfgFA01Set.mMark10_CutInTemp&& mMark11_CutInTemp == CfgFA01Set.mMark11_CutInTemp &&
            mMark12_CutInTemp == CfgFA01Set.mMark12_CutInTemp&& mMark0_CutOutTemp == CfgFA01Set.mMark0_CutOutTemp &&
            mMark1_CutOutTemp == CfgFA01Set.mMark1_CutOutTemp&& mMark2_CutOutTemp == CfgFA01Set.mMark2_CutOutTemp &&
            mMark3_CutOutTemp == CfgFA01Set.mMark3_CutOutTemp&& mMark4_CutOutTemp == CfgFA01Set.mMark4_CutOutTemp &&
            mMark5_CutOutTemp == CfgFA01Set.mMark5_CutOutTemp&& mMark6_CutOutTemp == CfgFA01Set.mMark6_CutOutTemp &&
            mMark7_CutOutTemp == CfgFA01Set.mMark7_CutOutTemp&& mMark8_CutOutTemp == CfgFA01Set.mMark8_CutOutTemp &&
            mMark9_CutOutTemp == CfgFA01Set.mMark9_CutOutTemp&& mMark10_CutOutTemp == CfgFA01Set.mMark10_CutOutTemp &&
            mMark11_CutOutTemp == CfgFA01Set.mMark11_CutOutTemp && mMark12_CutOutTemp == CfgFA01Set.mMark12_CutOutTemp &&
            mBottleUnitType == CfgFA01Set.mBottleUnitType && mFanCycleWithCompressor == CfgFA01Set.mFanCycleWithCompressor && 
            mTempDialLinear == CfgFA01Set.mTempDialLinear && mRegulationTemperatureProbe ==CfgFA01Set.mRegulationTemperatureProbe && 
            mDefrostTemperatureProbe == CfgFA01Set.mDefrostTemperatureProbe &&
            mFanOperationCompressorCyclesOn == CfgFA01Set.mFanOperationCompressorCyclesOn && mNumOfOutputs == CfgFA01Set.mNumOfOutputs && 
            mNumOfTempProbes == CfgFA01Set.mNumOfTempProbes && mCompOpDoorOpen == CfgFA01Set.mCompOpDoorOpen && 
            mRel2OnTimeCompOn == CfgFA01Set.mRel2OnTimeCompOn && mRel2OffTimeCompOn == CfgFA01Set.mRel2OffTimeCompOn &&
            mRel2OnTimeCompOff == CfgFA01Set.mRel2OnTimeCompOff && mRel2OffTimeCompOff == CfgFA01Set.mRel2OffTimeCompOff &&
            mRel2OnTimeDurDef == CfgFA01Set.mRel2OnTimeDurDef && mRel2OffTimeDurDef == CfgFA01Set.mRel2OffTimeDurDef &&
            mRel2OnTimeProbe1Faulty == CfgFA01Set.mRel2OnTimeProbe1Faulty && mRel2OffTimeProbe1Faulty == CfgFA01Set.mRel2OffTimeProbe1Faulty &&
            mRel2OnTimeProbe2Faulty == CfgFA01Set.mRel2OnTimeProbe2Faulty && mRel2OffTimeProbe2Faulty == CfgFA01Set.mRel2OffTimeProbe2Faulty &&
            mRel2OpCompOn == CfgFA01Set.mRel2OpCompOn && mRel2OpCompOff == CfgFA01Set.mRel2OpCompOff &&
            mRel2OpDurDef == CfgFA01Set.mRel2OpDurDef && mRel2OpPrb1Fautly == CfgFA01Set.mRel2OpPrb1Fautly &&
            mRel2OpPrb2Fautly == CfgFA01Set.mRel2OpPrb2Fautly && mRel2OpDoorOpen == CfgFA01Set.mRel2OpDoorOpen &&
            mRel2OpRecoveryTimeDelay == CfgFA01Set.mRel2OpRecoveryTimeDelay && mRel3OnTimeCompOn == CfgFA01Set.mRel3OnTimeCompOn && 
            mRel3OffTimeCompOn == CfgFA01Set.mRel3OffTimeCompOn && mRel3OnTimeCompOff == CfgFA01Set.mRel3OnTimeCompOff &&
            mRel3OffTimeCompOff == CfgFA01Set.mRel3OffTimeCompOff && mRel3OnTimeDurDef == CfgFA01Set.mRel3OnTimeDurDef &&
            mRel3OffTimeDurDef == CfgFA01Set.mRel3OffTimeDurDef && mRel3OnTimeProbe1Faulty == CfgFA01Set.mRel3OnTimeProbe1Faulty &&
            mRel3OffTimeProbe1Faulty == CfgFA01Set.mRel3OffTimeProbe1Faulty && mRel3OnTimeProbe2Faulty == CfgFA01Set.mRel3OnTimeProbe2Faulty &&
            mRel3OffTimeProbe2Faulty == CfgFA01Set.mRel3OffTimeProbe2Faulty && mRel3OpCompOn == CfgFA01Set.mRel3OpCompOn &&
            mRel3OpCompOff == CfgFA01Set.mRel3OpCompOff && mRel3OpDurDef == CfgFA01Set.mRel3OpDurDef && mRel3OpPrb1Fautly == CfgFA01Set.mRel3OpPrb1Fautly &&
            mRel3OpPrb2Fautly == CfgFA01Set.mRel3OpPrb2Fautly && mRel3OpDoorOpen == CfgFA01Set.mRel3OpDoorOpen &&
            mRel3OpRecoveryTimeDelay == CfgFA01Set.mRel3OpRecoveryTimeDelay;

            return bRes;
        }
    }

    /// <summary>
    /// Mains-voltage limits with separate enable flags, stored inside the holder.
    /// </summary>
    [Serializable]
    struct ConfigVoltageSettings
    {
        public byte mNominalMainsVoltage;
        public float mHighVoltDisconnect;
        public float mLowVoltDisconnect;
        public float mHighVoltReconnect;
        public float mLowVoltReconnect;
        public float mAVRGLimit;

        public bool mHighVoltDisconnectEnable;
        public bool mLowVoltDisconnectEnable;
        public bool mHighVoltReconnectEnable;
        public bool mLowVoltReconnectEnable;

        /// <summary>
        /// Every value and every enable flag must match. The float limits use exact == comparison.
        /// </summary>
        public bool Equals(ConfigVoltageSettings CfgVoltSet)
        {
            return mHighVoltDisconnect == CfgVoltSet.mHighVoltDisconnect && mLowVoltDisconnect == CfgVoltSet.mLowVoltDisconnect &&
                mHighVoltReconnect == CfgVoltSet.mHighVoltReconnect && mLowVoltReconnect == CfgVoltSet.mLowVoltReconnect &&
                mNominalMainsVoltage == CfgVoltSet.mNominalMainsVoltage && mAVRGLimit == CfgVoltSet.mAVRGLimit &&
                mHighVoltDisconnectEnable == CfgVoltSet.mHighVoltDisconnectEnable && mLowVoltDisconnectEnable == CfgVoltSet.mLowVoltDisconnectEnable &&
                mHighVoltReconnectEnable == CfgVoltSet.mHighVoltReconnectEnable && mLowVoltReconnectEnable == CfgVoltSet.mLowVoltReconnectEnable;
        }
    }

    /// <summary>
    /// Frequency limits and hysteresis values with their enable flags.
    /// </summary>
    [Serializable]
    struct ConfigFreqSettings
    {
        public short mFreqMin;
        public short mFreqMax;
        public short mFreqMin_HYS;
        public short mFreqMax_HYS;

        public bool mFreqMinEnable;
        public bool mFreqMaxEnable;

        /// <summary>
        /// All six fields must match, limits and enables alike.
        /// </summary>
        public bool Equals(ConfigFreqSettings CfgFreqSet)
        {
            return mFreqMin == CfgFreqSet.mFreqMin && mFreqMax == CfgFreqSet.mFreqMax &&
                mFreqMin_HYS == CfgFreqSet.mFreqMin_HYS && mFreqMax_HYS == CfgFreqSet.mFreqMax_HYS &&
                mFreqMinEnable == CfgFreqSet.mFreqMinEnable && mFreqMaxEnable == CfgFreqSet.mFreqMaxEnable;
        }
    }

    /// <summary>
    /// A single int wrapped in its own serializable group so the holder can store and compare it
    /// like the other groups.
    /// </summary>
    [Serializable]
    struct ConfigProductSettings
    {
        public int mProdsel;

        public bool Equals(ConfigProductSettings CfgProdsel)
        {
            return mProdsel == CfgProdsel.mProdsel;
        }
    }

    /// <summary>
    /// Float temperature settings plus three short pot and differential values. They are stored
    /// apart from the top-level short fields with the same names.
    /// </summary>
    [Serializable]
    struct ConfigTemperatureSettings
    {
        public float mDefrostExcessDegrees;
        public float mColdAlarmTemp;
        public float mColdAlarmHyst;
        public float mHotAlarmTemp;
		public float mDefrostStartTemp;
		public float mDefrostEndTemp;
		public float mSupFrostStarCutIn;
		public float mSupFrostEndCutOut;
		public float mDefrostEnableTemp;
		public float mDefrostTempLimIfTmStart;
		public float mDefrostTempLimIfTmEnd;
		public short mMaxPotTempSet;
		public short mMinPotTempSet;
		public short mTempDifferential;
		public float mDefrostInhibitTemperature;
	
		public float mRecoveryEvapFanTemperatureDelay;
    public float mHeaterCutInTemperature;
    public float mHeaterCutOutTemperature;

        /// <summary>
        /// Compares all eighteen fields. The float ones use exact ==, so a NaN in any of them makes
        /// the group unequal even to itself.
        /// </summary>
        public bool Equals(ConfigTemperatureSettings CfgTempSet)
        {
            return mColdAlarmTemp == CfgTempSet.mColdAlarmTemp &&
                   mColdAlarmHyst == CfgTempSet.mColdAlarmHyst &&
                   mHotAlarmTemp == CfgTempSet.mHotAlarmTemp &&
                   mDefrostExcessDegrees == CfgTempSet.mDefrostExcessDegrees &&
                   mDefrostStartTemp == CfgTempSet.mDefrostStartTemp &&
                   mDefrostEndTemp == CfgTempSet.mDefrostEndTemp &&
                   mSupFrostStarCutIn == CfgTempSet.mSupFrostStarCutIn &&
                   mSupFrostEndCutOut == CfgTempSet.mSupFrostEndCutOut &&
                   mMaxPotTempSet == CfgTempSet.mMaxPotTempSet &&
                   mMinPotTempSet == CfgTempSet.mMinPotTempSet &&
                   mDefrostEnableTemp == CfgTempSet.mDefrostEnableTemp &&
                   mDefrostTempLimIfTmStart == CfgTempSet.mDefrostTempLimIfTmStart &&mTempDifferential == CfgTempSet.mTempDifferential&&
                   mDefrostTempLimIfTmEnd == CfgTempSet.mDefrostTempLimIfTmEnd &&
                   mDefrostInhibitTemperature == CfgTempSet.mDefrostInhibitTemperature &&
                   mRecoveryEvapFanTemperatureDelay == CfgTempSet.mRecoveryEvapFanTemperatureDelay &&
                   mHeaterCutInTemperature == CfgTempSet.mHeaterCutInTemperature &&
                   mHeaterCutOutTemperature == CfgTempSet.mHeaterCutOutTemperature;
        }
    }
}
