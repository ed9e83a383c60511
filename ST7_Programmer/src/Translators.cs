using System;
using System.Collections.Generic;

namespace ST7_Programmer
{
    /// <summary>
    /// Turns a whole voltage into the two bytes the firmware stores, high byte first, through the
    /// table in VoltageLookUp.dat. The table is read once.
    /// </summary>
    static class VoltageTranslator
    {
        private static Dictionary<short, byte[]> mVoltageLookUp = LookUpDataDAO.GetVoltageLookUpMap();

        public static byte[] Translate(short Volts)
        {
            return mVoltageLookUp[Volts];
        }
    }

    /// <summary>
    /// Turns a temperature into the firmware's value through the table in TemperatureLookUp.dat,
    /// keyed by tenths of a degree. The table is read once.
    /// </summary>
    static class TemperatureTranslator
    {
        private static Dictionary<float, short> mTemperatureLookUp = LookUpDataDAO.GetTemperatureLookUpMap();

        public static float Translate(float Temperature)
        {
            // The keys are whole tenths, so -18.46 looks up -18.5.
            float key = (float)(Math.Round(Temperature * 10.0, MidpointRounding.AwayFromZero) / 10.0);
            return mTemperatureLookUp[key];
        }
    }

    /// <summary>
    /// Turns a delay in seconds into the firmware's half-second counts, as the blind times are.
    /// </summary>
    static class TimeDelayTranslator
    {
        public static short Translate(short Delay)
        {
            return (short)(Delay * 2);
        }
    }
}
