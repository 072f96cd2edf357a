/*
 * Builds two 255-entry integer level tables in the constructor, one rising linearly and one
 * logarithmically to 32768, and converts between percentages and table indices with them. getLevel
 * binary-searches a table for the index that matches a percentage. getl254 goes the other way and
 * returns a percentage with one decimal, and getl200 first rescales a 0..200 index to 0..254.
 * updatePHM caches the index found for a minimum ratio on both curves in three properties. level2c
 * writes the logarithmic table to a binary file through create_file.
 */
using System;
using System.IO;

namespace Config
{
    public class MyLevel
    {

        double[] level1 = {
			0	,394	,787	,1181	,
			1575	,1969	,2362	,2756	,
			3150	,3543	,3937	,4331	,
			4724	,5118	,5512	,5906	,
			6299	,6693	,7087	,7480	,
			7874	,8268	,8661	,9055	,
			9449	,9843	,10236	,10630	,
			11024	,11417	,11811	,12205	,
			12598	,12992	,13386	,13780	,
			14173	,14567	,14961	,15354	,
			15748	,16142	,16535	,16929	,
			17323	,17717	,18110	,18504	,
			18898	,19291	,19685	,20079	,
			20472	,20866	,21260	,21654	,
			22047	,22441	,22835	,23228	,
			23622	,24016	,24409	,24803	,
			25197	,25591	,25984	,26378	,
			26772	,27165	,27559	,27953	,
			28346	,28740	,29134	,29528	,
			29921	,30315	,30709	,31102	,
			31496	,31890	,32283	,32677	,
			33071	,33465	,33858	,34252	,
			34646	,35039	,35433	,35827	,
			36220	,36614	,37008	,37402	,
			37795	,38189	,38583	,38976	,
			39370	,39764	,40157	,40551	,
			40945	,41339	,41732	,42126	,
			42520	,42913	,43307	,43701	,
			44094	,44488	,44882	,45276	,
			45669	,46063	,46457	,46850	,
			47244	,47638	,48031	,48425	,
			48819	,49213	,49606	,50000	,
			50394	,50787	,51181	,51575	,
			51969	,52362	,52756	,53150	,
			53543	,53937	,54331	,54724	,
			55118	,55512	,55906	,56299	,
			56693	,57087	,57480	,57874	,
			58268	,58661	,59055	,59449	,
			59843	,60236	,60630	,61024	,
			61417	,61811	,62205	,62598	,
			62992	,63386	,63780	,64173	,
			64567	,64961	,65354	,65748	,
			66142	,66535	,66929	,67323	,
			67717	,68110	,68504	,68898	,
			69291	,69685	,70079	,70472	,
			70866	,71260	,71654	,72047	,
			72441	,72835	,73228	,73622	,
			74016	,74409	,74803	,75197	,
			75591	,75984	,76378	,76772	,
			77165	,77559	,77953	,78346	,
			78740	,79134	,79528	,79921	,
			80315	,80709	,81102	,81496	,
			81890	,82283	,82677	,83071	,
			83465	,83858	,84252	,84646	,
			85039	,85433	,85827	,86220	,
			86614	,87008	,87402	,87795	,
			88189	,88583	,88976	,89370	,
			89764	,90157	,90551	,90945	,
			91339	,91732	,92126	,92520	,
			92913	,93307	,93701	,94094	,
			94488	,94882	,95276	,95669	,
			96063	,96457	,96850	,97244	,
			97638	,98031	,98425	,98819	,
			99213	,99606	,100000	,0	,
        };

        double[] level2 = {
			0	,100	,103	,106	,
			109	,112	,115	,118	,
			121	,124	,128	,131	,
			135	,139	,143	,147	,
			151	,155	,159	,163	,
			168	,173	,177	,182	,
			187	,193	,198	,203	,
			209	,215	,221	,227	,
			233	,240	,246	,253	,
			260	,267	,275	,282	,
			290	,298	,306	,315	,
			324	,332	,342	,351	,
			361	,371	,381	,392	,
			402	,414	,425	,437	,
			449	,461	,474	,487	,
			501	,515	,529	,543	,
			559	,574	,590	,606	,
			623	,640	,658	,676	,
			695	,714	,734	,754	,
			775	,796	,819	,841	,
			864	,888	,913	,938	,
			964	,991	,1018	,1047	,
			1076	,1105	,1136	,1167	,
			1200	,1233	,1267	,1302	,
			1338	,1375	,1413	,1452	,
			1492	,1534	,1576	,1620	,
			1665	,1711	,1758	,1807	,
			1857	,1908	,1961	,2015	,
			2071	,2128	,2187	,2248	,
			2310	,2374	,2440	,2507	,
			2577	,2648	,2721	,2797	,
			2874	,2954	,3035	,3119	,
			3206	,3294	,3386	,3479	,
			3576	,3675	,3776	,3881	,
			3988	,4099	,4212	,4329	,
			4449	,4572	,4698	,4828	,
			4962	,5099	,5240	,5385	,
			5535	,5688	,5845	,6007	,
			6173	,6344	,6520	,6700	,
			6886	,7076	,7272	,7473	,
			7680	,7893	,8111	,8336	,
			8567	,8804	,9047	,9298	,
			9555	,9820	,10091	,10371	,
			10658	,10953	,11256	,11568	,
			11888	,12217	,12555	,12902	,
			13260	,13627	,14004	,14391	,
			14790	,15199	,15620	,16052	,
			16496	,16953	,17422	,17905	,
			18400	,18909	,19433	,19971	,
			20524	,21092	,21675	,22275	,
			22892	,23526	,24177	,24846	,
			25534	,26241	,26967	,27713	,
			28480	,29269	,30079	,30911	,
			31767	,32646	,33550	,34479	,
			35433	,36414	,37422	,38457	,
			39522	,40616	,41740	,42895	,
			44083	,45303	,46557	,47846	,
			49170	,50531	,51930	,53367	,
			54844	,56362	,57922	,59526	,
			61173	,62866	,64607	,66395	,
			68233	,70121	,72062	,74057	,
			76107	,78213	,80378	,82603	,
			84889	,87239	,89654	,92135	,
			94686	,97307	,100000	,0	,
        };

        double[] p2i = {
			0,
			100,
			200,
			300,
			400,
			500,
			600,
			700,
			800,
			900,
			1000,
        };

        /// <summary>
        /// Indexed 0..254; the constructor fills 1..254 and leaves index 0 at 0, so both tables
        /// start at 0 and end at 32768.
        /// </summary>
        int[] ilevel1 = new int[0xff];
        int[] ilevel2 = new int[0xff];

        /// <summary>
        /// Loop bound for the constructor and the value count written by level2c; equal to the
        /// table length.
        /// </summary>
        int lmax = 0xff;

        public MyLevel()
        {
            for (int i = 1; i < lmax; i++)
            {
                // Linear step is i/254 of 32768, e.g. i = 127 gives 16384 and i = 254 gives 32768.
                double x = i * 32768.0 / 254;
                // The exponent runs from -1 at i = 1 to 2 at i = 254, so after Math.Pow the value
                // spans 0.1 to 100 (three decades); scaling by 32768/100 maps that onto the same
                // full scale, e.g. i = 1 gives 32.768, rounded to 33.
                double y = (i - 1) * 3.0 / 253 - 1;
                y = Math.Pow(10, y);
                y = y * 32768.0 / 100;
                ilevel1[i] = (int)Math.Round(x, MidpointRounding.AwayFromZero);
                ilevel2[i] = (int)Math.Round(y, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Same as getl254 but the index is on a 0..200 scale; i200i254 converts it first, e.g. 100
        /// becomes 127.
        /// </summary>
        public double getl200( byte i200,  byte rmax,  byte rmin ,int linear)
        {
            byte i;
            double val;

            i = i200i254(i200);
            val = getl254(i, rmax, rmin,linear);

            return val;
        }
        /// <summary>
        /// Returns the percentage for table index i254, scaled by rmax percent and floored at the
        /// level for rmin. Trace with i254 = 127, rmax = 100, rmin = 0, linear = 1: vm = 32768, the
        /// table gives 16384, the product shifted right 15 stays 16384, getLevel(0) gives index 0
        /// whose value 0 sets no floor, 16384 &gt;&gt; 3 = 2048, and 2048 * 100 / 4096 = 50.0.
        /// </summary>
        public double getl254( byte i254,  byte rmax, byte rmin, int linear)
        {
            int[] lx;
            UInt32 vu;
            UInt16 vl, vr,vm;
            byte im = i254;

            // Any value other than 1 selects the logarithmic table.
            if (linear == 1)
                lx = ilevel1;
            else
                lx = ilevel2;

            vu = rmax;
            vu <<= 15;

            // rmax percent of 32768 in fixed point; this fits UInt16 only while rmax is at most
            // 199.
            vm = (UInt16)(vu / 100);

            vl = (UInt16)lx[im];
            vu = vm;
            vu *= vl;
            // Multiplying by vm and shifting right 15 scales the table value by rmax/100, e.g.
            // rmax = 50 halves it.
            vl = (UInt16)(vu >> 15);

            // Floor: the scaled value is never allowed below the table value at the index getLevel
            // finds for rmin.
            im = getLevel(rmin, linear);
            vr = (UInt16)lx[im];
            if (vl < vr)
            {
                vl = vr;
            }

            // Shifting right 3 turns the 32768 full scale into 4096, so multiplying by 100 and
            // dividing by 4096 yields a percentage.
            vu = (UInt32)(vl >> 3);
            double val = vu * 100;
            val = val / 4096;
            // The integer cast of val * 10 truncates at one decimal, e.g. 33.37 becomes 33.3.
            vu = (UInt32)(val * 10);

            val = vu;
            val = val / 10;
            val = Math.Round(val, 1, MidpointRounding.AwayFromZero);

            return val;
        }

        /// <summary>
        /// Only a ratioMin below 100 recomputes the cached indices. For 100 or above, the last
        /// stored var_PHM is returned unchanged, and it is 0 before any such call. var_dimmingCurve
        /// 1 picks the linear result, and any other value picks the logarithmic one.
        /// </summary>
        public byte updatePHM(byte ratioMin,byte var_dimmingCurve)
        {
            if (ratioMin < 100)
            {
                PHM_Linear = getLevel(ratioMin, 1);
                PHM_nonLinear = getLevel(ratioMin, 0);

                if (var_dimmingCurve == 1)
                {
                    var_PHM = PHM_Linear;
                }
                else
                {
                    var_PHM = PHM_nonLinear;
                }
            }
            return var_PHM;
        }
        byte i200i254(byte i200)
        {
            UInt16 l = i200;

            // Computes i200 * 254 / 200 truncated, e.g. 200 gives 254 and 1 gives 1; any byte
            // times 254 is at most 64770 and fits UInt16.
            l = (UInt16)(i200 * 254);
            l = (UInt16)(l / 200);
            byte i = (byte)l;
            return i;
        }

        /****************************************
        * get level
        * ratio   : 0 ~ 100
        * return  : level range 0 ~ 254
        *****************************************/
        public byte getLevel(byte ratio, int linear)
        {
            // Finds the smallest index whose table value is at least ratio percent of 32768; an
            // exact match returns that index.
            int[] lx;
            UInt32 vu;
            UInt16 val;
            byte i, im;
            byte bmax = 254;

            if (linear == 1)
                lx = ilevel1;
            else
                lx = ilevel2;

            vu = ratio;
            vu <<= 15;
            // Target in table units is ratio * 32768 / 100, e.g. 50 gives 16384, which matches
            // index 127 at once on the linear table; a ratio above 199 no longer fits UInt16.
            val = (UInt16)(vu / 100);
            // The search starts at the middle index 127 with a half-width that is halved, rounding
            // up, before each comparison, giving steps of 64, 32, 16, 8, 4, 2, 1.
            im = (byte)(bmax >> 1);
            i = im;

            do
            {
                im++;
                im >>= 1;

                // Each pass also checks the neighbour on the target's side, so a value between two
                // entries returns the higher index; e.g. ratio 100 walks 127, 191, 223, 239, 247,
                // 251, 253 and returns 254, where the table holds 32768.
                if (val == lx[i])
                {
                    return i;
                }
                else if (val > lx[i])
                {
                    if (val == lx[i + 1])
                    {
                        return (byte)(i + 1);
                    }
                    else if (val < lx[i + 1])
                    {
                        return (byte)(i + 1);
                    }
                    else
                    {
                        i += im;
                    }
                }
                else if (val < lx[i])
                {
                    if (val == lx[i - 1])
                    {
                        return (byte)(i - 1);
                    }
                    else if (val > lx[i - 1])
                    {
                        return i;
                    }
                    else
                    {
                        i -= im;
                    }
                }
                // Stopping at either end keeps the i + 1 and i - 1 reads inside the table.
                if (i == 0 || i == bmax)
                {
                    break;
                }
            } while (im > 0);

            return i;
        }

        public void level2c()
        {
            // Writes all 255 values of the logarithmic table to a fixed path.
            create_file("D:\\work\\SPROM2.bin", "level2", ilevel2, lmax, "logarithm dimmer , level2[254] max =32768");
        }
        void create_file(string fn, string vn, int[] dx, int len, String msg)
        {
            byte[] dsb;
            UInt32 val32;
            int i, baddr = 0;

            // Two bytes per value: 510 bytes for 255 values.
            dsb = new byte[len * 2];

            // Values are written in pairs with the odd index before the even one (1, 0, 3, 2, …);
            // 127 pairs cover indices 0..253.
            for (i = 0; i < len / 2; i++)
            {
                val32 = (UInt32)(dx[i * 2 + 1]);
                // val2buf places the value in two bytes at baddr, and its return is used as the
                // next write offset.
                baddr = MyUtil.val2buf(dsb, baddr, 2, val32);

                val32 = (UInt32)(dx[i * 2]);
                baddr = MyUtil.val2buf(dsb, baddr, 2, val32);

            }

            // The odd count leaves index 254 outside the pairs; it fills the final two bytes.
            val32 = (UInt32)(dx[len - 1]);
            baddr = MyUtil.val2buf(dsb, baddr, 2, val32);

            using (FileStream fs = File.Create(fn))
            {
                fs.Write(dsb, 0, dsb.Length);
                fs.Close();
            }
        }

        /// <summary>
        /// Set by updatePHM, like the two backing fields below.
        /// </summary>
        byte phmLinear;
        public byte PHM_Linear
        {
            get { return phmLinear; }
            set { phmLinear = value; }
        }

        byte varPhm;
        public byte var_PHM
        {
            get { return varPhm; }
            set { varPhm = value; }
        }

        byte phmNonLinear;
        public byte PHM_nonLinear
        {
            get { return phmNonLinear; }
            set { phmNonLinear = value; }
        }
    }
}
