/*
 * Converts between integer readings and a 16-bit packed form with a 13-bit mantissa in bits 0-12
 * and a 3-bit power-of-two exponent in bits 13-15, scaling current, voltage and power.
 * current2float and volt2float save the exponents they chose in the shared statics ui and uv,
 * which power2float and float2power read, so setUvi or those two calls must come first. When
 * bfloat is false each method applies a fixed scale instead of packing.
 */
using System;

namespace Config
{
    public class MyFloat
    {
        static int uv, ui;
        public static void setUvi(uint v, uint i)
        {
            current2float(i, true);
            volt2float(v, true);
        }

        /// <summary>
        /// Halves x until it fits 13 bits, counting shifts: 20000 → 10000 → 5000 gives 5000 | 2
        /// &lt;&lt; 13 = 21384. Dropped low bits are lost, so 20001 packs the same. The exponent
        /// fits its 3 bits only for x below 1,048,576.
        /// </summary>
        public static uint uint2float(uint x)
        {
            uint u = 0;
            uint value = x;
            while (value > 0x1FFFu)
            {
                u = u + 1;
                value = value >> 1;
            }
            value = value | (u << 13);
            return value;
        }

        /// <summary>
        /// Unpacks by shifting back: 21384 gives 5000 &lt;&lt; 2 = 20000.
        /// </summary>
        public static uint float2uint(uint x)
        {
            uint value = (uint)(x & 0x1FFFu);
            uint mode = (uint)((x >> 13) & 0x07u);
            value = value << (int)mode;
            return value;
        }

        public static uint current2float(uint i, bool bfloat)
        {
            uint value = 0;
            if (bfloat)
            {
                value = i * 10;
                value = uint2float(value);
                ui = getUnit(value);
            }
            else
            {
                value = i >> 2;
            }
            return value;
        }

        private static int getUnit(uint x)
        {
            return (int)((x >> 13) & 0x07);
        }

        public static uint volt2float(uint v, bool bfloat)
        {
            uint value = 0;
            if (bfloat)
            {
                value =  v * 1000;
                value = uint2float(value);
                uv = getUnit(value);
            }
            else
            {
                value = (v * 125) >> 1;
            }
            return value;
        }

        /// <summary>
        /// Uses ui and uv from the last packing calls; p * 15625 wraps in uint for p above 274,877.
        /// </summary>
        public static uint power2float(uint p, bool bfloat)
        {
            uint value = 0;
            if (bfloat)
            {
                int n;
                value = p * 15625;
                n = ui + uv + 9;
                value >>= n;
            }
            else
            {
                value = p / 10;
            }
            return value;
        }

        public static uint float2current(uint i, bool bfloat)
        {
            uint value = 0;
            if (bfloat)
            {
                value = float2uint(i);
            }
            else
            {
                value = i << 2;
                value *= 10;
            }
            return value;
        }

        public static uint float2volt(uint v, bool bfloat)
        {
            uint value = v;
            if (bfloat)
            {
                value = float2uint(v);
            }
            else
            {
                value = v << 4;
            }
            float x = value;
            x /= 100f;
            // Divides by 100 rounding halves up: 12350 gives 124, 12345 gives 123.
            value = (uint)Math.Round((double)x, 0, MidpointRounding.AwayFromZero);
            return value;
        }

        public static uint float2power(uint p, bool bfloat)
        {
            uint value = 0;
            double dp;
            if (bfloat)
            {
                int n = ui + uv + 8;
                value = p << n;
                dp = value;
                // The divisor works out to 78125.
                dp /= (double)1250 * 125 / 2;
                value = (uint)Math.Round(dp, 0, MidpointRounding.AwayFromZero);
            }
            else
            {
                value = p;
            }
            return value;
        }

        public static double getdouble(double x, int wei)
        {
            return Math.Round(x, wei, MidpointRounding.AwayFromZero);
        }

    }
}
