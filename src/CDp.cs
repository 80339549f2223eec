/*
 * Computes the shell-side pressure drop of a square-pitch tube bundle and checks it against
 * limits. Get_DPSHELL refreshes the liquid properties when the fluid code asks for it and runs the
 * one implemented correlation, CalculateDPSHELL_LevequeSQD. That correlation builds the crossflow,
 * window and end-zone terms through Get_RL, GetDpShId and Get_FFi_SQD. Get_DPSHELL then adds the
 * outlet nozzle loss and applies the velocity and nozzle checks. All results are written into the
 * caller's CDpData, and CorrectiveFactor must already be set there before the total is formed.
 */
using System;
using clUtilities;
using clDeclare;
using clPhysProp;
using clTubes;
using clNozzle;

namespace clShell

{
    /// <summary>
    /// Calculation of DP on Shell Side
    /// </summary>
    public class CDp
    {
        public static void Get_DPSHELL(double EqFlag, //in
            double wWV, double FluidCode, cFluidPP twPhysProp, double Temp, double Twall,
            double ProcessFlag, double NPasses, double TubeDisposition, bool boFinnedTube, cTUBEData tTube, cSHELLData tShell,
            cBUNDLEData tModel, cBAFFLEData tBaffle, cNozzle tNozzle, //Structures
            CDpData tShDp,    //Out put structure  
            ref long lngErr, ref string sErrMsg)
        {
            double EqhSat = -1.0000000409184788E+35, dblG = -1.0000000409184788E+35;
            short intErrNoOfArg = 1;
            double NewTemp = -1.0000000409184788E+35;

            lngErr = 0;

            cPProp tProp = new cPProp();
            // A fluid code that rounds to 9999 skips every property lookup, so the wall viscosity
            // is taken from the MUL already in twPhysProp. Otherwise ROL and MUL are overwritten
            // from the property tables, and the table viscosity is divided by 1000 before storing.
            if (Math.Round(FluidCode - 9999.0, 3) == 0)
                EqhSat = twPhysProp.MUL;
            else
            {
                twPhysProp.ROL = tProp.GetOnePP("DenL", Temp, -1.0000000409184788E+35, 0.0, intErrNoOfArg, ref lngErr, ref sErrMsg);
                twPhysProp.MUL = tProp.GetOnePP("ViscL", Temp, -1.0000000409184788E+35, 0.0, intErrNoOfArg, ref lngErr, ref sErrMsg) / 1000.0;
                NewTemp = Twall;
                // The wall viscosity is read at the wall temperature, but below the freezing point
                // it is read 0.2 degrees above Freeze so the lookup stays in the liquid range.
                if (Twall < twPhysProp.Freeze) NewTemp = twPhysProp.Freeze + 0.2;
                EqhSat = tProp.GetOnePP("ViscL", NewTemp, -1.0000000409184788E+35, 0.0, intErrNoOfArg, ref lngErr, ref sErrMsg) / 1000.0;
            }

            // Flow is turned into a mass flow here for the nozzle loss. The correlation method
            // repeats the same product internally.
            dblG = wWV * twPhysProp.ROL;

            // Only EqFlag 2 runs a correlation. EqFlag 0 and 1 go straight to the checks using
            // whatever tShDp already holds, and any other value stops with code 500000 and message
            // W5500.
            if (Math.Round(EqFlag, 3) != 0 && Math.Round(EqFlag - 1.0, 3) != 0)
            {
                if (Math.Round(EqFlag - 2.0, 3) == 0)
                {
                    CalculateDPSHELL_LevequeSQD(boFinnedTube, wWV, twPhysProp, EqhSat, ProcessFlag, NPasses,
                      TubeDisposition, tTube, tShell, tModel, tBaffle, tNozzle, tShDp, ref lngErr, ref sErrMsg);
                    if (lngErr > 0) return;
                    // The nozzle loss is charged entirely to the outlet nozzle, and NozzleIN is
                    // forced to zero.
                    tShDp.NozzleOUT = cNozDp.GetDpNozSQD(tNozzle, dblG, twPhysProp.ROL, twPhysProp.MUL, ref lngErr, ref sErrMsg);
                    tShDp.NozzleIN = 0.0;
                }
                else
                {
                    lngErr = 500000;
                    sErrMsg = cExceptions.FormatMessage("", "W5500", EqFlag.ToString("0.0"), null, -999);
                    return;
                }
            }


            if (lngErr > 0) return;

            // Each check can set lngErr, and any positive code stops the method before the total
            // is formed, leaving Total unchanged.
            cShell.CheckVelCross(tShDp.ShellVs, twPhysProp.ROL, ref lngErr, ref sErrMsg);
            if (lngErr > 0) return;


            cShell.CheckShellNozzle(tNozzle.velOut, tNozzle.GOut, twPhysProp.ROL, ref lngErr, ref sErrMsg);

            if (lngErr > 0) return;

            // The total includes Bend, which the correlation sets to zero. CorrectiveFactor scales
            // it, so a zero factor gives a zero total.
            tShDp.Total = tShDp.Shell + tShDp.Bend + tShDp.NozzleIN + tShDp.NozzleOUT;

            tShDp.Total = (tShDp.Total) * (tShDp.CorrectiveFactor);


            tProp = null;
        }

        /// <summary>
        /// Explicit limits DpShMin2 and DpShMax2 are applied only when positive, and breaking one
        /// returns error 500000. Otherwise, for non-input runs, the default 15000 to 60000 Pa band
        /// only appends warnings to sErrMsg without setting an error code. A negative TwallDp
        /// raises the maximum to 75000 Pa, and with one pass it also raises the minimum to 30000
        /// Pa. For example, 70000 Pa with TwallDp below zero and two passes gives no warning.
        /// </summary>
        public static void CheckDpShell(double DpShTOT, double TwallDp, double NpasRef, ref long lngErr,
                                     ref string sErrMsg, bool boInput, double DpShMin2 = -1.0000000409184788E+35, double DpShMax2 = -1.0000000409184788E+35)
        {

            lngErr = 0;
            double DpShMin = 15000.0;
            double DpShMax = 60000.0;

            if (DpShMax2 > 0.0)
            {
                if (DpShTOT > DpShMax2)
                {
                    lngErr = 500000; sErrMsg = cExceptions.FormatMessage("", "W5901", DpShTOT.ToString("0.0"), DpShMax2.ToString("0.0"), 30);
                    return;
                }
            }
            if (DpShMin2 > 0.0)
            {
                if (DpShTOT < DpShMin2)
                {
                    lngErr = 500000; sErrMsg = cExceptions.FormatMessage("", "W5902", DpShTOT.ToString("0.0"), DpShMin2.ToString("0.0"), 30);
                    return;
                }
            }
            if (!boInput)
            {
                if (TwallDp < 0.0)
                {
                    DpShMax = 75000;
                    if (NpasRef == 1)
                        DpShMin = 30000.0;
                }
                if (DpShTOT < DpShMin) sErrMsg = cExceptions.FormatMessage(sErrMsg, "W0802", DpShTOT.ToString("0.0"), DpShMin.ToString("0.0"), 30);
                if (DpShTOT > DpShMax) sErrMsg = cExceptions.FormatMessage(sErrMsg, "W0825", DpShTOT.ToString("0.0"), DpShMax.ToString("0.0"), 30);
            }
        }

        /// <summary>
        /// Sums three terms into twDP.Shell: crossflow over Nb-1 baffle spaces, window flow at
        /// every baffle, and the two end zones. The crossflow and end-zone terms are each scaled by
        /// the leakage factor RL and the fixed factors RB and RS.
        /// </summary>
        private static void CalculateDPSHELL_LevequeSQD(
          bool boFinnedTube, double wWV, cFluidPP twPhysProp, double FluidViscosityWall,
          double ProcessFlag, double NPasses, double TubeDisposition, cTUBEData tTube, cSHELLData tShell,
          cBUNDLEData tModel, cBAFFLEData tBaffle, cNozzle tNozzle, CDpData twDP, ref long lngErr, ref string sErrMsg)
        {
            double ViscRatio = -1.0000000409184788E+35;
            double RL;
            double RB;
            double RS;
            double ff = -1.0000000409184788E+35;
            double FFi = -1.0000000409184788E+35;
            double FFiCentralLine = -1.0000000409184788E+35;
            double LvMax = -1.0000000409184788E+35;
            double FFiSideWindowsLine = -1.0000000409184788E+35;
            double NW = -1.0000000409184788E+35;
            double NWx = -1.0000000409184788E+35;
            double dblRho = -1.0000000409184788E+35;
            double dblG = -1.0000000409184788E+35;
            double dblMu = -1.0000000409184788E+35;
            double WDP = -1.0000000409184788E+35;
            double dblFS = -1.0000000409184788E+35;
            double dblFP = -1.0000000409184788E+35;
            double dblFQ = -1.0000000409184788E+35;

            lngErr = 0;

            dblRho = twPhysProp.ROL;
            dblMu = twPhysProp.MUL;
            ViscRatio = FluidViscosityWall / dblMu;
            dblG = wWV * dblRho;

            // These are the crossflow mass flux over Sm, the window flux over the geometric mean
            // of Sm and Sw, and the window velocity. The shell Reynolds number comes from the
            // crossflow flux and Dreq.
            twDP.ShellwG = dblG / tModel.tGeo.Sm;
            twDP.ShellwGw = dblG / Math.Sqrt(tModel.tGeo.Sm * tModel.tGeo.Sw);
            twDP.ShellVw = dblG / tModel.tGeo.Sw / dblRho;
            twDP.ShellREs = twDP.ShellwG * tModel.tGeo.Dreq / dblMu;

            double dblVQ = wWV / tModel.tGeo.SEmpty;

            dblFP = tModel.tGeo.prpp;
            dblFQ = tModel.tGeo.prpl;
            dblFS = tModel.tGeo.prdg;

            // The threshold is 0.5*sqrt(2*FP+1). For example, FP 1.25 gives 0.935, so FQ 0.9 takes
            // the first branch, which uses FS in both the velocity and the exponent and counts one
            // tube fewer per crossflow row.
            double dbl = 0.5 * Math.Sqrt(2.0 * dblFP + 1.0);
            if (dblFQ < dbl)
            {
                twDP.ShellVs = dblVQ * dblFP / (2.0 * (dblFS - 1.0));
                // dblMu no longer holds viscosity from here on. It carries FS or FP to the power
                // 1.6 and is passed as d to GetDpShId, where it divides the laminar term.
                // ViscRatio was computed earlier, so it keeps the real viscosity.
                dblMu = Math.Pow(dblFS, 1.6);
                NW = tModel.tGeo.Ntcc - 1.0;
            }
            else
            {
                twDP.ShellVs = dblVQ * dblFP / (dblFP - 1.0);
                dblMu = Math.Pow(dblFP, 1.6);
                NW = tModel.tGeo.Ntcc;
            }

            RL = Get_RL(tModel.tGeo.Ssb, tModel.tGeo.Stb, tModel.tGeo.Sm, ref lngErr, ref sErrMsg);
            if (lngErr > 0) return;
            // RB and RS are fixed constants, not derived from the bundle geometry.
            RB = 0.7;
            RS = 0.6;
            twDP.ShellI = GetDpShId(twDP.ShellREs, twDP.ShellwG, tBaffle.Lbc,
                         dblFP, dblFQ, dblMu, dblRho, NW, ViscRatio, ref lngErr, ref sErrMsg);
            if (lngErr > 0) return;
            twDP.ShellC = twDP.ShellI * (tBaffle.Nb - 1.0) * RB * RL * RS;


            LvMax = 2.3;

            WDP = 0.24;
            // FluidViscosityWall is reused to hold the area ratio Sw/Sm, so FFi becomes
            // sqrt(Sm/Sw). The window term then raises the window flux to the power 2.3 instead of
            // 2.
            FluidViscosityWall = tModel.tGeo.Sw / tModel.tGeo.Sm;

            FFi = Math.Pow(1.0 / FluidViscosityWall, 0.5);
            twDP.ShellW = tBaffle.Nb * Math.Pow(twDP.ShellwGw, LvMax) / dblRho * RB * WDP * RL * FFi;
            // Both end zones default to the ideal crossflow drop, which holds when the inlet and
            // outlet spacings equal the central spacing Lbc.
            FFiCentralLine = twDP.ShellI;
            FFiSideWindowsLine = twDP.ShellI;
            NWx = NW;

            // If the inlet and outlet spacings differ, each end zone is recomputed with its own
            // spacing, but only where that spacing differs from Lbc. If they are equal to each
            // other but differ from Lbc, one computation serves both zones. All spacing
            // comparisons use six-decimal rounding.
            if (Math.Round(tBaffle.Lbo - tBaffle.Lbi, 6) != 0.0)
            {
                if (Math.Round(tBaffle.Lbc - tBaffle.Lbi, 6) != 0.0)
                {
                    FFiCentralLine = -1.0000000409184788E+35;
                    FFiCentralLine = GetDpShId(twDP.ShellREs, twDP.ShellwG, tBaffle.Lbc, dblFP, dblFQ, dblMu, dblRho, NWx, ViscRatio, ref lngErr, ref sErrMsg, tBaffle.Lbi);
                    if (lngErr > 0) return;
                }
                if (Math.Round(tBaffle.Lbc - tBaffle.Lbo, 6) != 0.0)
                {
                    FFiSideWindowsLine = -1.0000000409184788E+35;
                    FFiSideWindowsLine = GetDpShId(twDP.ShellREs, twDP.ShellwG, tBaffle.Lbc, dblFP, dblFQ, dblMu, dblRho, NWx, ViscRatio, ref lngErr, ref sErrMsg, tBaffle.Lbo);
                    if (lngErr > 0) return;
                }
            }
            else if (Math.Round(tBaffle.Lbc - tBaffle.Lbi, 6) != 0.0)
            {
                FFiCentralLine = -1.0000000409184788E+35;
                FFiSideWindowsLine = -1.0000000409184788E+35;
                FFiCentralLine = GetDpShId(twDP.ShellREs, twDP.ShellwG, tBaffle.Lbc, dblFP, dblFQ,
                            dblMu, dblRho, NWx, ViscRatio, ref lngErr, ref sErrMsg, tBaffle.Lbi);
                if (lngErr > 0) return;
                FFiSideWindowsLine = FFiCentralLine;
            }

            twDP.ShellE = (FFiCentralLine + FFiSideWindowsLine) * RB * RL * RS;
            twDP.Shell = twDP.ShellC + twDP.ShellW + twDP.ShellE;
            twDP.Shell_RB = RB;
            twDP.Shell_RL = RL;
            twDP.Shell_RS = RS;
            twDP.ff = ff;
            twDP.Bend = 0.0;

        }

        private void CalculateDPSHELL_BellDelaware()
        {
        }

        private void CalculateDPSHELL_WillsJohnston()
        {
        }

        /// <summary>
        /// Returns exp(-1.33*(1+r)*R^(0.8-0.15*(1+r))), where R=(Ssb+Stb)/Sm and r=Ssb/(Ssb+Stb).
        /// For example, Ssb=Stb=0.01 and Sm=0.1 give R=0.2, r=0.5, exponent 0.575 and a result of
        /// about 0.45. lngErr is always cleared.
        /// </summary>
        private static double Get_RL(double Ssb, double Stb, double Sm, ref long lngErr, ref string sErrMsg)
        {
            lngErr = 0;
            double Rss = (Ssb + Stb) / Sm;
            double dblaux   = Ssb / (Ssb + Stb);
            double dblexpo = (-0.15 * (1.0 + dblaux)) + 0.8;
            return Math.Exp(-1.33 * (1.0 + dblaux) * Math.Pow(Rss, dblexpo));
        }


        private static double Get_FFi()
        {
            return (-1.0000000409184788E+35);
        }

        /// <summary>
        /// Blends a laminar term, strD with the viscosity ratio raised to the power tau, and a
        /// turbulent term, dblbuu with the ratio raised to 0.14. The turbulent part is weighted by
        /// 1-e^(-(Re+200)/1000), so Re=1000 gives a weight of about 0.70, and the weight approaches
        /// 1 as Re grows.
        /// </summary>
        private static double Get_FFi_SQD(double a, double b, double d, double Re, double ViscRatio, ref long lngErr, ref string sErrMsg)
        {
            double dblbuu = 0;
            double tauBundle;
            double tau;

            double strA;
            double strB;
            double strD;
            double numHeat;

            double FFi;

            lngErr = 0;

            strA = 2.5 + 1.2 / Math.Pow((a - 0.85), 1.08) + 0.4 * Math.Pow((b / a - 1.0), 3.0) - 0.01 * Math.Pow((a / b - 1.0), 3.0);
            strB = Math.Pow(Re, (1.0 / 4.0));
            dblbuu = strA / strB;

            strA = 879.645943005142 * (Math.Pow(Math.Pow(b, (1.0 / 2.0)) - 0.6, 2.0) + 0.75);
            strB = 1.0 * (4.0 * a * b - Math.PI);
            strD = strA / strB / d / Re;

            tauBundle = (4.0 * a * b / Math.PI - 1.0) * Re;
            tau = 0.57 / Math.Pow(tauBundle, (1.0 / 4.0));

            numHeat = Math.Pow(ViscRatio, tau);
            FFi = strD * numHeat;


            strB = 0;
            strB = (dblbuu + strB) * Math.Pow(ViscRatio, 0.14) * (1.0 - Math.Pow(Math.E, ((0 - (Re + 200.0)) / 1000.0)));
            FFi = FFi + strB;

            return FFi;
        }

        /// <summary>
        /// Passing Lbx scales the Reynolds number and mass flux by Lbc/Lbx for an end zone. For
        /// example, Lbc 0.4 and Lbx 0.5 multiply both by 0.8. A negative Lbx, including the
        /// default, or one equal to Lbc keeps the crossflow values. The coefficient then multiplies
        /// G²/(2ρ) and the number of rows.
        /// </summary>
        private static double GetDpShId(double REc, double wGc, double Lbc,
                        double prpr, double prpl, double d, double Dens,
                        double NWx, double ViscRatio, ref long lngErr, ref string sErrMsg, double Lbx = -1.0000000409184788E+35)
        {
            double FFi = -1.0000000409184788E+35;
            double intPoi2 = -1.0000000409184788E+35;
            double dblReBm = -1.0000000409184788E+35;
            double dblGx = -1.0000000409184788E+35;


            if (Lbx < 0.0)
            {
                dblReBm = REc;
                dblGx = wGc;
            }
            else if (Math.Round(Lbc - Lbx, 6) != 0.0)
            {
                dblReBm = REc * Lbc / Lbx;
                dblGx = wGc * Lbc / Lbx;
            }
            else
            {
                dblReBm = REc;
                dblGx = wGc;
            }

            intPoi2 = Get_FFi_SQD(prpr, prpl, d, dblReBm, ViscRatio, ref lngErr, ref sErrMsg);
            if (lngErr > 0) return FFi;

            FFi = intPoi2 * (Math.Pow(dblGx, 2.0) / Dens / 2.0) * NWx;
            return FFi;
        }
    }
}
