using System;

namespace ST7_Programmer
{
    /// <summary>
    /// The stop indication and the probe emergency cycle times, copied to and from the duration
    /// settings by ConfigParamsHolder.ActiveDetectParams.
    /// </summary>
    struct ActiveDetectionParams
    {
        public bool mStop_Indicate;
        public short mProbe1EmergencyOnCycle;
        public short mProbe1EmergencyOffCycle;
        public short mProbe2EmergencyOnCycle;
        public short mProbe2EmergencyOffCycle;
    }

    /// <summary>
    /// The three NTC control flags, read and written together by ConfigParamsHolder.TempCtrlTypes.
    /// </summary>
    struct NTC_TempCtrlTypes
    {
        public bool mNTC_TempCtrl;
        public bool mNTC_DefrsCtrl;
        public bool mCondTempCtrl;
    }

    /// <summary>
    /// Stored with every configuration and handed to DeviceParamConfig. It holds no setting yet, so
    /// any two are equal.
    /// </summary>
    [Serializable]
    struct AsmRoutineEnablers
    {
        public bool Equals(AsmRoutineEnablers RoutEnab)
        {
            return true;
        }
    }
}
