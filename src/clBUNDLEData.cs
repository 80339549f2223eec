using System;

namespace clShell
{
    /// <summary>
    /// Tube count and row data for the bundle. The geometry sits in tGeo, which is created with the
    /// object, so it is never null on a new instance.
    /// </summary>
    public class cBUNDLEData
    {
        /// <summary>
        /// Number Real Rows, no eqvalent, C Zone (passes on cross flow only) (-)
        /// </summary>
        public double NRowsC;
        /// <summary>
        /// Number Maximum of Rows on Cross Flux (-)
        /// </summary>
        public double NRowsCMax;
        /// <summary>
        /// Total Number of Tubes for all pass
        /// </summary>
        public double NTT;
        /// <summary>
        /// Total Number Rows where is counts the number of passes
        /// </summary>
        public double NTTxR;
        /// <summary>
        /// Total Of Tubes in the Outer Tube Limit (OTL)
        /// </summary>
        public double Ntw;
        /// <summary>
        /// Number of Tube in the blank of the tubular sheet
        /// </summary>
        public double Nss;
        /// <summary>
        /// Number of tubes, of the central column
        /// </summary>
        public double NC;
        /// <summary>
        /// OU THERE IS PARTITION PLATE? CENTRAL COLUMN NUMBER, PASS-PARTITION
        /// </summary>
        public double NC_ON;
        /// <summary>
        /// Total of Plug
        /// </summary>
        public double Npl;
        /// <summary>
        /// Tube Bundle Geometry Information. This class can be created without methods
        /// </summary>
        public cBUNDLEGeo tGeo = new cBUNDLEGeo();
    }

    /// <summary>
    /// Bundle and shell geometry read by the shell-side pressure-drop and heat-transfer routines.
    /// prpp, prpl and prdg are used as dimensionless pitch ratios in those correlations.
    /// </summary>
    public class cBUNDLEGeo
    {
        /// <summary>
        /// Tube Pitch On Diamond Pattern (m)
        /// </summary>
        public double prpp;
        /// <summary>
        /// Tube Pitch On Square Pattren (m)
        /// </summary>
        public double prpl;
        /// <summary>
        /// Longitudinal Pitch RAtio (-)
        /// </summary>
        public double prdg;
        /// <summary>
        /// Outer Tube Diameter (m)
        /// </summary>
        public double Dotl;
        /// <summary>
        /// Equivalent Diameter (Dshell or Diagonal) (m)
        /// </summary>
        public double Dreq;
        /// <summary>
        /// Hidraulic Diameter (m)
        /// </summary>
        public double Dh;
        /// <summary>
        /// Shell Diameter (m)
        /// </summary>
        public double Dto;
        /// <summary>
        /// Shell and Tube Bundle Clearance (m)
        /// </summary>
        public double Ads;
        /// <summary>
        /// Shell Empty Massflux Area (m2)
        /// </summary>
        public double SEmpty;
        /// <summary>
        /// Shell Cross Massflux Area
        /// </summary>
        public double Swg;
        /// <summary>
        /// Baffle Window Area (m2)
        /// </summary>
        public double Fw;
        /// <summary>
        /// Fraction of the cross area of shell=(Number Tubes In OTL/Number Tubes in One pass) (null)
        /// </summary>
        public double Fc;
        /// <summary>
        /// tube bundle window area (m2)
        /// </summary>
        public double Swt;
        /// <summary>
        /// Baffle Window Flow Area (m2)
        /// </summary>
        public double Sw;
        /// <summary>
        /// Number Of Tubes per Cross Flow in Standard Zone (-)
        /// </summary>
        public double Ntcc;
        /// <summary>
        /// Number of tubes per window flow (-)
        /// </summary>
        public double Ntcw;
        /// <summary>
        /// Baffle Bypass Area calculated by Wills and Johnston Theoretical method (m2)
        /// </summary>
        public double Sb;
        /// <summary>
        /// Crossflow Massflux Area in Standard Zone (Wills and johnston Method)
        /// </summary>
        public double Sm;
        /// <summary>
        /// Massflux Area between Shell to Baffle (m2)
        /// </summary>
        public double Ssb;
        /// <summary>
        /// Longitudinal Velocity (m/s)
        /// </summary>
        public double LLvq;
        /// <summary>
        /// Stb is added to Ssb and divided by Sm in Get_RL, so it must be an area in the same units
        /// as Ssb and Sm.
        /// </summary>
        public double Ltb;
        public double Stb;

        /// <summary>
        /// Sub Routine to select de correct don, ds, prdg and prpr for SQD and SQA geomitries
        /// </summary>
        /// <param name="TubeDisposition"> Diposition of the tube, following cEntryData.TypeItem pattern</param>
        /// <param name="Ltp">Tube pitch (m)</param>
        /// <param name="PPTpitch">Tube Pitch in TubeSheet (m2)</param>
        /// <param name="PLTpitch"> Tube Pitch in baffle (m)</param>
        /// <param name="lngErr">Error code</param>
        /// <param name="sErrMsg">Error Massege. If empty, then no error occured</param>
        public static void Get_Pitchs(int TubeDisposition, double Ltp, ref double PPTpitch, ref double PLTpitch, ref long lngErr, ref string sErrMsg)
        {
            // Clearing the error code first means a caller never sees a code left over from an
            // earlier call.
            lngErr = 0;
            try
            {
                // 30°
                if (TubeDisposition == 1)
                {
                    PPTpitch = Ltp;
                    // Atan(1)/45 equals pi/180, so the angle is converted from degrees to radians.
                    // cos 30° is about 0.866, so Ltp = 0.025 gives 0.02165.
                    PLTpitch = Ltp * Math.Cos(30.0 * Math.Atan(1.0) / 45);
                }
                // 90°
                else if (TubeDisposition == 2)
                {
                    PPTpitch = Ltp;
                    PLTpitch = Ltp;
                }
                // 45°
                else if (TubeDisposition == 3)
                {
                    // For the 45° layout, Ltp = 0.025 gives 0.03536 here and half of that,
                    // 0.01768, on the next line.
                    PPTpitch = Ltp * Math.Sqrt(2);
                    PLTpitch = Ltp * Math.Sqrt(2) / 2;
                }
                // 60°
                else if (TubeDisposition == 4)
                {
                    // 2·sin 60° is about 1.732 and cos 60° is 0.5, so Ltp = 0.025 gives 0.0433 and
                    // 0.0125. Any disposition other than 1 to 4 leaves both pitches as they were
                    // passed in.
                    PPTpitch = Ltp * Math.Sin(60.0 * Math.Atan(1.0) / 45) * 2;
                    PLTpitch = Ltp * Math.Cos(60.0 * Math.Atan(1.0) / 45);
                }
            }
            catch { }
        }
    }
}
