/*
 * Converts between thermistor temperature in °C and resistance with the beta equation, referenced
 * to 25 °C (298.15 K), and writes a resistance table as a C source array. rt2c rescales the table
 * in place, fills two companion arrays from it and hands the table to create_file.
 */
using System;

namespace Config
{
    public class MyRT
    {
        /// <summary>
        /// Returns vrt / exp(vb/298.15 − vb/(vt + 273.15)), rounded to an integer; at vt = 25 the
        /// exponent is 0 and the result is vrt.
        /// </summary>
        public static int t2r(int vt, int vb, int vrt)
        {
            double rx;
            double vtemp = vb;
            double vga = vrt;

            rx = vtemp / 298.15 - vtemp / (vt + 273.15);
            rx = Math.Exp(rx);
            rx = vga / rx;
            int ix = (int)Math.Round(rx, 0, MidpointRounding.AwayFromZero);

            return ix;
        }
        /// <summary>
        /// Inverse of t2r: T = vb·298.15 / (vb − 298.15·ln(vrt/vr)) − 273.15, rounded to an
        /// integer; vr = vrt gives 25.
        /// </summary>
        public static int r2t(int vr, int vb, int vrt)
        {
            double rx;
            double vtemp = vb;
            double vga = vrt;

            rx = vga / vr;
            rx = Math.Log(rx);
            rx = vtemp - 298.15 * rx;
            rx = vtemp * 298.15 / rx;
            rx -= 273.15;
            int ix = (int)Math.Round(rx, 0, MidpointRounding.AwayFromZero);

            return ix;
        }
        int pmax = 126;
        double[] rt = {
//OHM
346.69,	328.43	,311.27	,295.11	,		
279.9	,265.57	,252.08	,239.35	,		
227.36	,216.04	,205.36	,195.28	,		
185.76	,176.76	,168.26	,160.23	,		
152.62	,145.43	,138.62	,132.18	,		
126.07	,120.29	,114.81	,109.61	,		
104.68	,100.0	,95.561	,91.346	,		
87.344	,83.541	,79.928	,76.493	,		
73.227	,70.12	,67.164	,64.351	,		
61.673	,59.122	,56.692	,54.377	,		
52.17	,50.066	,48.059	,46.145	,		
44.318	,42.574	,40.909	,39.32	,		
37.801	,36.35	,34.963	,33.637	,		
32.369	,31.156	,29.995	,28.885	,	
27.822	,26.804	,25.829	,24.896	,		
24.001	,23.143	,22.321	,21.533	,	
20.777	,20.052	,19.356	,18.689	,		
18.048	,17.432	,16.841	,16.273	,		
15.728	,15.204	,14.70	,14.215	,		
13.75	,13.301	,12.870	,12.456	,		
12.057	,11.673	,11.303	,10.946	,		
10.603	,10.2730	,9.9545	,9.6477	,		
9.3519	,9.0668	,8.7918	,8.5266	,		
8.2708	,8.0241	,7.7859	,7.5561	,		
7.3342	,7.1200	,6.9132	,6.7134	,		
6.5205	,6.3340	,6.1539	,5.9798	,		
5.8115	,5.6488	,5.4914	,5.3393	,		
5.1921	,5.0497	,4.9120	,4.7787	,		
4.6496	,4.5247	,4.4038	,4.2867	,		
4.1733	,4.0634	,3.9570	,3.8539	,		
3.7540	,3.6571	,3.5633	,3.4723	,		
3.3840	,3.2984	,
        };

        double[] vrt = new double[126];
        double[] dvrt = new double[126];

        public void rt2c()
        {
            double vd = 22;
            double vet;
            double vmax = 5000;
            int i;
            for (i = 0; i < pmax; i++)
            {
                vet = rt[i];
                // Scales the table in place by 1000/8, e.g. 346.69 becomes 43336.25, so a second
                // call rescales values already scaled; vet still holds the unscaled value used
                // below.
                rt[i] = vet *1000 / 8;
                // vrt gets vet·5000/(vet + 22) from the unscaled value, and dvrt gets the step
                // from the previous entry, with 0 for the first.
                vet = vet * vmax / (vet + vd);
                vrt[i] = vet;
                if (i > 0)
                {
                    dvrt[i] = vrt[i] - vrt[i - 1];
                }
                else
                {
                    dvrt[i] = 0;
                }
            }
            create_file("d:\\work\\sellanix\\rt.c", "rt", rt, pmax, "unit:8Ω");
        }

        public void create_file(string fn, string vn, double[] dx, int len, string msg)
        {
            int i;

            string vx;
            UInt16 vw;

            using (System.IO.StreamWriter wfs = new System.IO.StreamWriter(fn))
            {
                vx = "#include \t\"Common.h\"\n";
                vx += "/* " + msg + "*/\n";
                vx += "const UINT16 " + vn + "[]={\n \t \t ";
                for (i = 0; i < len; i++)
                {
                    // The cast to UInt16 drops the fraction, e.g. 43336.25 is written as 43336.
                    vw = (UInt16)dx[i];
                    vx = vx + "\t" + vw + ",";
                    if (((i + 1) % 10) == 0)
                    {
                        vx += "\t/*" + (i / 10) + "*/\n \t \t ";
                    }
                }
                vx += "\n};";
                vx += " \t \t /* ";
                // The trailing comment lists column labels 00000 to 00009.
                for (i = 0; i < 10; i++)
                {
                    vw = (UInt16)i;
                    vx = vx + "\t0000" + vw + " ,";
                }
                vx += "*/\n";

                wfs.Write(vx);
                wfs.Close();
            }
        }

    }
}
