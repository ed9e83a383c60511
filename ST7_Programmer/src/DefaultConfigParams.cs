/*
 * Builds a fixed default configuration, chosen by customer name when the object is created, and
 * exposes it read-only. The constructor stores the name and calls SetConfigParams, which first
 * fills a baseline through SetDefaultParams and then, for three exact names, overwrites those same
 * voltage, timing, frequency and output-count fields with other values. Callers read the result in
 * three ways: as raw values, as whole settings objects, or as strings rounded to one decimal place
 * by Format. ConfigDurationSettings is the struct holding the timing fields, and its Equals
 * overload compares two instances field by field.
 */
using System;

namespace ST7_Programmer
{
    /// <summary>
    /// Timing values held as public mutable fields of a value type. A default instance has every
    /// number at zero and mTimeDelayEnable false. Only the fields assigned in DefaultConfigParams
    /// below differ from that.
    /// </summary>
    [Serializable()]
    struct ConfigDurationSettings
    {
        /// <summary>
        /// The two blind times are the only float fields here, so they are the only ones that can
        /// hold fractional values.
        /// </summary>
        public float mTempBlindTime;
        public float mVoltBlindTime;

        public short mTempAlarmSupTime;
        public short mTempAlarmReacTime;
        public short mTempAlmSupAftDefrs;
        public short mSupFrostTimeLimit;

        public short mTimeDelay;
        public short mTimeDelayBetweenLoads;


        public short mFreqnominal;
        public short mFreqnominal1;

        public short mDefrostStartTime;
        public short mDefrostDuration;
        public short mCompRunTm1stDefrs;
        public short mCompRunTmNxtDefrs;
        public short mContRunTmForDefrs;
        public short mDefrostTmLimIfTmp;

        public short mProbe1FaultDetectCycleOnTime;
        public short mProbe1FaultDetectCycleOffTime;
        public short mProbe2FaultDetectCycleOnTime;
        public short mProbe2FaultDetectCycleOffTime;

        public short mMinCompOnTime;
        public short mMinCompOffTime;

        public short mCutOutTempResponse;
        public short mCutInTempResponse;

        public short mDurationDefrostIsInhibited;
        public short mDripDownDelay;
        public short mRecoveryEvapFanTimeDelay;
        public short mMinimumDefrostDuration;
        public short mMinimumDurationBetweenDefrostCycles;
        public short mEmergencyModeDefrostStartTime;
        public short mEmergencyModeDefrostEndTime;
        public short mMinCompOnTimeBeforeTimedDefrost;
        public short mMinCompOnTimeBeforeTempDefrost;

        public short mProbe2TempLowResponse;
        public short mProbe2TempHighResponse;

        public short mPreDefrostDelay;

        public short mCompDoorOpenPercistanceTime;
        public short mRel2DoorOpenPercistanceTime;
        public short mRel3DoorOpenPercistanceTime;
        public short mCompDoorClosePercistanceTime;
        public short mRel2DoorClosePercistanceTime;
        public short mRel3DoorClosePercistanceTime;

        /// <summary>
        /// This is the only bool in the struct, and Equals compares it like the numeric fields.
        /// </summary>
        public bool mTimeDelayEnable;

        /// <summary>
        /// Compares every field with exact equality, including the two float blind times.
        /// This is an overload taking the struct by value and does not override object.Equals or
        /// GetHashCode.
        /// </summary>
        public bool Equals(ConfigDurationSettings CfgDurSet)
        {
            // The && chain stops at the first differing field. A field added to the struct is
            // ignored by this comparison unless it is also added here. Because the struct does not
            // implement IEquatable, collections and object.Equals do not call this overload.
            return (this.mTempAlarmSupTime == CfgDurSet.mTempAlarmSupTime && this.mTempAlarmReacTime == CfgDurSet.mTempAlarmReacTime &&
                    this.mTempAlmSupAftDefrs == CfgDurSet.mTempAlmSupAftDefrs && this.mSupFrostTimeLimit == CfgDurSet.mSupFrostTimeLimit &&
                    this.mDefrostStartTime == CfgDurSet.mDefrostStartTime && this.mDefrostDuration == CfgDurSet.mDefrostDuration &&
                    this.mCompRunTm1stDefrs == CfgDurSet.mCompRunTm1stDefrs && this.mCompRunTmNxtDefrs == CfgDurSet.mCompRunTmNxtDefrs &&
                    this.mContRunTmForDefrs == CfgDurSet.mContRunTmForDefrs && this.mDefrostTmLimIfTmp == CfgDurSet.mDefrostTmLimIfTmp &&
                    this.mProbe1FaultDetectCycleOnTime == CfgDurSet.mProbe1FaultDetectCycleOnTime && this.mProbe1FaultDetectCycleOffTime == CfgDurSet.mProbe1FaultDetectCycleOffTime &&
                    this.mProbe2FaultDetectCycleOnTime == CfgDurSet.mProbe2FaultDetectCycleOnTime && this.mProbe2FaultDetectCycleOffTime == CfgDurSet.mProbe2FaultDetectCycleOffTime &&
                    this.mTempBlindTime == CfgDurSet.mTempBlindTime && this.mVoltBlindTime == CfgDurSet.mVoltBlindTime &&
                    this.mMinCompOnTime == CfgDurSet.mMinCompOnTime && this.mMinCompOffTime == CfgDurSet.mMinCompOffTime &&
                    this.mCutOutTempResponse == CfgDurSet.mCutOutTempResponse && this.mCutInTempResponse == CfgDurSet.mCutInTempResponse &&
                    this.mTimeDelay == CfgDurSet.mTimeDelay && this.mDurationDefrostIsInhibited == CfgDurSet.mDurationDefrostIsInhibited &&
                    this.mDripDownDelay == CfgDurSet.mDripDownDelay && this.mRecoveryEvapFanTimeDelay == CfgDurSet.mRecoveryEvapFanTimeDelay &&
                    this.mMinimumDefrostDuration == CfgDurSet.mMinimumDefrostDuration &&
                    this.mMinimumDurationBetweenDefrostCycles == CfgDurSet.mMinimumDurationBetweenDefrostCycles &&
                    this.mEmergencyModeDefrostStartTime == CfgDurSet.mEmergencyModeDefrostStartTime && this.mEmergencyModeDefrostEndTime == CfgDurSet.mEmergencyModeDefrostEndTime &&
                    this.mPreDefrostDelay == CfgDurSet.mPreDefrostDelay && this.mCompDoorOpenPercistanceTime == CfgDurSet.mCompDoorOpenPercistanceTime &&
                    this.mCompDoorClosePercistanceTime == CfgDurSet.mCompDoorClosePercistanceTime && this.mRel2DoorOpenPercistanceTime == CfgDurSet.mRel2DoorOpenPercistanceTime &&
                    this.mRel2DoorClosePercistanceTime == CfgDurSet.mRel2DoorClosePercistanceTime && this.mRel3DoorOpenPercistanceTime == CfgDurSet.mRel3DoorOpenPercistanceTime &&
                    this.mRel3DoorClosePercistanceTime == CfgDurSet.mRel3DoorClosePercistanceTime && this.mTimeDelayBetweenLoads == CfgDurSet.mTimeDelayBetweenLoads &&
                    this.mFreqnominal == CfgDurSet.mFreqnominal && this.mFreqnominal1 == CfgDurSet.mFreqnominal1 &&
                    this.mMinCompOnTimeBeforeTimedDefrost == CfgDurSet.mMinCompOnTimeBeforeTimedDefrost &&
                    this.mMinCompOnTimeBeforeTempDefrost == CfgDurSet.mMinCompOnTimeBeforeTempDefrost &&
                    this.mProbe2TempLowResponse == CfgDurSet.mProbe2TempLowResponse && this.mProbe2TempHighResponse == CfgDurSet.mProbe2TempHighResponse &&
                    this.mTimeDelayEnable == CfgDurSet.mTimeDelayEnable);
        }
    }

    /// <summary>
    /// Holds one customer's default settings, fixed at construction. It has no setters apart from
    /// TimeDelaynominal, so the values change only inside SetConfigParams and SetDefaultParams.
    /// </summary>
    class DefaultConfigParams
    {
        /* Probe_1 Details */
        private string mProbe1FaultDetectionType;
        private string mProbe1ActiveFaultType;

        /* Probe_2 Details */
        private string mProbe2FaultDetectionType;
        private string mProbe2ActiveFaultType;

        private string mCustomerName;

        private byte mCelcius_Fahrenheit = 0;   // Celcius: 0, Fahrenheit:1
        private string mPS_Greyedout;

        private bool mEnableDefrost;
        private bool mInhibitDefrost;
        private bool mSetDefrostEnableTemp;
        private bool mDefrostFanAlwaysOn;

        private bool mEnableDoorSwitch;
        private string mDefrostStartTimeType;

        private ConfigVoltageSettings mVoltageSettings;

        private ConfigFreqSettings mFreqSettings;

        private ConfigProductSettings mProductSettings;

        private ConfigDurationSettings mDurationSettings;

        private ConfigFA01Settings mFA01Settings;

        private ConfigTemperatureSettings mTemperatureSettings;

        private ConfigBinarySettings mBinarySettings;

        /// <summary>
        /// The name must be stored before SetConfigParams runs, because that method branches on it.
        /// The comparison is exact and case-sensitive. A null name, or one that matches none of the
        /// three, leaves the baseline from SetDefaultParams in place without throwing.
        /// </summary>
        public DefaultConfigParams(string CustomerName)
        {
            mCustomerName = CustomerName;
            SetConfigParams();
        }

        public byte Celcius_Fahrenheit
        {
            get
            {
                return mCelcius_Fahrenheit;
            }
        }

        public bool EnableDefrost
        {
            get
            {
                return mEnableDefrost;
            }
        }
        
        public bool EnableDoorSwitch
        {
            get
            {
                return mEnableDoorSwitch;
            }
        }

        public bool InhibitDefrost
        {
            get
            {
                return mInhibitDefrost;
            }
        }
        
        public bool SetDefrostEnableTemp
        {
            get
            {
                return mSetDefrostEnableTemp;
            }
        }

        public bool DefrostFanAlwaysOn
        {
            get
            {
                return mDefrostFanAlwaysOn;
            }
        }

        public string Probe1FaultDetectionType
        {
            get
            {
                return mProbe1FaultDetectionType;
            }
        }

        public string Probe1ActiveFaultType
        {
            get
            {
                return mProbe1ActiveFaultType;
            }
        }

        public string Probe2FaultDetectionType
        {
            get
            {
                return mProbe2FaultDetectionType;
            }
        }

        public string Probe2ActiveFaultType
        {
            get
            {
                return mProbe2ActiveFaultType;
            }
        }

        public string DefrostStartTimeType
        {
            get
            {
                return mDefrostStartTimeType;
            }
        }

        /// <summary>
        /// Like the neighbouring string properties, this passes the stored value through Format, so
        /// the caller gets text with one decimal place rather than the number itself.
        /// </summary>
        public string ProductSelect
        {
            get
            {
                return Format(mProductSettings.mProdsel);
            }
        }

        public string FreqMinimum
        {
            get
            {
                // With the baseline this reads "45.0". For any of the three recognised customers
                // it reads "35.0".
                return Format(mFreqSettings.mFreqMin);
            }
        }

        public string FreqMaximum
        {
            get
            {
                return Format(mFreqSettings.mFreqMax);
            }
        }

        /// <summary>
        /// Unlike the neighbouring voltage properties, this returns the raw byte. All the values
        /// assigned to it (115 and 230) fit in the byte range 0–255.
        /// </summary>
        public byte NominalMainsVoltage
        {
            get
            {
                return mVoltageSettings.mNominalMainsVoltage;
            }
        }

        public string AVRGLimit
        {
            get
            {
                return Format(mVoltageSettings.mAVRGLimit);
            }
        }

        public string HighVoltageDisconnect
        {
            get
            {
                return Format(mVoltageSettings.mHighVoltDisconnect);
            }
        }

        public string HighVoltageReconnect
        {
            get
            {
                return Format(mVoltageSettings.mHighVoltReconnect);
            }
        }

        public string LowVoltageDisconnect
        {
            get
            {
                return Format(mVoltageSettings.mLowVoltDisconnect);
            }
        }

        public string LowVoltageReconnect
        {
            get
            {
                return Format(mVoltageSettings.mLowVoltReconnect);
            }
        }

        public string HighVoltageBlindTime
        {
            get
            {
                return Format(mFA01Settings.mHighVoltBlindTime);
            }
        }

        public string LowVoltageBlindTime
        {
            get
            {
                return Format(mFA01Settings.mLowVoltBlindTime);
            }
        }

        public byte TimeDelaynominal { get; set; }

        /// <summary>
        /// ConfigDurationSettings is a struct, so this getter returns a copy. Changing fields on
        /// the returned value does not alter the settings held by this object.
        /// </summary>
        public ConfigDurationSettings DurationSettings
        {
            get
            {
                return mDurationSettings;
            }
        }
            

        public ConfigFreqSettings FreqSettings
        {
            get
            {
                return mFreqSettings;
            }
        }

        public ConfigProductSettings ProductSettings
        {
            get
            {
                return mProductSettings;
            }
        }

        public ConfigTemperatureSettings TemperatureSettings
        {
            get
            {
                return mTemperatureSettings;
            }
        }

        public ConfigFA01Settings FA01Settings
        {
            get
            {
                return mFA01Settings;
            }
        }

        public ConfigBinarySettings BinarySettings
        {
            get
            {
                return mBinarySettings;
            }
        }

        /// <summary>
        /// Ordinals 1 to 12 select the matching Mark fields. Any other value falls to the Mark0
        /// pair, including 0, negatives and 13 or more. CutIn chooses between the cut-in field
        /// (true, the default) and the cut-out field (false). For example, Marking_CutInOutTemp(3,
        /// false) returns Format(mMark3_CutOutTemp), and Marking_CutInOutTemp(20) returns
        /// Format(mMark0_CutInTemp).
        /// </summary>
        public string Marking_CutInOutTemp(int Ordinal, bool CutIn = true)
        {
            switch (Ordinal)
            {
                case 1:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark1_CutInTemp : mFA01Settings.mMark1_CutOutTemp));
                    }
                case 2:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark2_CutInTemp : mFA01Settings.mMark2_CutOutTemp));
                    }
                case 3:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark3_CutInTemp : mFA01Settings.mMark3_CutOutTemp));
                    }
                case 4:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark4_CutInTemp : mFA01Settings.mMark4_CutOutTemp));
                    }
                case 5:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark5_CutInTemp : mFA01Settings.mMark5_CutOutTemp));
                    }
                case 6:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark6_CutInTemp : mFA01Settings.mMark6_CutOutTemp));
                    }
                case 7:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark7_CutInTemp : mFA01Settings.mMark7_CutOutTemp));
                    }
                case 8:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark8_CutInTemp : mFA01Settings.mMark8_CutOutTemp));
                    }
                case 9:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark9_CutInTemp : mFA01Settings.mMark9_CutOutTemp));
                    }
                case 10:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark10_CutInTemp : mFA01Settings.mMark10_CutOutTemp));
                    }
                case 11:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark11_CutInTemp : mFA01Settings.mMark11_CutOutTemp));
                    }
                case 12:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark12_CutInTemp : mFA01Settings.mMark12_CutOutTemp));
                    }
                default:
                    {
                        return (Format(CutIn == true ? mFA01Settings.mMark0_CutInTemp : mFA01Settings.mMark0_CutOutTemp));
                    }
            }
        }

        /// <summary>
        /// SetDefaultParams must run first; reversing the order would overwrite the customer values
        /// with the baseline. Each customer branch assigns the same 22 fields that SetDefaultParams
        /// sets. So for a matching name no baseline value survives, and fields outside that list
        /// keep their initial values either way.
        /// </summary>
        private void SetConfigParams()
        {
            SetDefaultParams();

            if (mCustomerName == "NORBEREN")
            {
                // Every voltage set in this class keeps the high reconnect below the high
                // disconnect and the low reconnect above the low disconnect. Here that gives a gap
                // of 5 on the high side (145/140) and 3 on the low side (90/93).
                mBinarySettings.mEnableVoltProtect = true;
                mVoltageSettings.mNominalMainsVoltage = 115;
                mVoltageSettings.mHighVoltDisconnect = 145;
                mVoltageSettings.mHighVoltReconnect = 140;
                mVoltageSettings.mLowVoltDisconnect = 90;
                mVoltageSettings.mLowVoltReconnect = 93;
                mDurationSettings.mTimeDelay = 300;
                mFA01Settings.mHighVoltBlindTime = 5;
                mFA01Settings.mLowVoltBlindTime = 5;
                // All three customer branches widen the frequency window from the baseline 45–55
                // to 35–75.
                mFreqSettings.mFreqMin = 35;
                mFreqSettings.mFreqMax = 75;
                mDurationSettings.mMinCompOnTime = 0;
                mDurationSettings.mMinCompOffTime = 0;
                mDurationSettings.mCutOutTempResponse = 0;
                mDurationSettings.mCutInTempResponse = 0;
                mDurationSettings.mMinCompOnTimeBeforeTimedDefrost = 0;
                mDurationSettings.mMinCompOnTimeBeforeTempDefrost = 0;
                mDurationSettings.mProbe2TempLowResponse = 0;
                mDurationSettings.mProbe2TempHighResponse = 0;
                mDurationSettings.mTimeDelayBetweenLoads = 0;
                // Output and probe counts differ by customer: this branch sets 1 and 1, the next
                // sets 2 and 2, and the last sets 1 output and 2 probes.
                mFA01Settings.mNumOfOutputs = 1;
                mFA01Settings.mNumOfTempProbes = 1;
            }
            else if (mCustomerName == "BelsaNix")
            {
                // This branch differs from the baseline in the voltage thresholds, blind times,
                // frequency window and output/probe counts. Its time delay of 180 equals the
                // baseline value.
                mBinarySettings.mEnableVoltProtect = true;
                mVoltageSettings.mNominalMainsVoltage = 230;
                mVoltageSettings.mHighVoltDisconnect = 260;
                mVoltageSettings.mHighVoltReconnect = 250;
                mVoltageSettings.mLowVoltDisconnect = 190;
                mVoltageSettings.mLowVoltReconnect = 200;
                mDurationSettings.mTimeDelay = 180;
                mFA01Settings.mHighVoltBlindTime = 2;
                mFA01Settings.mLowVoltBlindTime = 2;
                mFreqSettings.mFreqMin = 35;
                mFreqSettings.mFreqMax = 75;
                mDurationSettings.mMinCompOnTime = 0;
                mDurationSettings.mMinCompOffTime = 0;
                mDurationSettings.mCutOutTempResponse = 0;
                mDurationSettings.mCutInTempResponse = 0;
                mDurationSettings.mMinCompOnTimeBeforeTimedDefrost = 0;
                mDurationSettings.mMinCompOnTimeBeforeTempDefrost = 0;
                mDurationSettings.mProbe2TempLowResponse = 0;
                mDurationSettings.mProbe2TempHighResponse = 0;
                mDurationSettings.mTimeDelayBetweenLoads = 0;
                mFA01Settings.mNumOfOutputs = 2;
                mFA01Settings.mNumOfTempProbes = 2;
            }
             else if (mCustomerName == "TelveMex")
            {
                // This is the only branch that turns mEnableVoltProtect off. The voltage
                // thresholds below are still assigned, so they stay readable through the
                // properties.
                mBinarySettings.mEnableVoltProtect = false;
                mVoltageSettings.mNominalMainsVoltage = 230;
                mVoltageSettings.mHighVoltDisconnect = 266;
                mVoltageSettings.mHighVoltReconnect = 260;
                mVoltageSettings.mLowVoltDisconnect = 180;
                mVoltageSettings.mLowVoltReconnect = 186;
                mDurationSettings.mTimeDelay = 240;
                // These blind times equal the baseline values. Through Format they read "0.5" and
                // "2.0".
                mFA01Settings.mHighVoltBlindTime = 0.5f;
                mFA01Settings.mLowVoltBlindTime = 2f;
                mFreqSettings.mFreqMin = 35;
                mFreqSettings.mFreqMax = 75;
                // This is the only set with non-zero compressor timing and response values: 4 and
                // 4 for the minimum on/off times, 60 for each response, and 10 and 4 before timed
                // and temperature defrost. mTimeDelayBetweenLoads stays 0 in every set.
                mDurationSettings.mMinCompOnTime = 4;
                mDurationSettings.mMinCompOffTime = 4;
                mDurationSettings.mCutOutTempResponse = 60;
                mDurationSettings.mCutInTempResponse = 60;
                mDurationSettings.mMinCompOnTimeBeforeTimedDefrost = 10;
                mDurationSettings.mMinCompOnTimeBeforeTempDefrost = 4;
                mDurationSettings.mProbe2TempLowResponse = 60;
                mDurationSettings.mProbe2TempHighResponse = 60;
                mDurationSettings.mTimeDelayBetweenLoads = 0;
                mFA01Settings.mNumOfOutputs = 1;
                mFA01Settings.mNumOfTempProbes = 2;
            }
        }

        /// <summary>
        /// This is the baseline used for any name that matches no branch in SetConfigParams. Fields
        /// of mDurationSettings not listed here, such as the defrost and door times, stay at zero.
        /// </summary>
        private void SetDefaultParams()
        {
            mBinarySettings.mEnableVoltProtect = true;
            mVoltageSettings.mNominalMainsVoltage = 230;
            mVoltageSettings.mHighVoltDisconnect = 260;
            // In the baseline the high-voltage reconnect sits 2 below the disconnect (260/258),
            // and the low-voltage reconnect sits 7 above its disconnect (185/192).
            mVoltageSettings.mHighVoltReconnect = 258;
            mVoltageSettings.mLowVoltDisconnect = 185;
            mVoltageSettings.mLowVoltReconnect = 192;
            mDurationSettings.mTimeDelay = 180;
            // The half value is the only fractional number assigned anywhere in this class, which
            // is why the blind-time fields are floats.
            mFA01Settings.mHighVoltBlindTime = 0.5f;
            mFA01Settings.mLowVoltBlindTime = 2f;
            mFreqSettings.mFreqMin = 45;
            mFreqSettings.mFreqMax = 55;
            mDurationSettings.mMinCompOnTime = 0;
            mDurationSettings.mMinCompOffTime = 0;
            mDurationSettings.mCutOutTempResponse = 0;
            mDurationSettings.mCutInTempResponse = 0;
            mDurationSettings.mMinCompOnTimeBeforeTimedDefrost = 0;
            mDurationSettings.mMinCompOnTimeBeforeTempDefrost = 0;
            mDurationSettings.mProbe2TempLowResponse = 0;
            mDurationSettings.mProbe2TempHighResponse = 0;
            mDurationSettings.mTimeDelayBetweenLoads = 0;
            mFA01Settings.mNumOfOutputs = 1;
            mFA01Settings.mNumOfTempProbes = 1;
        }        

        /// <summary>
        /// The custom format "0.0" always shows exactly one digit after the separator, rounding if
        /// needed. For example, 145 gives "145.0" and 0.5f gives "0.5". Integer fields passed in
        /// are converted to float implicitly. The current culture decides the decimal separator, so
        /// on some systems the output uses a comma.
        /// </summary>
        private string Format(float number)
        {
            return (string.Format("{0:0.0}", number));
        }
    }
}
