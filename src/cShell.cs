/*
 * Computes shell-side (bundle-side) quantities for a heat exchanger: geometry, baffle spans, the
 * shell heat transfer coefficient, and velocity and flow-rate limits. AssignModelData and
 * AssignBaffleData unpack input arrays into the bundle and baffle objects. Get_GeoDataSh then
 * derives areas, ratios and Dreq from them. Get_HTCsh loads fluid properties and passes these same
 * objects to a correlation that writes tAlfa.HTCsh. The objects are shared and changed in place,
 * so the call order matters, and cHTC_BD reads Sm, Dreq, Fc, Bc, Ntcc and Stb set by
 * Get_GeoDataSh. Errors are reported through lngErr and sErrMsg, and the checks raised here use
 * 500000.
 */
using System;
using clUtilities;
using clPhysProp;
using clDeclare;
using clTubes;
using clNozzle;

namespace clShell
{
    /// <summary>
    /// Calculus of the following pararmeters on the BUNDLE SIDE (SHELL)
    ///  HTC for the BUNDLE SIDE (h shell)
    /// </summary>
    public class cShell
    {
      
        /// <summary>
        /// Returns the shell-side coefficient scaled by the tube geometry. An unknown iHTCsh or a
        /// caught exception returns w with its initial value. As side effects, tAlfa.HTCsh and the
        /// property fields of the caller's twPhysProp are overwritten.
        /// </summary>
        public static double Get_HTCsh(int iHTCsh, double shVFR, double FluidCode, cFluidPP twPhysProp, double Temp, double Twall, double NPasses, 
            int TubeDisposition, bool boFinnedTube, cTUBEData tTube, cSHELLData tShell, cBUNDLEData tModel, cBAFFLEData tBaffle, cHTCData tAlfa, 
            ref long lngErr, ref string sErrMsg)
        {
            double w = (-1.0000000409184788e35d);
            double[] flSH = new double[1];
            double Twb = (-1.0000000409184788e35d);
            short flag = -1;
            //
            string ModName = "Get_HTCsh";
            try
            {
                //Initialize output variables
                lngErr = 0L;

                //Auxiliary local variables
                clPhysProp.cPProp tPhysProp = new clPhysProp.cPProp();
                
                //Initialize auxiliary local variables
                flag = (short)1;

                //Calculate SHELL Physical properties
                if (Math.Round(FluidCode - 9999.0d, 3) == 0)
                { //The BUNDLE side Fluid is USUPECIFIED
                    // For the unspecified fluid code 9999 no property lookup is made: the bulk
                    // properties already in twPhysProp are copied as wall properties, so the later
                    // viscosity ratio MUL/MULw equals 1.
                    twPhysProp.ROLw = twPhysProp.ROL;
                    twPhysProp.CPLw = twPhysProp.CPL;
                    twPhysProp.CTLw = twPhysProp.CTL;
                    twPhysProp.MULw = twPhysProp.MUL;
                }
                else
                { //The BUNDLE side Fluid is NOT UNSUPECIFIEDNOT
                    // Bulk properties at Temp overwrite the caller's fields in place; MUL is
                    // divided by 1000, and index 4 of flSH is not read.
                    tPhysProp.CalcSPh((float)FluidCode, (float)Temp, ref flSH, flag, ref lngErr, ref sErrMsg);
                    twPhysProp.ROL = flSH[0];
                    twPhysProp.CPL = flSH[1];
                    twPhysProp.CTL = flSH[2];
                    twPhysProp.MUL = flSH[3] / 1000.0d; //The unit conversion is from cP to Pa*s
                    twPhysProp.Freeze = flSH[5];
                    // Properties are never looked up below freezing: a wall colder than Freeze is
                    // replaced by Freeze + 0.2. Example: Freeze = −10 and Twall = −15 give Twb =
                    // −9.8, while Twall = 5 is used as it is.
                    if (Twall < twPhysProp.Freeze)
                    {
                        Twb = (twPhysProp.Freeze + 0.2d);
                    }
                    else
                    {
                        Twb = Twall;
                    }
                    // The second lookup, at the clamped wall temperature, fills the *w fields that
                    // the correlations use for the wall-viscosity correction.
                    tPhysProp.CalcSPh((float)FluidCode, (float)Twb, ref flSH, flag, ref lngErr, ref sErrMsg);
                    twPhysProp.ROLw = flSH[0];
                    twPhysProp.CPLw = flSH[1];
                    twPhysProp.CTLw = flSH[2];
                    twPhysProp.MULw = flSH[3] / 1000.0d; //The unit conversion is from cP to Pa*s
                }

                // Method 0 runs cHTC_BD and method 1 runs cHTC_Lq_SQD, and both write tAlfa.HTCsh.
                // Prmu, which cHTC_BD reads, is not assigned in this method.
                switch (iHTCsh)
                {
                    case 0:
                        cHTC_BD.CalcHTCSh_BD(shVFR, boFinnedTube, twPhysProp, TubeDisposition, tShell, tModel, tBaffle, tAlfa, ref lngErr, ref sErrMsg);
                        break;
                    case 1:
                        cHTC_Lq_SQD.CalcHTCSh_SQD(shVFR, twPhysProp, tShell.Dsi, tModel, tAlfa, ref lngErr, ref sErrMsg);
                        break;
                    // An unknown method id sets lngErr to 500000 and returns before tAlfa is read.
                    default:
                        lngErr = 500000L;//Internal error
                        sErrMsg = cExceptions.FormatMessage("", "W5501", iHTCsh.ToString("0.0"), null, -999);
                        return w;
                }
                // Scales the coefficient by π·Dreq / tTube.SextM. Example: HTCsh = 500, Dreq =
                // 0.03 and SextM = 0.1 give 500 × 0.9425 ≈ 471.2.
                w = tAlfa.HTCsh * (Math.PI * tModel.tGeo.Dreq / tTube.SextM);
                //Clean up tublar objects
                tPhysProp = null;
                return w;
            }
            catch (Exception ex)
            {
                // The exception is handed to ManageError with this method's name, and w is
                // returned as it stands.
                cExceptions.ManageError(ModName, ex, ref lngErr, ref sErrMsg);
                return w;
            }
        }


        /// <summary>
        /// Derives bundle geometry in place: baffle cut, window areas, stream fractions, pitch
        /// ratios, hydraulic diameter, minimum crossflow area Sm and tube-to-baffle leakage area.
        /// AssignBaffleData and AssignModelData must first fill P1H, BEL, Lbc, Dbh, NC, NRowsC,
        /// NRowsCMax, NTT and Ntw. Dreq, the fin base diameter plus fin material per metre
        /// (2·Height·NperM·Thick), is the length scale for every pitch ratio.
        /// </summary>
        public static void Get_GeoDataSh(cTUBEData tTube, cBAFFLEData tBaffle, cBUNDLEData tModel, cSHELLData tShell, 
            ref long lngErr, ref string sErrMsg)
        {
            double K_PPt, K_PLt, Lac, Swb, Dh2, Rlm, RLm, T1, T2 = (-1.0000000409184788e35d);
            double DaloP = (-1.0000000409184788e35d);
            double Fw_1 = (-1.0000000409184788e35d);
            double Fw_2 = (-1.0000000409184788e35d);
            double Ssm = (-1.0000000409184788e35d);
            K_PLt = tShell.PLTpitch;
            K_PPt = tShell.PPTpitch;
            //Initialize output variables
            lngErr = 0L;

            //Define requested flow area module data cosnidering a F.tubes normalized to 1 m
            tModel.tGeo.Dreq = tTube.tEFIN.Dbase + 2.0d * tTube.tEFIN.Height * tTube.tEFIN.NperM * tTube.tEFIN.Thick;

            // Lac, the perpendicular pitch, is only used by the Ntcc estimate when no row count is
            // given.
            Lac = K_PLt;

            //Calculate Fenestration area per baffle
            tBaffle.Dbe = tShell.Dsi;
    
            //Calculate total Fenestration area per baffle
            if (tModel.NC > 1.0d)
            {
                // When NC > 1 the row spans use the full row counts. Otherwise half the rows are
                // used, and (NC·2 − 2)/2 reduces to NC − 1. Swb is rounded to three decimals,
                // increased by BEL, and then subtracted from the shell radius to give Hbw.
                Dh2 = (((double)(tModel.NRowsCMax - 1) * K_PLt) + tTube.DHTTS);
                Ssm = ((double)(tModel.NRowsC - 1) * K_PLt) + tTube.DHTTS;
                Swb = Math.Round(((Dh2 + ((tBaffle.P1H * 2.0d) - tTube.DHTTS)) * (tModel.NC - 2.0d) / 2.0d) + (Ssm + tBaffle.P1H - (tTube.DHTTS / 2.0d)), 3);
            }
            else
            {
                Dh2 = (((double)(tModel.NRowsCMax / 2.0d - 1) * K_PLt) + tTube.DHTTS);
                Ssm = ((double)(tModel.NRowsC / 2.0d - 1) * K_PLt) + tTube.DHTTS;
                Swb = Math.Round(((Dh2 + ((tBaffle.P1H * 2.0d) - tTube.DHTTS)) * (tModel.NC * 2.0d - 2.0d) / 2.0d) + (Ssm + tBaffle.P1H - tTube.DHTTS / 2.0d), 3);
            }
            Swb = Swb + tBaffle.BEL;
            //Calculate height of Fenestration section
            tBaffle.Hbw = (tShell.Dsi / 2.0d) - Swb;
            //Calculate HEIGHT OF FENESTRATION FOR CROSSFLOW
            tBaffle.Lbch = tBaffle.Hbw + ((tShell.Dsi - tBaffle.Dbe) / 2.0d);
            // Dbe was set to Dsi just above, so Lbch equals Hbw and Bc is the window height as a
            // percent of Dsi. Example: Dsi = 1.0 and Hbw = 0.25 give Bc = 25.
            tBaffle.Bc = 100.0d * (tBaffle.Lbch / tShell.Dsi);

            //Calculate Length related to the Window and Baffle's tips
            tBaffle.Lbi = tBaffle.Ltsfb + tBaffle.Lfbcb;
            // These fixed pairings replace the orientation-dependent Lbi and Lbo that
            // AssignBaffleData chose, whenever this method runs after it.
            tBaffle.Lbo = tBaffle.Lcblb + tBaffle.Llbts;
            
            //Calculate Window Area per baffle
            tModel.tGeo.Swg = Math.Pow(tShell.Dsi, 2.0d) * (tBaffle.Bc / 100.0d) -
                (Math.Pow(tShell.Rsh * 2.0d, 2.0d) - Math.PI * Math.Pow(tShell.Rsh, 2.0d)) / 2.0d;

            //Calculate Stream ratios
            tModel.tGeo.Fw = (tModel.Ntw / tModel.NTT);
            // Fw is the share of tubes in one window, and Fc is the share left in crossflow
            // between two windows. Example: Ntw = 20 and NTT = 100 give Fw = 0.2 and Fc = 0.6.
            tModel.tGeo.Fc = (1.0d - (2.0d * tModel.tGeo.Fw));

            //Calculate Window Area per baffle which is occupied with tubes
            tModel.tGeo.Swt = (tModel.NTT * tModel.tGeo.Fw) * (Math.Pow(tTube.tEFIN.Dtip, 2.0d) * Math.PI / 4.0d);

            //Calculate Window frontal Area which is not occupied with tubes
            tModel.tGeo.Sw = tModel.tGeo.Swg - tModel.tGeo.Swt;

            //Calculate Number of Tubes per cross section
            if (tModel.NRowsC > 0.0d)
            {
                // A positive row count gives the tubes crossed directly as NC·NRowsC.
                tModel.tGeo.Ntcc = tModel.NC * tModel.NRowsC;
            }
            else
            {
                // The fallback estimate is the number of pitches across Dsi times the diameter
                // share not cut by two windows. Example: Dsi = 1.0, Lac = 0.05 and Bc = 25 give 20
                // × 0.5 = 10.
                tModel.tGeo.Ntcc = (tShell.Dsi / Lac) * (1.0d - ((2.0d * tBaffle.Bc) / 100.0d));
            }

            //Calculate K_PDIAG as K_SPHDis
            Rlm = Math.Sqrt(Math.Pow(K_PLt, 2.0d) + Math.Pow(K_PPt / 2.0d, 2.0d));
            // Rlm (the diagonal pitch) differs from RLm below only in case. prpp, prpl and prdg
            // are the parallel, perpendicular and diagonal pitches divided by Dreq.
            tModel.tGeo.prpp = K_PPt / tModel.tGeo.Dreq;
            tModel.tGeo.prpl = K_PLt / tModel.tGeo.Dreq;
            tModel.tGeo.prdg = Rlm / tModel.tGeo.Dreq;
            tModel.tGeo.SEmpty = tBaffle.Lbc * tShell.Dsi;

            //Calculate Shell's Dh
            if (tModel.tGeo.prpl > 1.0d)
            {  //ok
                // Dh uses only the parallel ratio when prpl > 1, otherwise the product of both
                // ratios. Example: prpp = 2 and prpl = 1.5 give Dh = (8/π − 1)·Dreq ≈ 1.546·Dreq.
                tModel.tGeo.Dh = ((4.0d * tModel.tGeo.prpp / Math.PI) - 1.0d) * tModel.tGeo.Dreq;
            }
            else
            {  //ok
                tModel.tGeo.Dh = ((4.0d * tModel.tGeo.prpp * tModel.tGeo.prpl / Math.PI) - 1.0d) * tModel.tGeo.Dreq;
            }
            tModel.tGeo.LLvq = tModel.tGeo.prdg * tModel.tGeo.Dreq;
            DaloP = tModel.tGeo.prpp;
            RLm = tModel.tGeo.prpl;
            T1 = tModel.tGeo.prdg;
            // T2 is the ratio of the empty section (Lbc·Dsi) to Sm. Below the threshold
            // 0.5·√(2·prpp + 1) it uses the diagonal ratio T1, otherwise prpp alone. Example: prpp
            // = 2 and prpl = 1.5 give a threshold of 1.118, so T2 = 2/(2 − 1) = 2 and Sm =
            // SEmpty/2.
            Fw_1 = 0.5d * Math.Sqrt(2.0d * DaloP + 1.0d);
            if (RLm < Fw_1)
            {
                T2 = DaloP / (2.0d * (T1 - 1));
            }
            else
            {
                T2 = (DaloP / (DaloP - 1));
            }
            tModel.tGeo.Sm = tModel.tGeo.SEmpty / T2;

            tModel.tGeo.Ltb = (tBaffle.Dbh - tTube.tEFIN.Dtip); //Tube - Baffle  clearance
            // Stb is the annular gap of one baffle hole, π/4·(Dbh² − Dtip²), times the tubes
            // outside one window, NTT·(1 − Fw). cHTC_BD uses it in JL.
            tModel.tGeo.Stb = (0.7853981633974483d * (Math.Pow(tBaffle.Dbh, 2.0d) - Math.Pow(tTube.tEFIN.Dtip, 2.0d))
                    * tModel.NTT * (1.0d - tModel.tGeo.Fw)); //Tube - Baffle space
                                                                     
        }

        /// <summary>
        /// Copies baffle data from fixed flBaf positions into BafDat and sets the first, central
        /// and last spans. A supplied span is kept when it agrees with the computed one, otherwise
        /// it is replaced. boFlow and flBaf[45] decide which end lengths become Lbi and which
        /// become Lbo.
        /// </summary>
        public static void AssignBaffleData(cBAFFLEData BafDat, float[] flBaf, bool boFlow)
        {
            float A1 = (-1.0000000409184788e35f);
            float A2 = (-1.0000000409184788e35f);
            float A3 = (-1.0000000409184788e35f);
            //
            BafDat.Dbe = flBaf[81];
            BafDat.Dbh = flBaf[82];
            BafDat.Hbw = flBaf[83];
            BafDat.P1H = flBaf[85];
            BafDat.BEL = flBaf[86];
            BafDat.Nb = flBaf[87];
            //
            //if Ltsfb is not assigned
            A2 = GetFirstBafSpan(flBaf);
            // The central spacing A1 shares the net length flBaf[54] − flBaf[55], less Nb raw
            // thicknesses flBaf[95] and two first spans, over Nb − 1 gaps. Example: 5.0, Nb = 9,
            // thickness 0.01 and A2 = 0.6 give (5 − 0.09 − 1.2)/8 ≈ 0.4638.
            A1 = ((flBaf[54] - flBaf[55] - (flBaf[87] * flBaf[95])) - (2.0f * A2))
            / (flBaf[87] - 1.0f);

            A1 = Convert.ToSingle(Math.Round(A1, 4));
            // A3 takes whatever length remains, so the first span, the central spans and A3 add up
            // to the net length, and the rounding of A1 is absorbed here.
            A3 = flBaf[54] - flBaf[55] - (flBaf[87] * flBaf[95]) - A2 - (A1 * (flBaf[87] - 1.0f));
            A3 = Convert.ToSingle(Math.Round(A3, 4));
            // A supplied value is kept only when it rounds to the computed one at three decimals.
            // Example: 0.300 against 0.3004 is kept, while 0.300 against 0.31 is replaced. The
            // same rule applies to Lbc and Llbts below.
            if (Math.Round(flBaf[89] - A2, 3) != 0.0d)
                BafDat.Ltsfb = A2;
            else
                BafDat.Ltsfb = flBaf[89];
            //
            if (flBaf[90] < 0.0f)
                BafDat.Lfbcb = 0.0d;
            else
                BafDat.Lfbcb = flBaf[90];
            //
            if (Math.Round(flBaf[91] - A1, 3) != 0.0d)
                BafDat.Lbc = A1;
            else
                BafDat.Lbc = flBaf[91];
            //
            if (flBaf[92] < 0.0f)
                BafDat.Lcblb = 0.0d;
            else
                BafDat.Lcblb = flBaf[92];
            //
            if (Math.Round(flBaf[93] - A3, 3) != 0.0d)
                BafDat.Llbts = A3;
            else
                BafDat.Llbts = flBaf[93];
            //
            if (flBaf[94] < 0.0f)
                BafDat.Lplpp = 0.0d;
            else
                BafDat.Lplpp = flBaf[94];
            //
            if (flBaf[95] < 0.0f)
                BafDat.Th = 0.0005d;
            else
                BafDat.Th = flBaf[95];
            //
            if (Math.Round(flBaf[45] - 1.0f, 3) == 0.0d)
            {//The Horizzontal case
                // With flBaf[45] = 1 and boFlow true, Lbi is the Lcblb + Llbts end. flBaf[45] = 2
                // reverses both pairings, and any other value leaves Lbi and Lbo unchanged.
                if (boFlow)
                {//Shell_Side fluid = VFR
                    BafDat.Lbi = BafDat.Lcblb + BafDat.Llbts;
                    BafDat.Lbo = BafDat.Ltsfb + BafDat.Lfbcb;
                }
                else
                {//Shell_Side fluid = HFR
                    BafDat.Lbi = BafDat.Ltsfb + BafDat.Lfbcb;
                    BafDat.Lbo = BafDat.Lcblb + BafDat.Llbts;
                }
            }
            else
            {
                if (Math.Round(flBaf[45] - 2.0f, 3) == 0.0d)
                {
                    if (boFlow)
                    {//Shell_Side fluid = VFR
                        BafDat.Lbi = BafDat.Ltsfb + BafDat.Lfbcb;
                        BafDat.Lbo = BafDat.Lcblb + BafDat.Llbts;
                    }
                    else
                    {//Shell_Side fluid = HFR
                        BafDat.Lbi = BafDat.Lcblb + BafDat.Llbts;
                        BafDat.Lbo = BafDat.Ltsfb + BafDat.Lfbcb;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the larger of two values, rounded to four decimals: an equal split of the net
        /// length into Nb + 1 spans (A2), and a minimum A3 built from flBaf[117], half of
        /// flBaf[118] − flBaf[55], and 0.015. Example: a split of 0.491 against a minimum of 0.6
        /// gives 0.6. On any exception A1 is returned as initialised.
        /// </summary>
        private static float GetFirstBafSpan(float[] flBaf)
        {
            float A1 = (-1.0000000409184788e35f);
            float A2 = (-1.0000000409184788e35f);
            float A3 = (-1.0000000409184788e35f);

            try
            {
                A3 = flBaf[117] + (flBaf[118] - flBaf[55]) / 2.0f + 0.015f;
                //
                A2 = ((flBaf[54] - flBaf[55] - (flBaf[87] * flBaf[95])) / (flBaf[87] + 1.0f));
                //
                if (Math.Round((A2 - A3), 3) < 0.0d)
                {
                    A1 = Convert.ToSingle(Math.Round(A3, 4));
                }
                else
                {
                    A1 = Convert.ToSingle(Math.Round(A2, 4));
                }

                return A1;
            }
            catch
            {
                return A1;
            }
            
        }

        /// <summary>
        /// Copies bundle counts and Dotl from fixed flMod positions without checks. Get_GeoDataSh
        /// relies on NC, NRowsC, NRowsCMax, NTT and Ntw being set here.
        /// </summary>
        public static void AssignModelData(cBUNDLEData ModDat, float[] flMod)
        {
            ModDat.tGeo.Dotl = flMod[96];
            ModDat.NTTxR = flMod[98];
            ModDat.NTT = flMod[99];
            ModDat.Ntw = flMod[102];
            ModDat.Nss = flMod[103];
            ModDat.NC = flMod[105];
            ModDat.NC_ON = flMod[125];
            ModDat.Npl = flMod[106];
            //
            ModDat.NRowsC = flMod[100];
            ModDat.NRowsCMax = flMod[101];
        }


        /// <summary>
        /// Fills the limits through GetLimitFlowRates, where a positive wFlowMax on entry is kept.
        /// lngErr is set only when wFlow exceeds the maximum, and a flow below wFlowMin is not
        /// reported here.
        /// </summary>
        public static void CheckShellFlowRate(double wFlow, ref double wFlowMax, ref double wFlowMin, double FluidCode, cFluidPP twPhysProp, cNozzle NozzleDat, 
            double SShCross, double TShAve, ref long lngErr, ref string sErrMsg)
        {
            GetLimitFlowRates(ref wFlowMax, ref wFlowMin, 
                FluidCode, twPhysProp, NozzleDat, 
                SShCross, TShAve, ref lngErr, ref sErrMsg);

            if (wFlow > wFlowMax)
            {
                lngErr = 500000L;
                sErrMsg = cExceptions.FormatMessage("", "W5550", wFlow, wFlowMax, 40);
                return;
            }
        }

        //Shell Velocities for the nozzle
        public static void CheckShellNozzle(double vel, double G, double ro,
            ref long lngErr, ref string sErrMsg,
            double VelMin1 = -1.0000000409184788e35d, double VelMin2 = -1.0000000409184788e35d, double VelMax1 = -1.0000000409184788e35d, double VelMax2 = -1.0000000409184788e35d)
        {
            
            // A limit left at or below zero (at or below zero for the maxima, below zero for the
            // minima) falls back to √(K/ro) or 0. With ro = 1000 the defaults are VelMax1 = 1.6
            // and VelMax2 ≈ 1.85 m/s.
            if (VelMax1 <= 0.0d)
                VelMax1 = Math.Sqrt(2560.0d / ro);

            if (VelMax2 <= 0.0d)
                VelMax2 = Math.Sqrt(3425.0d / ro);

            if (VelMin1 < 0.0d)
                VelMin1 = 0.0d;

            if (VelMin2 < 0.0d)
                VelMin2 = 0.0d;

            // Only the first failing check is reported. The outer limits set lngErr and replace
            // sErrMsg, while the inner limits leave lngErr alone and build on the existing
            // sErrMsg. Example: ro = 1000 and vel = 1.7 give a warning only.
            if (vel < VelMin2)
            {
                lngErr = 500000L;
                sErrMsg = cExceptions.FormatMessage("", "W5xxx", vel.ToString("0.00"), VelMin2.ToString("0.00"), 16);
                return;
            }

            if (vel > VelMax2)
            {
                lngErr = 500000L;
                sErrMsg = cExceptions.FormatMessage("", "W5803", vel.ToString("0.00"), VelMax2.ToString("0.00"), 16);
                return;
            }

            if (vel < VelMin1)
            {
                sErrMsg = cExceptions.FormatMessage(sErrMsg, "W0xxx", vel.ToString("0.00"), VelMin1.ToString("0.00"), 16);
                return;
            }

            if (vel > VelMax1)
            {
                sErrMsg = cExceptions.FormatMessage(sErrMsg, "W0804", vel.ToString("0.00"), VelMax1.ToString("0.00"), 16);
                return;
            }
        }

        //Cross flow velocity
        public static void CheckVelCross(double vel, double ro,
            ref long lngErr, ref string sErrMsg)
        {
            //Shell Velocities for cross flow
            double velMin1 = 0.0d;
            // Unlike CheckShellNozzle, velMax1 (√(3425/ro)) is the hard limit here and velMax2
            // (√(2560/ro)) is the soft one. With ro = 1000 this gives velMin2 = 0.4, velMax2 = 1.6
            // and velMax1 ≈ 1.85 m/s.
            double velMin2 = Math.Sqrt(160.0d / ro);
            double velMax2 = Math.Sqrt(2560.0d / ro);
            double velMax1;
            velMax1 = Math.Sqrt(3425.0d / ro);

            // Since velMin1 is 0, the hard minimum rejects only negative velocities. Hard checks
            // run before soft ones, and soft ones do not set lngErr.
            if (vel < velMin1)
            {
                lngErr = 500000L;
                sErrMsg = cExceptions.FormatMessage("", "W5720", vel.ToString("0.00"), velMin1.ToString("0.00"), 16);
                return;
            }

            if (vel > velMax1)
            {
                lngErr = 500000L;
                sErrMsg = cExceptions.FormatMessage("", "W5019", vel.ToString("0.00"), velMax1.ToString("0.00"), 16);
                return;
            }

            if (vel < velMin2)
            {
                sErrMsg = cExceptions.FormatMessage(sErrMsg, "W0037", vel.ToString("0.00"), velMin2.ToString("0.00"), 16);
                return;
            }

            if (vel > velMax2)
            {
                sErrMsg = cExceptions.FormatMessage(sErrMsg, "W0038", vel.ToString("0.00"), velMax2.ToString("0.00"), 16);
                return;
            }
           
            return;
        }

        public static void GetLimitFlowRates(
            ref double ShFRmax, ref double ShFRmin, 
            double FluidCode, cFluidPP twPhysProp, cNozzle NozData, 
            double SCross, double Temp, 
            ref long lngErr, ref string sErrMsg)
        {
            double ShFR1 = (-1.0000000409184788e35d); //SHELL SIDE NOZZLE Area
            double ShFR2 = (-1.0000000409184788e35d);
            double Vel1 = (-1.0000000409184788e35d); //MAX VELOCITY[m/s]
            double Vel2 = (-1.0000000409184788e35d); //MAX CROSS VELOCITY[m/s]
            double VelMin = (-1.0000000409184788e35d); //MIN VELOCITY[m/s]
            // 
            double ro = (-1.0000000409184788e35d);
            //
            short flag = (short)1;
            clPhysProp.cPProp tPhysPro = new clPhysProp.cPProp();
            // Density is taken from twPhysProp.ROL for fluid code 9999, otherwise from GetOnePP at
            // Temp.
            if (Math.Round(FluidCode - 9999.0d, 3) == 0)
            { //The Shell Side Fluid is USUPECIFIED
                ro = twPhysProp.ROL;
            }
            else
            { //The Shell Side Fluid is NOT UNSUPECIFIEDNOT
                ro = tPhysPro.GetOnePP("DenL", Temp, (-1.0000000409184788e35d), 0.0d, flag, ref lngErr, ref sErrMsg);
            }
           
            //Calculate maximum flow rate
            Vel1 = Math.Sqrt(3425.0d / ro);
            // A positive ShFRmax on entry is kept. Otherwise it becomes the smaller of the nozzle
            // flow π·Din²/4·Vel1 and the crossflow √(2560/ro)·SCross. Example: ro = 1000, Din =
            // 0.2 and SCross = 0.05 give 0.0581 against 0.08, so 0.0581.
            if (ShFRmax <= 0.0d)
            {//reSUPE output value has not yet been evaluated
                Vel2 = Math.Sqrt(2560.0d / ro);
                ShFR1 = (Math.PI * Math.Pow(NozData.Din, 2.0d) / 4.0d); //NOZZLE1 AREA
                ShFR1 = Vel1 * ShFR1; //COMPARISON
                ShFR2 = Vel2 * SCross; //COMPARISON
                if (ShFR1 < ShFR2)
                {
                    ShFRmax = ShFR1;
                }
                else
                {
                    ShFRmax = ShFR2;
                }
            }
            //Calculate minimum flow rate
            VelMin = Math.Sqrt(160.0d / ro);
            // ShFRmin is recomputed on every call; the same example gives 0.4 × 0.05 = 0.02.
            ShFRmin = VelMin * SCross;
            // The nozzle's velMax is written even when ShFRmax was kept.
            NozData.velMax = Vel1;
            tPhysPro = null;
        }
    }
}
