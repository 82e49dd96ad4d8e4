/*
 * Converts temperatures between the stored Celsius value and the unit chosen in the settings
 * manager, and decodes four-byte serial readings into degrees. The two decoders read the sign from
 * different bits and treat negative values differently.
 */
using System;
using System.Linq;
using System.Text;
using QuaroTo.Custom_Classes.Other;

namespace QuaroTo.Custom_Classes.Factory
{
    class TemperatureFactory
    {
        /*Takes in a temperature and return Checks the desired unit of temperature from EnviromentSettings and return the converted temperature*/
        public static float getTempertureFormatted(float temp) //Convert to Desired Fahrenheit/Celsius
        {
            if (float.IsNaN(temp))
                return temp;

            // Example: 25 becomes (25 * 9 / 5) + 32 = 77. NaN returns earlier, before the settings
            // are read.
            if (GalroNex.Custom_Classes.OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().isFahrenheit())
                temp = (temp * 9 / 5) + 32;

            return temp;
        }

        public static float getTempertureRaw(string temp)
        {
            float raw = float.Parse(temp);
            // This is the inverse of getTempertureFormatted, so the string "77" becomes 25.
            // float.Parse throws on text that is not a number.
            if (GalroNex.Custom_Classes.OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().isFahrenheit())
                raw = (raw - 32) * 5 / 9;

            return raw;
        }

        /**
         * Convert the recieved bytes array from serial port to temperture
         */
        public static float ByteToTemperature(byte[] result)
        {
            byte data0 = result[0]; //MSB - Most Significant Byte
            byte data1 = result[1];
            byte data2 = result[2];
            byte data3 = result[3]; //LSB - Least significant byte

            int lowNibble = data0 & 0xF;
            bool isNeg;

            ///////CHECK FOR NEGATIVE/////////
            if (Convert.ToString(lowNibble, 2).PadLeft(4, '0').StartsWith("1"))
            {
                // lowNibble + 0xF0 fills the high nibble with ones, so the value is sign-extended
                // before every byte is inverted.
                data0 = BitConverter.GetBytes(lowNibble + 0xFF - 0x0F)[0];
                isNeg = true;
            }
            else
            {
                data0 = BitConverter.GetBytes(lowNibble)[0];
                isNeg = false;
            }
            ////////////////////////////////

            ///////INVERT THE VALUES IF NEGATIVE//////
            float totalData0 = isNeg ? (byte)~data0 : data0;
            float totalData1 = isNeg ? (byte)~data1 : data1;
            float totalData2 = isNeg ? (byte)~data2 : data2;
            float totalData3 = isNeg ? (byte)~data3 : data3;
            /////////////////////////////////////////

            float temperature = (totalData3 + totalData2 * 0x100 + totalData1 * 0x10000 + totalData0 * 0x1000000) / 25600;

            return isNeg ? temperature * -1 : temperature;
        }

        public static float ByteArrayToTemperature(byte[] data)
        {
            if (data.Length < 4)
                throw new ArgumentException("Array must contain at least 4 bytes.");

            // Unlike ByteToTemperature, this method takes the sign from bit 4 and uses the low 28
            // bits as the magnitude without inverting them. So 10 00 64 00 gives -1.0.
            bool isNegative = (data[0] & 0x10) != 0;
            int rawTemperature = data[3] | (data[2] << 8) | (data[1] << 16) | ((data[0] & 0x0F) << 24);

            float temperature = (float)rawTemperature / 25600;

            if (isNegative)
            {
                temperature = -temperature;
            }

            return temperature;
        }



    }
}
