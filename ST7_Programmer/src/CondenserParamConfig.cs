/*
 * Holds one condenser temperature setup, with two temperatures fixed at construction and read-only
 * afterwards, plus event, timing and flag values settable through properties. Equals compares all
 * eight fields, so two setups match only when every stored value agrees.
 */
using System;

namespace ST7_Programmer
{
    /// <summary>
    /// Marked serializable, so serializers that honor the attribute write the private fields,
    /// including both flags.
    /// </summary>
    [Serializable]
    class CondenserParamConfig
    {
        private short mCondenseCutOffTemp;
        private short mCondenseCutInTemp;
        private short mNoCoolerEvtNum;
        private short mCondOffEvtTime;       
        private short mOverTempBuzzOnTime;
        private short mOverTempBuzzOffTime;
        private bool mEnableCondTmpCtrl;
        /// <summary>
        /// The buzz flag starts true, while the control flag and the short fields start at false or
        /// zero.
        /// </summary>
        private bool mEnableCondTmpBuzz = true;

        /// <summary>
        /// Only the two temperatures are set here; the other values keep their defaults until their
        /// properties are assigned.
        /// </summary>
        public CondenserParamConfig(short CondenseOffTmp, short CondenseInTmp)
        {
            mCondenseCutOffTemp = CondenseOffTmp;
            mCondenseCutInTemp = CondenseInTmp;
        }

        #region - Properties -

        public short NoCoolerEventNumber
        {
            get { return mNoCoolerEvtNum; }
            set { mNoCoolerEvtNum = value; }
        }

        public short CondOffEventsTime
        {
            get { return mCondOffEvtTime; }
            set { mCondOffEvtTime = value; }
        }

        public short OverTempBuzzOnTime
        {
            get { return mOverTempBuzzOnTime; }
            set { mOverTempBuzzOnTime = value; }
        }

        public short OverTempBuzzOffTime
        {
            get { return mOverTempBuzzOffTime; }
            set { mOverTempBuzzOffTime = value; }
        }

        public bool EnableCondTmpCtrl
        {
            get { return mEnableCondTmpCtrl; }
            set { mEnableCondTmpCtrl = value; }
        }

        public bool EnableCondTmpBuzz
        {
            get { return mEnableCondTmpBuzz; }
            set { mEnableCondTmpBuzz = value; }
        }

        public short CondenseCutOffTemp
        {
            get { return mCondenseCutOffTemp; }
        }

        public short CondenseCutInTemp
        {
            get { return mCondenseCutInTemp; }
        }
        #endregion

        /// <summary>
        /// This overload takes the concrete type and does not override object.Equals, so
        /// collections and object.Equals calls do not use it; a null argument throws
        /// NullReferenceException when its fields are read.
        /// </summary>
        public bool Equals(CondenserParamConfig CndParCfg)
        {
            return (mCondenseCutOffTemp == CndParCfg.mCondenseCutOffTemp &&
                mCondenseCutInTemp == CndParCfg.mCondenseCutInTemp &&
                mNoCoolerEvtNum == CndParCfg.mNoCoolerEvtNum &&
                mCondOffEvtTime == CndParCfg.mCondOffEvtTime &&
                mOverTempBuzzOnTime == CndParCfg.mOverTempBuzzOnTime &&
                mOverTempBuzzOffTime == CndParCfg.mOverTempBuzzOffTime &&
                mEnableCondTmpCtrl == CndParCfg.mEnableCondTmpCtrl &&
                mEnableCondTmpBuzz == CndParCfg.mEnableCondTmpBuzz);
        }    
    }
}
