/*
 * Turns a device configuration into a flat map from parameter names to value text. The constructor
 * takes the binary, temperature, voltage and FA01 settings. It converts the voltage thresholds
 * into byte pairs and passes the temperatures through TemperatureTranslator. The remaining
 * settings arrive through write-only properties. ToParamsMap then reads all of this state and
 * applies small per-setting translations: disabled features fall back to fixed values, string
 * choices become integers, and blind times are doubled. It returns a new Dictionary keyed by names
 * such as HVD_H_GENERIC, so the duration, frequency and voltage properties must be set before it
 * is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ST7_Programmer
{
    class DeviceParamConfig
    {
        #region "private members"

        // Voltage-related settings
        private byte[] mHighVoltDisconnect;
        /// <summary>
        /// The four threshold arrays here and mAVRGLimit stay null until TranslateVoltages fills
        /// them. The constructor calls it, so they are set by the time ToParamsMap reads index 0 of
        /// each as its _H value and index 1 as its _L value.
        /// </summary>
        private byte[] mLowVoltDisconnect;
        private byte[] mHighVoltReconnect;
        private byte[] mLowVoltReconnect;
        private byte[] mAVRGLimit;

        // Pot-related settings
        private short mMaxPotTempSet;
        private short mMinPotTempSet;
        private short mTempDifferential = 4;

        // Temperature-related settings
        private bool mEnableDefrost = true;
        /// <summary>
        /// Fields whose property is never set keep these initial values, and ToParamsMap emits them
        /// unchanged. For example, mEnableDefrost starts true, so ENABLE_DEFROST_FUNCTION_GENERIC
        /// reads True unless EnableDefrost is set to false, while this field starts false.
        /// </summary>
        private bool mEnableDefrsTemperature;
        private bool mEnableTempAlarm = true;
        private bool mEnableHotTmpAlarm = true;
        private bool mEnableColdTmpAlarm;
        /// <summary>
        /// Left false, this becomes 4 for INHIBIT_DEFROST_PULLDOWN_GENERIC through
        /// TranslateInhibitDefrost; set to true it becomes 0.
        /// </summary>
        private bool mInhibitDefrost;
        private bool mNTC_TempCtrl;
        private bool mNTC_DefrsCtrl;
        private bool mNTC_FaultDet = true;
        /// <summary>
        /// Null until DefrostStartTimeType is set. Null, like any text other than the three names
        /// TranslateDefrostStart matches, gives 0 for both defrost start keys.
        /// </summary>
        private String mDefrostStartTimeType;
        private bool mDefrostFanAlwaysOn;
        /// <summary>
        /// The probe type strings are null until their setters run, and null maps to 0 in
        /// TranslateProbeFaultDetectionType and TranslateProbeActiveFaultType.
        /// </summary>
        private String mProbe1FaultDetectionType;
        private String mProbe1ActiveFaultType;
        private String mProbe2FaultDetectionType;
        private String mProbe2ActiveFaultType;

        // Misc. Settings
        private bool mAntiClockwise;
        private bool mEnableDoorSwitch;
        private bool mEnableSuperfrost;
        private String mFlag_F;
        /// <summary>
        /// Starts as sixteen spaces because ToParamsMap reads indexes 0 to 15. With no
        /// FirmwareVersion set, every F/W_VERSION key holds a quoted space.
        /// </summary>
        private char[] mFirmwareVersion = new String(' ', 16).ToCharArray();

        // Binary settings from BinarySettings class
        private ConfigFA01Settings mFA01Settings;
        /// <summary>
        /// After construction, mFA01Settings and mTemperatureSettings hold the translated
        /// temperatures written by TranslateTemperatures, and ToParamsMap reads those translated
        /// values rather than the raw ones passed in.
        /// </summary>
        private ConfigBinarySettings mBinarySettings;
        private ConfigDurationSettings mDurationSettings;
        private ConfigFreqSettings mFreqSettings;
        private ConfigProductSettings mProductSettings;
        private AsmRoutineEnablers mRoutineEnablers;
        private ConfigTemperatureSettings mTemperatureSettings;
        private ConfigVoltageSettings mVoltageSettings;

        #endregion

        /// <summary>
        /// The three assignments must stay ahead of TranslateTemperatures, because that method
        /// writes the translated values into mTemperatureSettings and mFA01Settings. The settings
        /// are structs, so these are copies and the caller's CfgTempSet and CfgFA01Set keep their
        /// untranslated values.
        /// </summary>
        public DeviceParamConfig(short MaxPotTmp, short MinPotTmp, short TempDiff, ConfigBinarySettings CfgBinSet, ConfigTemperatureSettings CfgTempSet, ConfigVoltageSettings CfgVoltSet, ConfigFA01Settings CfgFA01Set)
        {
            mBinarySettings = CfgBinSet;
            mFA01Settings = CfgFA01Set;
            mTemperatureSettings = CfgTempSet;

            // The threshold values come from CfgVoltSet, but mVoltageSettings is not assigned
            // here. The enable flags that ToParamsMap reads from mVoltageSettings must come from
            // the VoltageSettings property.
            TranslateVoltages(CfgVoltSet);
            TranslateTemperatures(CfgTempSet, CfgFA01Set);

            // Computed once from the binary settings as the inverse of the clockwise flag; no
            // property changes it afterwards.
            mAntiClockwise = !mBinarySettings.mClockWise;
        }

        #region "Property Setters"

        // BEGIN - Temperature-related settings
        public bool EnableDefrost { set { mEnableDefrost = value; } }
        /// <summary>
        /// Every property in this region is write-only and only stores its value. ToParamsMap reads
        /// the stored values when it is called, so setting one afterwards does not alter a map that
        /// was already returned.
        /// </summary>
        public bool EnableDefrsTemperature { set { mEnableDefrsTemperature = value; } }
        public bool EnableTempAlarm { set { mEnableTempAlarm = value; } }
        public bool EnableColdTmpAlarm { set { mEnableColdTmpAlarm = value; } }
        public bool EnableHotTmpAlarm { set { mEnableHotTmpAlarm = value; } }
        public bool InhibitDefrostTilPt { set { mInhibitDefrost = value; } }
        public bool NTC_TempCtrl { set { mNTC_TempCtrl = value; } }
        public bool NTC_DefrsCtrl { set { mNTC_DefrsCtrl = value; } }
        public bool NTC_FaultDet { set { mNTC_FaultDet = value; } }
        /// <summary>
        /// The string is compared exactly and case-sensitively in TranslateDefrostStart, so only
        /// "Continuous", "Real" and "Accumulated" give non-zero codes.
        /// </summary>
        public string DefrostStartTimeType { set { mDefrostStartTimeType = value; } }
        public bool DefrostFanAlwaysOn { set { mDefrostFanAlwaysOn = value; } }
        public string Probe1FaultDetectionType { set { mProbe1FaultDetectionType = value; } }
        public string Probe1ActiveFaultType { set { mProbe1ActiveFaultType = value; } }
        public string Probe2FaultDetectionType { set { mProbe2FaultDetectionType = value; } }
        public string Probe2ActiveFaultType { set { mProbe2ActiveFaultType = value; } }
        // END - Temperature-related settings

        // BEGIN - Misc. Settings
        public bool EnableDoorSwitch { set { mEnableDoorSwitch = value; } }
        public bool EnableSuperfrost { set { mEnableSuperfrost = value; } }
        public string Flag_F { set { mFlag_F = value; } }
        /// <summary>
        /// The array must hold at least sixteen characters, since ToParamsMap indexes 0 to 15. A
        /// shorter array makes that call throw IndexOutOfRangeException.
        /// </summary>
        public char[] FirmwareVersion { set { mFirmwareVersion = value; } }
        // END - Misc. Settings

        // BEGIN - Setting holding data for binary and other settings
        public AsmRoutineEnablers RoutineEnablers { set { this.mRoutineEnablers = value; } }
        /// <summary>
        /// ToParamsMap reads many duration fields from this value, including the time delay and all
        /// defrost timings, so it must be set before building the map.
        /// </summary>
        public ConfigDurationSettings DurationSettings { set { this.mDurationSettings = value; } }
        public ConfigFreqSettings FreqSettings { set { this.mFreqSettings = value; } }
        public ConfigProductSettings ProductSettings { set { this.mProductSettings = value; } }
        /// <summary>
        /// Only the four disconnect and reconnect enable flags of this value are read by
        /// ToParamsMap. The threshold numbers themselves come from the settings passed to the
        /// constructor.
        /// </summary>
        public ConfigVoltageSettings VoltageSettings { set { this.mVoltageSettings = value; } }
        // END - Setting holding data for binary and other settings

        #endregion

        #region "Member Methods"

        public Dictionary<String, String> ToParamsMap()
        {
            // Each entry is added with Add, so every key must be unique: a repeated name would
            // throw ArgumentException. Values are built by concatenation with String.Empty, so
            // bools become "True" or "False", numbers become their decimal text and characters are
            // wrapped in single quotes. The method does not change any field and can be called
            // more than once.
            Dictionary<String, String> lAsmParams = new Dictionary<String, String>();

            short MaxPotTmp = !(!(mBinarySettings.mFixedCutIn == true) || !(mBinarySettings.mEnableTempPot == true)) ? mTempDifferential : mMaxPotTempSet;
            short MinPotTmp = !(!(mBinarySettings.mFixedCutOut == true) || !(mBinarySettings.mEnableTempPot == true)) ? mTempDifferential : mMinPotTempSet;

            bool ENABLE_TEMP_CONTROL = mNTC_TempCtrl && (mBinarySettings.mEnableTempProtect);
            bool ENABLE_TEMP_PROTECT = mNTC_TempCtrl && mNTC_FaultDet && (mBinarySettings.mEnableTempProtect);

            //// BEGIN - Properties for binary and other settings
            string USnNum = MainForm.CustomerName == "Lordador" ? "HC198301" : "12345678";
            // Both serial strings chosen from MainForm.CustomerName above are eight characters
            // long. USN_CHAR01 to USN_CHAR08 read indexes 0 to 7, so a shorter string would throw
            // IndexOutOfRangeException.
            char[] USnNumCharSet = USnNum.ToCharArray();

            // The average limit is emitted as its two bytes with no enable check, unlike the four
            // thresholds below.
            lAsmParams.Add("AVRGLIMIT_H", String.Empty + mAVRGLimit[0]);
            lAsmParams.Add("AVRGLIMIT_L", String.Empty + mAVRGLimit[1]);

            // TimeDelayTranslator converts the raw delay for ITD_GENERIC only;
            // PROTECT_DELAY_STATIC_GENERIC further down emits the untranslated value.
            short ltimeDelay = TimeDelayTranslator.Translate(mDurationSettings.mTimeDelay);

            // Emitted as the bool text "True" or "False", not as a number like the translated
            // entries.
            lAsmParams.Add("ENABLE_VOLTAGE_PROTECTION_GENERIC", String.Empty + mBinarySettings.mEnableVoltProtect);
            // When the matching enable flag is off, TranslateVolt_H replaces both the _H and _L
            // bytes with 255, the top of the byte range.
            lAsmParams.Add("HVD_H_GENERIC", String.Empty + TranslateVolt_H(mHighVoltDisconnect[0], mVoltageSettings.mHighVoltDisconnectEnable));
            lAsmParams.Add("HVD_L_GENERIC", String.Empty + TranslateVolt_H(mHighVoltDisconnect[1], mVoltageSettings.mHighVoltDisconnectEnable));
            lAsmParams.Add("HVR_H_GENERIC", String.Empty + TranslateVolt_H(mHighVoltReconnect[0], mVoltageSettings.mHighVoltReconnectEnable));
            lAsmParams.Add("HVR_L_GENERIC", String.Empty + TranslateVolt_H(mHighVoltReconnect[1], mVoltageSettings.mHighVoltReconnectEnable));
            // When the matching enable flag is off, TranslateVolt_L replaces both bytes with 0,
            // the bottom of the byte range.
            lAsmParams.Add("LVD_H_GENERIC", String.Empty + TranslateVolt_L(mLowVoltDisconnect[0], mVoltageSettings.mLowVoltDisconnectEnable));
            lAsmParams.Add("LVD_L_GENERIC", String.Empty + TranslateVolt_L(mLowVoltDisconnect[1], mVoltageSettings.mLowVoltDisconnectEnable));
            lAsmParams.Add("LVR_H_GENERIC", String.Empty + TranslateVolt_L(mLowVoltReconnect[0], mVoltageSettings.mLowVoltReconnectEnable));
            lAsmParams.Add("LVR_L_GENERIC", String.Empty + TranslateVolt_L(mLowVoltReconnect[1], mVoltageSettings.mLowVoltReconnectEnable));

            // The translated delay is emitted when mTimeDelayEnable is set; otherwise the entry is
            // 0.
            lAsmParams.Add("ITD_GENERIC", String.Empty + TranslateT(ltimeDelay, mDurationSettings.mTimeDelayEnable));

            // Blind times are doubled before the enable check. A setting of 1.5 becomes 3, and a
            // disabled one becomes 0 whatever its value.
            lAsmParams.Add("OVBT_GENERIC", String.Empty + BlindTime(mFA01Settings.mHighVoltBlindTime * 2f, mFA01Settings.mHighVoltBlindTimeEnable));
            lAsmParams.Add("UVBT_GENERIC", String.Empty + BlindTime(mFA01Settings.mLowVoltBlindTime * 2f, mFA01Settings.mLowVoltBlindTimeEnable));

            // Raw mTimeDelay with no translation and no enable check.
            lAsmParams.Add("PROTECT_DELAY_STATIC_GENERIC", String.Empty + mDurationSettings.mTimeDelay);

            // Minimum and maximum fall back differently when disabled. Minimum becomes 65535
            // (0xFFFF) and maximum becomes 0, as TranslateFreq shows.
            lAsmParams.Add("MIN_FREQ", String.Empty + TranslateFreq(mFreqSettings.mFreqMin, mFreqSettings.mFreqMinEnable, true));
            // Each hysteresis entry follows the enable flag of its main frequency, so disabling
            // the minimum also sets MIN_FREQ_HYS to 65535.
            lAsmParams.Add("MIN_FREQ_HYS", String.Empty + TranslateFreq(mFreqSettings.mFreqMin_HYS, mFreqSettings.mFreqMinEnable, true));
            lAsmParams.Add("MAX_FREQ", String.Empty + TranslateFreq(mFreqSettings.mFreqMax, mFreqSettings.mFreqMaxEnable, false));
            lAsmParams.Add("MAX_FREQ_HYS", String.Empty + TranslateFreq(mFreqSettings.mFreqMax_HYS, mFreqSettings.mFreqMaxEnable, false));

            // Doubled like the voltage blind times, but with no enable flag, so 2.5 is emitted as
            // 5.
            lAsmParams.Add("TEMP_BLIND_TIME_GENERIC", String.Empty + (mDurationSettings.mTempBlindTime * 2f));


            lAsmParams.Add("ENABLE_OFF_POSITION_GENERIC", String.Empty + mBinarySettings.mEnablePotOffPos);
            // Emitted as 1 or 0 rather than "True" or "False", through TranslateTempDialType.
            lAsmParams.Add("IS_TEMP_POT_LINEAR_GENERIC", String.Empty + TranslateTempDialType(mFA01Settings.mTempDialLinear));

            // These marking temperatures were already replaced by TemperatureTranslator output in
            // the constructor, so the map carries translated values, not the ones the caller
            // supplied.
            lAsmParams.Add("CUT_OUT_MARKING0_GENERIC", String.Empty + mFA01Settings.mMark0_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING1_GENERIC", String.Empty + mFA01Settings.mMark1_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING2_GENERIC", String.Empty + mFA01Settings.mMark2_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING3_GENERIC", String.Empty + mFA01Settings.mMark3_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING4_GENERIC", String.Empty + mFA01Settings.mMark4_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING5_GENERIC", String.Empty + mFA01Settings.mMark5_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING6_GENERIC", String.Empty + mFA01Settings.mMark6_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING7_GENERIC", String.Empty + mFA01Settings.mMark7_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING8_GENERIC", String.Empty + mFA01Settings.mMark8_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING9_GENERIC", String.Empty + mFA01Settings.mMark9_CutOutTemp);

            lAsmParams.Add("CUT_IN_MARKING0_GENERIC", String.Empty + mFA01Settings.mMark0_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING1_GENERIC", String.Empty + mFA01Settings.mMark1_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING2_GENERIC", String.Empty + mFA01Settings.mMark2_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING3_GENERIC", String.Empty + mFA01Settings.mMark3_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING4_GENERIC", String.Empty + mFA01Settings.mMark4_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING5_GENERIC", String.Empty + mFA01Settings.mMark5_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING6_GENERIC", String.Empty + mFA01Settings.mMark6_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING7_GENERIC", String.Empty + mFA01Settings.mMark7_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING8_GENERIC", String.Empty + mFA01Settings.mMark8_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING9_GENERIC", String.Empty + mFA01Settings.mMark9_CutInTemp);

            // Fixed at 1 regardless of any setting.
            lAsmParams.Add("TC_ENABLE_GENERIC", String.Empty + 1);
            lAsmParams.Add("REGULATION_TEMP_PROBE_GENERIC", String.Empty + mFA01Settings.mRegulationTemperatureProbe);

            // Markings 10 to 12 follow the same translated path as markings 0 to 9 above.
            lAsmParams.Add("CUT_OUT_MARKING10_GENERIC", String.Empty + mFA01Settings.mMark10_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING11_GENERIC", String.Empty + mFA01Settings.mMark11_CutOutTemp);
            lAsmParams.Add("CUT_OUT_MARKING12_GENERIC", String.Empty + mFA01Settings.mMark12_CutOutTemp);

            lAsmParams.Add("CUT_IN_MARKING10_GENERIC", String.Empty + mFA01Settings.mMark10_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING11_GENERIC", String.Empty + mFA01Settings.mMark11_CutInTemp);
            lAsmParams.Add("CUT_IN_MARKING12_GENERIC", String.Empty + mFA01Settings.mMark12_CutInTemp);

            // Defrost settings - START
            lAsmParams.Add("ENABLE_DEFROST_FUNCTION_GENERIC", String.Empty + mEnableDefrost);
            // TranslateInhibitDefrost inverts the flag into a number: true gives 0 and false gives
            // 4.
            lAsmParams.Add("INHIBIT_DEFROST_PULLDOWN_GENERIC", String.Empty + TranslateInhibitDefrost(mInhibitDefrost));
            lAsmParams.Add("INHIBIT_DEF_TEMP_GENERIC", String.Empty + mTemperatureSettings.mDefrostInhibitTemperature);
            lAsmParams.Add("DURATION_DEF_INHIBITED_GENERIC", String.Empty + mDurationSettings.mDurationDefrostIsInhibited);
            lAsmParams.Add("ENABLE_TEMP_DEF_DURING_PULL_DN_GENERIC", String.Empty + mBinarySettings.mEnableTempDefrostDuringPullDown);
            lAsmParams.Add("ENABLE_DEFROST_TEMP_GENERIC", String.Empty + mEnableDefrsTemperature);
            // Negated, so when mDefrostAbsoluteTemp is true this entry reads "False".
            lAsmParams.Add("IS_DEGREES_ABOVE_CUTIN_GENERIC", String.Empty + !mBinarySettings.mDefrostAbsoluteTemp);
            // The absolute enable temperature was passed through TemperatureTranslator. The
            // degrees-above value was only rounded away from zero by TranslateTemperatures.
            lAsmParams.Add("DEFROST_ENABLE_TEMPERATURE_ABSOLUTE_GENERIC", String.Empty + mTemperatureSettings.mDefrostEnableTemp);
            lAsmParams.Add("DEFROST_ENABLE_TEMPERATURE_ABOVE_GENERIC", String.Empty + mTemperatureSettings.mDefrostExcessDegrees);
            // Both start keys are computed from the same string by functions with identical
            // mappings, so they always carry the same number, for example 32 for "Real".
            lAsmParams.Add("DEFROST_START_TIME_TYPE_GENERIC", String.Empty + TranslateDefrostStart(mDefrostStartTimeType));
            lAsmParams.Add("DEFROST_START_TIMER_TYPE_GENERIC", String.Empty + TranslateDefrostStartTimerType(mDefrostStartTimeType));
            lAsmParams.Add("DEFROST_START_TIME_GENERIC", String.Empty + mDurationSettings.mDefrostStartTime);
            lAsmParams.Add("DEFROST_DURATION_GENERIC", String.Empty + mDurationSettings.mDefrostDuration);
            lAsmParams.Add("MIN_DEFROST_DURATION_MIN_GENERIC", String.Empty + mDurationSettings.mMinimumDefrostDuration);
            lAsmParams.Add("MIN_DURATION_BETWEEN_DEF_GENERIC", String.Empty + mDurationSettings.mMinimumDurationBetweenDefrostCycles);

            // Start and end temperatures were translated in the constructor. The delays that
            // follow are emitted raw from the duration settings.
            lAsmParams.Add("DEFROST_START_TEMPERATURE_GENERIC", String.Empty + mTemperatureSettings.mDefrostStartTemp);
            lAsmParams.Add("DEFROST_END_TEMPERATURE_GENERIC", String.Empty + mTemperatureSettings.mDefrostEndTemp);
            lAsmParams.Add("PRE_DEFROST_DELAY_SEC_GENERIC", String.Empty + mDurationSettings.mPreDefrostDelay);
            lAsmParams.Add("DRIP_DOWN_DELAY_SEC_GENERIC", String.Empty + mDurationSettings.mDripDownDelay);
            lAsmParams.Add("RECOV_EVAP_FAN_DEL_SEC_GENERIC", String.Empty + mDurationSettings.mRecoveryEvapFanTimeDelay);
            lAsmParams.Add("RECOV_EVAP_FAN_DEL_TEMP_GENERIC", String.Empty + mTemperatureSettings.mRecoveryEvapFanTemperatureDelay);
            lAsmParams.Add("ENABLE_DEF_EMERG_MODE_GENERIC", String.Empty + mBinarySettings.mEnableDefrostEmergyMode);
            lAsmParams.Add("DEF_EMRG_START_TIME_HOUR_GENERIC", String.Empty + mDurationSettings.mEmergencyModeDefrostStartTime);
            lAsmParams.Add("DEF_EMRG_END_TIME_MIN_GENERIC", String.Empty + mDurationSettings.mEmergencyModeDefrostEndTime);
            lAsmParams.Add("DEFROST_TEMP_PROBE_GENERIC", String.Empty + mFA01Settings.mDefrostTemperatureProbe);
            // Defrost settings - END

            lAsmParams.Add("ENABLE_DEF_DURING_ACTIVE_PROBE1_FAULT", String.Empty + mBinarySettings.mEnableDefrostDuringPrb1FltMode);
            lAsmParams.Add("ENABLE_DEF_DURING_ACTIVE_PROBE2_FAULT", String.Empty + mBinarySettings.mEnableDefrostDuringPrb2FltMode);

            // Probe 1 and probe 2 use the same translators. Only "Active" and "Compressor Cycle"
            // give 1, and any other text, including null, gives 0.
            lAsmParams.Add("ENABLE_PROBE1_FAULT_GENERIC", String.Empty + mBinarySettings.mEnableProbe1FaultDetection);
            lAsmParams.Add("ACTIVE_PROBE1_DETECTION_ENABLE_GENERIC", String.Empty + TranslateProbeFaultDetectionType(mProbe1FaultDetectionType));
            lAsmParams.Add("ACTIVE_PROBE1_DETECTION_TYPE_GENERIC", String.Empty + TranslateProbeActiveFaultType(mProbe1ActiveFaultType));
            lAsmParams.Add("PROBE1_CYCLE_ON_TIME_GENERIC", String.Empty + mDurationSettings.mProbe1FaultDetectCycleOnTime);
            lAsmParams.Add("PROBE1_CYCLE_OFF_TIME_GENERIC", String.Empty + mDurationSettings.mProbe1FaultDetectCycleOffTime);

            lAsmParams.Add("ENABLE_PROBE2_FAULT_GENERIC", String.Empty + mBinarySettings.mEnableProbe2FaultDetection);
            lAsmParams.Add("ACTIVE_PROBE2_DETECTION_ENABLE_GENERIC", String.Empty + TranslateProbeFaultDetectionType(mProbe2FaultDetectionType));
            lAsmParams.Add("ACTIVE_PROBE2_DETECTION_TYPE_GENERIC", String.Empty + TranslateProbeActiveFaultType(mProbe2ActiveFaultType));
            lAsmParams.Add("PROBE2_CYCLE_ON_TIME_GENERIC", String.Empty + mDurationSettings.mProbe2FaultDetectCycleOnTime);
            lAsmParams.Add("PROBE2_CYCLE_OFF_TIME_GENERIC", String.Empty + mDurationSettings.mProbe2FaultDetectCycleOffTime);


            lAsmParams.Add("MIN_COMP_ON_TM_MINS_GENERIC", String.Empty + mDurationSettings.mMinCompOnTime);
            lAsmParams.Add("MIN_COMP_OFF_TM_MINS_GENERIC", String.Empty + mDurationSettings.mMinCompOffTime);

            // Temperature settings - START
            lAsmParams.Add("CUTOUT_TEMP_RESPONSE_SEC_GENERIC", String.Empty + mDurationSettings.mCutOutTempResponse);
            lAsmParams.Add("CUTIN_TEMP_RESPONSE_SEC_GENERIC", String.Empty + mDurationSettings.mCutInTempResponse);
            lAsmParams.Add("MIN_COMP_ON_TM_MINS_TM_DEF_GENERIC", String.Empty + mDurationSettings.mMinCompOnTimeBeforeTimedDefrost);
            lAsmParams.Add("MIN_COMP_ON_TM_MINS_TP_DEF_GENERIC", String.Empty + mDurationSettings.mMinCompOnTimeBeforeTempDefrost);
            lAsmParams.Add("DEF_START_TEMP_RESPONSE_SEC_GENERIC", String.Empty + mDurationSettings.mProbe2TempLowResponse);
            lAsmParams.Add("DEF_END_TEMP_RESPONSE_SEC_GENERIC", String.Empty + mDurationSettings.mProbe2TempHighResponse);
            // Temperature settings - END

            lAsmParams.Add("DELAY_BETWEEN_LOADS_GENERIC", String.Empty + mDurationSettings.mTimeDelayBetweenLoads);
            lAsmParams.Add("NUM_OF_RELAYS_GENERIC", String.Empty + mFA01Settings.mNumOfOutputs);
            lAsmParams.Add("NUM_OF_TEMP_PROBES_GENERIC", String.Empty + mFA01Settings.mNumOfTempProbes);
            lAsmParams.Add("ENABLE_RLx_ON_WHEN_HEATER_ON", String.Empty + mBinarySettings.mEnableAuxOnHeaterOn);

            lAsmParams.Add("DOOR_SWITCH_ENABLE_GENERIC", String.Empty + mEnableDoorSwitch);

            // Door-open operation has its own mapping: only "Off" and "Normal" are known, and
            // anything else gives 0.
            lAsmParams.Add("COMP_OPERATION_DOOR_OPEN_GENERIC", String.Empty + TranslateRelxOperationDoorOpen(mFA01Settings.mCompOpDoorOpen));
            lAsmParams.Add("COMP_DOOR_OPEN_PERC_TIME_GENERIC", String.Empty + mDurationSettings.mCompDoorOpenPercistanceTime);
            lAsmParams.Add("COMP_DOOR_CLOSE_PERC_TIME_GENERIC", String.Empty + mDurationSettings.mCompDoorClosePercistanceTime);

            // Each relay mode string goes through TranslateRelxOperationGeneric; unknown text is
            // emitted as 0, the same as "Off".
            lAsmParams.Add("REL2_OPERATION_COMP_ON_GENERIC", String.Empty + TranslateRelxOperationGeneric(mFA01Settings.mRel2OpCompOn));
            lAsmParams.Add("REL2_CYCLE_ON_TIME_COMP_ON_GENERIC", String.Empty + mFA01Settings.mRel2OnTimeCompOn);
            lAsmParams.Add("REL2_CYCLE_OFF_TIME_COMP_ON_GENERIC", String.Empty + mFA01Settings.mRel2OffTimeCompOn);

            lAsmParams.Add("REL2_OPERATION_COMP_OFF_GENERIC", String.Empty + TranslateRelxOperationGeneric(mFA01Settings.mRel2OpCompOff));
            lAsmParams.Add("REL2_CYCLE_ON_TIME_COMP_OFF_GENERIC", String.Empty + mFA01Settings.mRel2OnTimeCompOff);
            lAsmParams.Add("REL2_CYCLE_OFF_TIME_COMP_OFF_GENERIC", String.Empty + mFA01Settings.mRel2OffTimeCompOff);

            lAsmParams.Add("REL2_OPERATION_DUR_DEFROST_GENERIC", String.Empty + TranslateRelxOperationGeneric(mFA01Settings.mRel2OpDurDef));
            lAsmParams.Add("REL2_CYCLE_ON_TIME_DUR_DEFROST_GENERIC", String.Empty + mFA01Settings.mRel2OnTimeDurDef);
            lAsmParams.Add("REL2_CYCLE_OFF_TIME_DUR_DEFROST_GENERIC", String.Empty + mFA01Settings.mRel2OffTimeDurDef);

            lAsmParams.Add("REL2_OPERATION_PROBE1_FAULT_GENERIC", String.Empty + TranslateRelxOperationGeneric(mFA01Settings.mRel2OpPrb1Fautly));
            lAsmParams.Add("REL2_CYCLE_ON_TIME_DUR_PROBE1_GENERIC", String.Empty + mFA01Settings.mRel2OnTimeProbe1Faulty);
            lAsmParams.Add("REL2_CYCLE_OFF_TIME_DUR_PROBE1_GENERIC", String.Empty + mFA01Settings.mRel2OffTimeProbe1Faulty);

            lAsmParams.Add("REL2_OPERATION_PROBE2_FAULT_GENERIC", String.Empty + TranslateRelxOperationGeneric(mFA01Settings.mRel2OpPrb2Fautly));
            lAsmParams.Add("REL2_CYCLE_ON_TIME_DUR_PROBE2_GENERIC", String.Empty + mFA01Settings.mRel2OnTimeProbe2Faulty);
            lAsmParams.Add("REL2_CYCLE_OFF_TIME_DUR_PROBE2_GENERIC", String.Empty + mFA01Settings.mRel2OffTimeProbe2Faulty);

            lAsmParams.Add("REL2_OPERATION_DOOR_OPEN_GENERIC", String.Empty + TranslateRelxOperationDoorOpen(mFA01Settings.mRel2OpDoorOpen));
            lAsmParams.Add("REL2_DOOR_OPEN_PERC_TIME_GENERIC", String.Empty + mDurationSettings.mRel2DoorOpenPercistanceTime);
            lAsmParams.Add("REL2_DOOR_CLOSE_PERC_TIME_GENERIC", String.Empty + mDurationSettings.mRel2DoorClosePercistanceTime);
            
            // Only "On" gives 1; "Off" and any other text give 0.
            lAsmParams.Add("REL2_OPERATION_RECOVERY_TIME_DELAY_GENERIC", String.Empty + TranslateRelxOperationRecoveryTimeDelay(mFA01Settings.mRel2OpRecoveryTimeDelay));

            // REL2 and REL3 read the same two heater temperatures from mTemperatureSettings, so
            // both relays always receive identical cut-in and cut-out values.
            lAsmParams.Add("REL2_HEATER_CUT_IN_GENERIC", String.Empty + mTemperatureSettings.mHeaterCutInTemperature);
            lAsmParams.Add("REL2_HEATER_CUT_OUT_GENERIC", String.Empty + mTemperatureSettings.mHeaterCutOutTemperature);
            // These four operation entries are constants rather than settings: test mode 1, and
            // pre-, post- and post-recovery defrost 0. The REL3 block repeats them.
            lAsmParams.Add("REL2_OP_DUR_TST_MODE_GENERIC", String.Empty + 1);
            lAsmParams.Add("REL2_OP_DUR_PRE_DEF_GENERIC", String.Empty + 0);
            lAsmParams.Add("REL2_OP_DUR_POST_DEF_GENERIC", String.Empty + 0);
            lAsmParams.Add("REL2_OP_DUR_POST_RCV_DEF_GENERIC", String.Empty + 0);

            lAsmParams.Add("REL3_OPERATION_COMP_ON_GENERIC", String.Empty + TranslateRelxOperationGeneric(mFA01Settings.mRel3OpCompOn));
            lAsmParams.Add("REL3_CYCLE_ON_TIME_COMP_ON_GENERIC", String.Empty + mFA01Settings.mRel3OnTimeCompOn);
            lAsmParams.Add("REL3_CYCLE_OFF_TIME_COMP_ON_GENERIC", String.Empty + mFA01Settings.mRel3OffTimeCompOn);

            lAsmParams.Add("REL3_OPERATION_COMP_OFF_GENERIC", String.Empty + TranslateRelxOperationGeneric(mFA01Settings.mRel3OpCompOff));
            lAsmParams.Add("REL3_CYCLE_ON_TIME_COMP_OFF_GENERIC", String.Empty + mFA01Settings.mRel3OnTimeCompOff);
            lAsmParams.Add("REL3_CYCLE_OFF_TIME_COMP_OFF_GENERIC", String.Empty + mFA01Settings.mRel3OffTimeCompOff);

            lAsmParams.Add("REL3_OPERATION_DUR_DEFROST_GENERIC", String.Empty + TranslateRelxOperationGeneric(mFA01Settings.mRel3OpDurDef));
            lAsmParams.Add("REL3_CYCLE_ON_TIME_DUR_DEFROST_GENERIC", String.Empty + mFA01Settings.mRel3OnTimeDurDef);
            lAsmParams.Add("REL3_CYCLE_OFF_TIME_DUR_DEFROST_GENERIC", String.Empty + mFA01Settings.mRel3OffTimeDurDef);

            lAsmParams.Add("REL3_OPERATION_PROBE1_FAULT_GENERIC", String.Empty + TranslateRelxOperationGeneric(mFA01Settings.mRel3OpPrb1Fautly));
            lAsmParams.Add("REL3_CYCLE_ON_TIME_DUR_PROBE1_GENERIC", String.Empty + mFA01Settings.mRel3OnTimeProbe1Faulty);
            lAsmParams.Add("REL3_CYCLE_OFF_TIME_DUR_PROBE1_GENERIC", String.Empty + mFA01Settings.mRel3OffTimeProbe1Faulty);

            lAsmParams.Add("REL3_OPERATION_PROBE2_FAULT_GENERIC", String.Empty + TranslateRelxOperationGeneric(mFA01Settings.mRel3OpPrb2Fautly));
            lAsmParams.Add("REL3_CYCLE_ON_TIME_DUR_PROBE2_GENERIC", String.Empty + mFA01Settings.mRel3OnTimeProbe2Faulty);
            lAsmParams.Add("REL3_CYCLE_OFF_TIME_DUR_PROBE2_GENERIC", String.Empty + mFA01Settings.mRel3OffTimeProbe2Faulty);

            lAsmParams.Add("REL3_OPERATION_DOOR_OPEN_GENERIC", String.Empty + TranslateRelxOperationDoorOpen(mFA01Settings.mRel3OpDoorOpen));
            lAsmParams.Add("REL3_DOOR_OPEN_PERC_TIME_GENERIC", String.Empty + mDurationSettings.mRel3DoorOpenPercistanceTime);
            lAsmParams.Add("REL3_DOOR_CLOSE_PERC_TIME_GENERIC", String.Empty + mDurationSettings.mRel3DoorClosePercistanceTime);

            lAsmParams.Add("REL3_OPERATION_RECOVERY_TIME_DELAY_GENERIC", String.Empty + TranslateRelxOperationRecoveryTimeDelay(mFA01Settings.mRel3OpRecoveryTimeDelay));

            // Same heater temperatures as REL2 above; there is no separate REL3 setting.
            lAsmParams.Add("REL3_HEATER_CUT_IN_GENERIC", String.Empty + mTemperatureSettings.mHeaterCutInTemperature);
            lAsmParams.Add("REL3_HEATER_CUT_OUT_GENERIC", String.Empty + mTemperatureSettings.mHeaterCutOutTemperature);
            lAsmParams.Add("REL3_OP_DUR_TST_MODE_GENERIC", String.Empty + 1);
            lAsmParams.Add("REL3_OP_DUR_PRE_DEF_GENERIC", String.Empty + 0);
            lAsmParams.Add("REL3_OP_DUR_POST_DEF_GENERIC", String.Empty + 0);
            lAsmParams.Add("REL3_OP_DUR_POST_RCV_DEF_GENERIC", String.Empty + 0);

            // Each character is wrapped in single quotes, so 'A' is emitted for A and ' ' for a
            // space. This needs mFirmwareVersion to be at least sixteen long and not null.
            lAsmParams.Add("F/W_VERSION_CHAR_01_GENERIC", String.Empty + "'" + mFirmwareVersion[0] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_02_GENERIC", String.Empty + "'" + mFirmwareVersion[1] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_03_GENERIC", String.Empty + "'" + mFirmwareVersion[2] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_04_GENERIC", String.Empty + "'" + mFirmwareVersion[3] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_05_GENERIC", String.Empty + "'" + mFirmwareVersion[4] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_06_GENERIC", String.Empty + "'" + mFirmwareVersion[5] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_07_GENERIC", String.Empty + "'" + mFirmwareVersion[6] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_08_GENERIC", String.Empty + "'" + mFirmwareVersion[7] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_09_GENERIC", String.Empty + "'" + mFirmwareVersion[8] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_10_GENERIC", String.Empty + "'" + mFirmwareVersion[9] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_11_GENERIC", String.Empty + "'" + mFirmwareVersion[10] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_12_GENERIC", String.Empty + "'" + mFirmwareVersion[11] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_13_GENERIC", String.Empty + "'" + mFirmwareVersion[12] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_14_GENERIC", String.Empty + "'" + mFirmwareVersion[13] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_15_GENERIC", String.Empty + "'" + mFirmwareVersion[14] + "'");
            lAsmParams.Add("F/W_VERSION_CHAR_16_GENERIC", String.Empty + "'" + mFirmwareVersion[15] + "'");

            // Same quoting as the firmware characters; indexes 0 to 7 of the serial string chosen
            // at the top of the method.
            lAsmParams.Add("USN_CHAR01_GENERIC", String.Empty + "'" + USnNumCharSet[0] + "'");
            lAsmParams.Add("USN_CHAR02_GENERIC", String.Empty + "'" + USnNumCharSet[1] + "'");
            lAsmParams.Add("USN_CHAR03_GENERIC", String.Empty + "'" + USnNumCharSet[2] + "'");
            lAsmParams.Add("USN_CHAR04_GENERIC", String.Empty + "'" + USnNumCharSet[3] + "'");
            lAsmParams.Add("USN_CHAR05_GENERIC", String.Empty + "'" + USnNumCharSet[4] + "'");
            lAsmParams.Add("USN_CHAR06_GENERIC", String.Empty + "'" + USnNumCharSet[5] + "'");
            lAsmParams.Add("USN_CHAR07_GENERIC", String.Empty + "'" + USnNumCharSet[6] + "'");
            lAsmParams.Add("USN_CHAR08_GENERIC", String.Empty + "'" + USnNumCharSet[7] + "'");
            
            //// END - Properties for binary and other settings

            return lAsmParams;
        }

        private int TranslateFreq_HYS(short FreqValue, bool IsEnabled, bool IsMinFreqCntr)
        {
            if (IsEnabled)
                return (1000000 / (64 * FreqValue));
            else
                if (IsMinFreqCntr)
                    return 0x0000FFFF;
                else
                    return 0;
        }

        /// <summary>
        /// An enabled value becomes 1000000 / (64 * FreqValue) in integer division. For 50 that is
        /// 1000000 / 3200 = 312, with the .5 dropped, and for 60 it is 1000000 / 3840 = 260. An
        /// enabled value of 0 throws DivideByZeroException. A disabled setting returns 65535 for a
        /// minimum counter and 0 for a maximum.
        /// </summary>
        private int TranslateFreq(short FreqValue, bool IsEnabled, bool IsMinFreqCntr)
        {
            if (IsEnabled)
                return (1000000 / (64 * FreqValue));
            else
                if (IsMinFreqCntr)
                    return 0x0000FFFF;
                else
                    return 0;
        }

        /// <summary>
        /// Public, so it can be called again after construction to replace the five byte arrays.
        /// The enable flags in mVoltageSettings are not affected.
        /// </summary>
        public void TranslateVoltages(ConfigVoltageSettings CfgVoltSet)
        {
            // CfgVoltSet is a copy of the caller's settings, which stay as they are. At a nominal
            // 115 V all four thresholds are doubled, so 130 becomes 260. The test is exact
            // equality on 115; any other nominal leaves the values as they are.
            if (CfgVoltSet.mNominalMainsVoltage == 115)
            {
                CfgVoltSet.mHighVoltDisconnect *= 2f;
                CfgVoltSet.mLowVoltDisconnect *= 2f;
                CfgVoltSet.mHighVoltReconnect *= 2f;
                CfgVoltSet.mLowVoltReconnect *= 2f;
            }

            // The average limit is the midpoint of the two reconnect limits, not the disconnect
            // limits. With reconnect limits of 250 and 190 it is (250 + 190) / 2 = 220.
            CfgVoltSet.mAVRGLimit = (CfgVoltSet.mHighVoltReconnect + CfgVoltSet.mLowVoltReconnect) / 2f;

            // Convert.ToInt16 on a float rounds to the nearest integer and sends halves to the
            // even neighbour. Reconnect limits of 250 and 191 average to 220.5 and become 220.
            // Values beyond the short range throw OverflowException before any translation.
            mAVRGLimit = VoltageTranslator.Translate(Convert.ToInt16(CfgVoltSet.mAVRGLimit));
            mHighVoltDisconnect = VoltageTranslator.Translate(Convert.ToInt16(CfgVoltSet.mHighVoltDisconnect));
            mLowVoltDisconnect = VoltageTranslator.Translate(Convert.ToInt16(CfgVoltSet.mLowVoltDisconnect));
            mHighVoltReconnect = VoltageTranslator.Translate(Convert.ToInt16(CfgVoltSet.mHighVoltReconnect));
            mLowVoltReconnect = VoltageTranslator.Translate(Convert.ToInt16(CfgVoltSet.mLowVoltReconnect));
            
        }

        /// <summary>
        /// The byte is returned as a float for emission; a disabled high threshold becomes 255.
        /// </summary>
        private float TranslateVolt_H(byte Value, bool IsEnabled)
        {
            if (IsEnabled == true)
                return Value;
            else return 255;
        }

        /// <summary>
        /// Mirror of TranslateVolt_H for low thresholds: a disabled value becomes 0 instead of 255.
        /// </summary>
        private float TranslateVolt_L(byte Value, bool IsEnabled)
        {
            if (IsEnabled == true)
                return Value;
            else return 0;
        }

        /// <summary>
        /// Receives the already-doubled blind time and returns it when enabled, otherwise 0.
        /// </summary>
        private float BlindTime(float Value, bool IsEnabled)
        {
            if (IsEnabled == true)
                return Value;
            else return 0;
        }

        /// <summary>
        /// Returns the translated delay as a float when enabled, otherwise 0.
        /// </summary>
        private float TranslateT(short Value, bool IsEnabled)
        {
            if (IsEnabled == true)
                return Value;
            else return 0;
        }

        /// <summary>
        /// Reads from the parameters and writes into the fields, so each source value is taken
        /// before translation even though the fields started as copies of the same settings. Only
        /// the eight temperature settings and twenty-six markings named here are changed; every
        /// other member of the two structs keeps the value assigned in the constructor.
        /// </summary>
        private void TranslateTemperatures(ConfigTemperatureSettings CfgTempSet, ConfigFA01Settings CfgFA01Set)
        {
            // Rounded rather than translated: MidpointRounding.AwayFromZero turns 2.5 into 3 and
            // -2.5 into -3.
            mTemperatureSettings.mDefrostExcessDegrees = (float)Math.Round(CfgTempSet.mDefrostExcessDegrees, 0, MidpointRounding.AwayFromZero);

            // These three defrost temperatures go through TemperatureTranslator, the same path as
            // the markings below.
            mTemperatureSettings.mDefrostEnableTemp = TemperatureTranslator.Translate(CfgTempSet.mDefrostEnableTemp);
            mTemperatureSettings.mDefrostStartTemp = TemperatureTranslator.Translate(CfgTempSet.mDefrostStartTemp);
            mTemperatureSettings.mDefrostEndTemp = TemperatureTranslator.Translate(CfgTempSet.mDefrostEndTemp);

            // Cut-in temperatures for markings 0 to 12, then cut-out temperatures for the same
            // thirteen markings, each translated one to one.
            mFA01Settings.mMark0_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark0_CutInTemp);
            mFA01Settings.mMark1_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark1_CutInTemp);
            mFA01Settings.mMark2_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark2_CutInTemp);
            mFA01Settings.mMark3_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark3_CutInTemp);
            mFA01Settings.mMark4_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark4_CutInTemp);
            mFA01Settings.mMark5_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark5_CutInTemp);
            mFA01Settings.mMark6_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark6_CutInTemp);
            mFA01Settings.mMark7_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark7_CutInTemp);
            mFA01Settings.mMark8_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark8_CutInTemp);
            mFA01Settings.mMark9_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark9_CutInTemp);
            mFA01Settings.mMark10_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark10_CutInTemp);
            mFA01Settings.mMark11_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark11_CutInTemp);
            mFA01Settings.mMark12_CutInTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark12_CutInTemp);
            mFA01Settings.mMark0_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark0_CutOutTemp);
            mFA01Settings.mMark1_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark1_CutOutTemp);
            mFA01Settings.mMark2_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark2_CutOutTemp);
            mFA01Settings.mMark3_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark3_CutOutTemp);
            mFA01Settings.mMark4_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark4_CutOutTemp);
            mFA01Settings.mMark5_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark5_CutOutTemp);
            mFA01Settings.mMark6_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark6_CutOutTemp);
            mFA01Settings.mMark7_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark7_CutOutTemp);
            mFA01Settings.mMark8_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark8_CutOutTemp);
            mFA01Settings.mMark9_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark9_CutOutTemp);
            mFA01Settings.mMark10_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark10_CutOutTemp);
            mFA01Settings.mMark11_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark11_CutOutTemp);
            mFA01Settings.mMark12_CutOutTemp = TemperatureTranslator.Translate(CfgFA01Set.mMark12_CutOutTemp);
            
            // The inhibit temperature, the recovery fan temperature delay and both heater
            // thresholds are translated here; the heater values feed both REL2 and REL3 entries.
            mTemperatureSettings.mDefrostInhibitTemperature = TemperatureTranslator.Translate(CfgTempSet.mDefrostInhibitTemperature);

            mTemperatureSettings.mRecoveryEvapFanTemperatureDelay = TemperatureTranslator.Translate(CfgTempSet.mRecoveryEvapFanTemperatureDelay);
            mTemperatureSettings.mHeaterCutInTemperature = TemperatureTranslator.Translate(CfgTempSet.mHeaterCutInTemperature);
            mTemperatureSettings.mHeaterCutOutTemperature = TemperatureTranslator.Translate(CfgTempSet.mHeaterCutOutTemperature);
        }

        /// <summary>
        /// Exact, case-sensitive comparison. "Continuous" gives 16, "Real" 32 and "Accumulated" 48,
        /// while null or any other text gives 0.
        /// </summary>
        private int TranslateDefrostStart(String StType)
        {
            if (StType == "Continuous")
                return 16;
            else if (StType == "Real")
                return 32;
            else if (StType == "Accumulated")
                return 48;
            else return 0;
        }

        /// <summary>
        /// Same mapping as TranslateDefrostStart; ToParamsMap feeds both from
        /// mDefrostStartTimeType.
        /// </summary>
        private int TranslateDefrostStartTimerType(String StType)
        {
            if (StType == "Continuous")
                return 16;
            else if (StType == "Real")
                return 32;
            else if (StType == "Accumulated")
                return 48;
            else return 0;
        }

        /// <summary>
        /// The six known modes map to 0 through 5 in the order tested. Unrecognised text, including
        /// null, falls back to 0, which is the same as "Off".
        /// </summary>
        private int TranslateRelxOperationGeneric(String RelxOp_String)
        {
            if (RelxOp_String == "Off")
                return 0;
            else if (RelxOp_String == "On")
                return 1;
            else if (RelxOp_String == "Cycling")
                return 2;
            else if (RelxOp_String == "Heater")
                return 3;
            else if (RelxOp_String == "On/Cycling")
                return 4;
            else if (RelxOp_String == "Same as Comp")
                return 5;
            else
                return 0;
        }

        /// <summary>
        /// Only "Normal" gives 1; "Off", null and any other text give 0.
        /// </summary>
        private int TranslateRelxOperationDoorOpen(String RelxOp_String)
        {
            if (RelxOp_String == "Off")
                return 0;
            else if (RelxOp_String == "Normal")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Only "On" gives 1; everything else gives 0.
        /// </summary>
        private int TranslateRelxOperationRecoveryTimeDelay(String RelxOp_String)
        {
            if (RelxOp_String == "Off")
                return 0;
            else if (RelxOp_String == "On")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Only the exact text "Active" gives 1.
        /// </summary>
        private int TranslateProbeFaultDetectionType(String DetectType)
        {
            if (DetectType == "Active")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Only the exact text "Compressor Cycle" gives 1.
        /// </summary>
        private int TranslateProbeActiveFaultType(String FaultType)
        {
            if (FaultType == "Compressor Cycle")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Inverted mapping: an inhibited defrost gives 0 and a non-inhibited one gives 4.
        /// </summary>
        private int TranslateInhibitDefrost(bool InhibitDefrost)
        {
            if (InhibitDefrost == true)
                return 0;
            else
                return 4;
        }

        private int TranslateUnitType(bool BottleUnit)
        {
            if (BottleUnit == true)
                return 0x22;
            else
                return 0;
        }

        private int TranslateDefrostFanState(bool DefrsFanAlwaysOn)
        {
            if (DefrsFanAlwaysOn == true)
                return 0x4;
            else
                return 0;
        }

        /// <summary>
        /// Used for IS_TEMP_POT_LINEAR_GENERIC: a linear dial gives 1, otherwise 0.
        /// </summary>
        private int TranslateTempDialType(bool TempDialLinear)
        {
            if (TempDialLinear == true)
                return 0x1;
            else
                return 0;
        }

        private int TranslateFanOpCompCyclesOn(bool FanOp)
        {
            if (FanOp == true)
                return 0x1;
            else
                return 0;
        }

        #endregion
    }
}
