/*
 * Computes the shell-side heat transfer coefficient as an ideal crossflow value multiplied by five
 * correction factors. CalcHTCSh_BD forms the crossflow mass flux and Reynolds number from
 * tModel.tGeo, takes a j factor from Get_Ji, and applies the Prmu and wall-viscosity terms. It
 * then multiplies by JC, JL, JB, JR and JS and stores the result and every factor in tAlfa.
 * cSHELLData and cSHELLFlags hold shell inputs as plain fields.
 */
using System;
using clUtilities;
using clDeclare;
using clPhysProp;
using clTubes;

namespace clShell
{
    /// <summary>
    /// Calculus of the following pararmeters on the SHELL SIDE
    ///  Heat Transfer Coefficient for the SHELL SIDE (H shell)
    /// </summary>
    class cHTC_BD
    {       
        /// <summary>
        /// Reads Sm, Dreq, Fc, Ssb, Stb, Sb, Ntcc and Ntcw from tModel.tGeo and Bc, Nb, Lbc, Lbi
        /// and Lbo from tBaffle, so the geometry must be computed first. If any step leaves lngErr
        /// above 0, the method returns before tAlfa is written.
        /// </summary>
        public static void CalcHTCSh_BD(double shVFR, bool boFinnedTube, cFluidPP twPhysProp, int TubeDisposition, cSHELLData tShell, cBUNDLEData tModel, cBAFFLEData tBaffle, cHTCData tAlfa, ref long lngErr, ref string sErrMsg)
        {

            double wHTCsh = (-1.0000000409184788e35d);
            double wJi = (-1.0000000409184788e35d);
            double wJC = (-1.0000000409184788e35d);
            double wJL = (-1.0000000409184788e35d);
            double wJB = (-1.0000000409184788e35d);
            double wJR = (-1.0000000409184788e35d);
            double wJS = (-1.0000000409184788e35d);
            double wN = (-1.0000000409184788e35d);
            //
            double REs;
            double ShFR = (-1.0000000409184788e35d);
            double LtpL = (-1.0000000409184788e35d);
            //
            double wlambda = (-1.0000000409184788e35d);

            //
            LtpL = tShell.Ltp;
            // Example: 0.01 m³/s × 1000 kg/m³ / 0.05 m² gives 200 kg/(m²·s). With Dreq = 0.03 and
            // MUL = 0.001 this gives REs = 6000.
            ShFR = shVFR * twPhysProp.ROL / tModel.tGeo.Sm; //cross-flow mass flux (kg/m2.s)
            REs = ShFR * tModel.tGeo.Dreq / twPhysProp.MUL;
            //
            wJi = Get_Ji(LtpL, tModel.tGeo.Dreq, REs, boFinnedTube, TubeDisposition, ref lngErr, ref sErrMsg);
            if (lngErr > 0L)
                return;
            //
            wlambda = Math.Pow(twPhysProp.MUL / twPhysProp.MULw, 0.14d);
            wHTCsh = wJi * twPhysProp.CPL * ShFR * Math.Pow(twPhysProp.Prmu, -2.0d / 3.0d) * wlambda;
            //
            //
            wJC = Get_JC(tModel.tGeo.Fc, tBaffle.Bc, ref lngErr, ref sErrMsg);
            if (lngErr > 0L)
                return;      
            
            wJL = Get_JL(tModel.tGeo.Ssb, tModel.tGeo.Stb, tModel.tGeo.Sm, ref lngErr, ref sErrMsg);
            if (lngErr > 0L)
                return;
            
            wJB = Get_JB(tModel.tGeo.Sb, tModel.tGeo.Sm, REs, tModel.Nss, tModel.tGeo.Ntcc, ref lngErr, ref sErrMsg);
            if (lngErr > 0L)
                return;
            
            wJR = Get_JR(tModel.tGeo.Ntcc, tModel.tGeo.Ntcw, tBaffle.Nb, REs, ref lngErr, ref sErrMsg);
            if (lngErr > 0L)
                return;
            
            wJS = Get_JS(tBaffle.Nb, tBaffle.Lbc, tBaffle.Lbi, tBaffle.Lbo, REs, ref lngErr, ref sErrMsg);
            if (lngErr > 0L)
                return;
            //
            wN = wJC * wJL * wJB * wJR * wJS;
            //
            tAlfa.HTCsh = wHTCsh * wN;
            //
            tAlfa.BD_JB = wJB;
            tAlfa.BD_JC = wJC;
            tAlfa.BD_JL = wJL;
            tAlfa.BD_JR = wJR;
            tAlfa.BD_JS = wJS;
            tAlfa.BD_Ji = wJi;
        }


        /// <summary>
        /// Picks four constants by TubeDisposition (1 to 4) and Reynolds band, then returns
        /// umu·Ai[0]·(1.33/(Ltp/Dreq))^m·REs^Ai[1], where m = Ai[2]/(1 + 0.14·REs^Ai[3]). Any other
        /// disposition leaves Ai all zero, so m = 0 and the result is 0.
        /// </summary>
        private static double Get_Ji(double Ltp, double Dreq, double REs, bool boFinnedTube, int TubeDisposition, ref long lngErr, ref string sErrMsg)
        {
            double y = 0.0d;

            double umu = 1.0d; //viscosity ratio eq. 3.66
            double[] Ai = new double[4];

            double m = (-1.0000000409184788e35d); //from Table 3.18
            const string ModName = "Get_Ji";
            try
            {
                //initialize local variables
                lngErr = 0L;
                
                if (boFinnedTube)
                {
                    sErrMsg = "HTC calculation for Finned tube is not implemented";
                    if (REs < 1000.0d)
                    {
                       // For finned tubes below REs 1000, a quadratic replaces umu = 1; REs = 500
                       // gives about 0.929. The finned flag overwrites sErrMsg whatever REs is.
                       umu = -5.83886E-07d * Math.Pow(REs, 2.0d) + 0.0010171d * REs + 0.566608d; //Table 3.16 FWE - finned tubes
                    }
                }

                // The comparison goes through decimal rounding, and only exact integers 1 to 4
                // select a table.
                decimal decVal = (decimal)TubeDisposition;
                if (Math.Round(decVal - new decimal(1), 3, MidpointRounding.AwayFromZero) == 0) // Plain, inline
                {
                    // Each band includes its lower bound, so REs = 1000 uses the first row.
                    if (REs >= 1000.0d)
                    {
                        Ai = new double[] { 0.321d, -0.388d, 1.45d, 0.519d };
                    }
                    else if (REs >= 100.0d)
                    {
                        Ai = new double[] { 0.593d, -0.477d, 1.45d, 0.519d };
                    }
                    else if (REs >= 10.0d)
                    {
                        Ai = new double[] { 1.36d, -0.657d, 1.45d, 0.519d };
                    }
                    else
                    {
                        Ai = new double[] { 1.4d, -0.667d, 1.45d, 0.519d };
                    }
                }
                else if (Math.Round(decVal - new decimal(2), 3, MidpointRounding.AwayFromZero) == 0) // Plain, staggered
                {
                    if (REs >= 10000.0d)
                    {
                        Ai = new double[] { 0.37d, -0.395d, 1.187d, 0.37d };
                    }
                    else if (REs >= 1000.0d)
                    {
                        Ai = new double[] { 0.107d, -0.266d, 1.187, 0.37 };
                    }
                    else if (REs >= 100.0d)
                    {
                        Ai = new double[] { 0.408d, -0.46d, 1.187d, 0.37d };
                    }
                    else if (REs >= 10.0d)
                    {
                        Ai = new double[] { 0.9d, -0.631d, 1.187d, 0.37d };
                    }
                    else
                    {
                        Ai = new double[] { 0.97d, -0.667d, 1.187d, 0.37d };
                    }
                }
                else if (Math.Round(decVal - new decimal(3), 3, MidpointRounding.AwayFromZero) == 0) // Continuous H-Serrated, inline
                {
                    if (REs >= 1000.0d)
                    {
                        Ai = new double[] { 0.37d, -0.396d, 1.93d, 0.5d };
                    }
                    else if (REs >= 100.0d)
                    {
                        Ai = new double[] { 0.73d, -0.5d, 1.93d, 0.5d };
                    }
                    else if (REs >= 10.0d)
                    {
                        Ai = new double[] { 0.498d, -0.656d, 1.93d, 0.5d };
                    }
                    else
                    {
                        Ai = new double[] { 1.55d, -0.667d, 1.93d, 0.5d };
                    }
                }
                else if (Math.Round(decVal - new decimal(4), 3, MidpointRounding.AwayFromZero) == 0) // Continuous H-Serrated, staggered
                {
                    if (REs >= 1000.0d)
                    {
                        Ai = new double[] { 0.37d, -0.402d, 3.2d, 0.6d };
                    }
                    else if (REs >= 100.0d)
                    {
                        Ai = new double[] { 0.645d, -0.482d, 3.2d, 0.6d };
                    }
                    else if (REs >= 10.0d)
                    {
                        Ai = new double[] { 1.371d, -0.646d, 3.2d, 0.6d };
                    }
                    else
                    {
                        Ai = new double[] { 1.45d, -0.667d, 3.2d, 0.6d };
                    }
                }

                //
                m = Ai[2] / (1.0d + 0.14d * Math.Pow(REs, Ai[3]));
               
                // Example: disposition 1, REs = 5000 and Ltp/Dreq = 1.33 give m ≈ 1.45/12.63 ≈
                // 0.115, a pitch term of 1 and REs^−0.388 ≈ 0.0367, so y ≈ 0.0118.
                y = umu * (Ai[0] * (Math.Pow(1.33d / ((Ltp / Dreq)), m) * Math.Pow(REs, Ai[1])));

                return y;
            }
            catch (Exception ex)
            {
                cExceptions.ManageError(ModName, ex, ref lngErr, ref sErrMsg);
                return y;
            }
        }

        /// <summary>
        /// Depends only on the crossflow share, and Bc is not used. Fcr = 0.6 gives 0.982, and Fcr
        /// = 1 gives 1.27.
        /// </summary>
        private static double Get_JC(double Fcr, double Bc, ref long lngErr, ref string sErrMsg)
        {
            //Initialize output variables
            lngErr = 0L;
            //
            return (0.55d + 0.72d * Fcr); //Kn3.36
        }

        /// <summary>
        /// The shell-to-baffle share Ssb/(Ssb + Stb) weights the constant term, and the total
        /// leakage over Sm drives the exponential. Example: Ssb = 0 and Stb/Sm = 0.1 give 0.44 +
        /// 0.56·e^−0.22 ≈ 0.889.
        /// </summary>
        private static double Get_JL(double Ssb, double Stb, double Sm, ref long lngErr, ref string sErrMsg)
        {
            double temp01 = (-1.0000000409184788e35d);
            double wTot = (-1.0000000409184788e35d);
            lngErr = 0L;
            //
            wTot = (Ssb + Stb) / Sm;
            temp01 = Ssb / (Ssb + Stb);
            return (0.44d * (1.0d - temp01) + (1.0d - 0.44d * (1.0d - temp01)) * Math.Exp((-2.2d * wTot))); //Kn3.38
        }

        /// <summary>
        /// Returns 1 when Nss/Ntcc ≥ 0.5. Otherwise it returns exp(−C·Sb/Sm·(1 −
        /// (2·Nss/Ntcc)^(1/3))), with C = 1.35 up to REs 100 and 1.25 above. Example: Sb/Sm = 0.2
        /// and Nss/Ntcc = 0.125 give e^−0.0925 ≈ 0.912.
        /// </summary>
        private static double Get_JB(double Sb, double Sm, double REs, double Nss, double Ntcc, ref long lngErr, ref string sErrMsg)
        {
            double res1 = (-1.0000000409184788e35d);
            double temp01 = (-1.0000000409184788e35d);
            double temp02 = (-1.0000000409184788e35d);
            double temp04 = (-1.0000000409184788e35d);
            lngErr = 0L;
            //calc Res over Sm [m^2]
            temp01 = (Sb / Sm);
            temp02 = Nss / Ntcc;
            if (temp02 < 0.5d)
            {
                if (REs <= 100.0d)
                {
                    temp04 = 1.35d;
                }
                else
                {
                    temp04 = 1.25d;
                }
                res1 = Math.Exp(-temp04 * temp01 * (1.0d - Math.Pow((2.0d * temp02), 1.0d / 3.0d)));
            }
            else
            {
                res1 = 1.0d;
            }
            //
            return res1;
        }

        /// <summary>
        /// The exponent is 1 − m, with m = 1/3 below REs 100 and 0.6 otherwise, and end spans equal
        /// to Lbc give exactly 1. Example: Nb = 10 and Lbi/Lbc = Lbo/Lbc = 1.5 give (9 +
        /// 2·1.176)/12 ≈ 0.946.
        /// </summary>
        private static double Get_JS(double Nb, double Lbc, double Lbi, double Lbo, double REs, ref long lngErr, ref string sErrMsg)
        {
            double m = (-1.0000000409184788e35d);
            //Initialize output variables
            lngErr = 0L;
            //
            if (REs < 100.0d)
            {
                m = 1.0d / 3.0d;
            }
            else
            {
                m = 0.6d;
            }
            //
            return (((Nb - 1.0d) + (Math.Pow((Lbi / Lbc), (1.0d - m))) + (Math.Pow((Lbo / Lbc), (1.0d - m)))) / ((Nb - 1.0d) + (Lbi / Lbc) + (Lbo / Lbc))); //Kn3.41
        }

        /// <summary>
        /// Up to REs 20 the result is 1.51/((Ntcc + Ntcw)(Nb + 1))^0.18, above 100 it is 1, and in
        /// between it blends linearly and stays continuous. At REs 60 it lies halfway between the
        /// two. Example: (10 + 5)·11 = 165 gives 0.602.
        /// </summary>
        private static double Get_JR(double Ntcc, double Ntcw, double Nb, double REs, ref long lngErr, ref string sErrMsg)
        {
            double arg = (-1.0000000409184788e35d);
            double res1 = (-1.0000000409184788e35d);
            double res = (-1.0000000409184788e35d);
            //Initialize output variables
            lngErr = 0L;
            //
            arg = (Ntcc + Ntcw) * (Nb + 1.0d);
            //calc arg = (Ncc + Nc1)*(N+1) ; Kn3.42
            res1 = 1.51d / Math.Pow(arg, 0.18d);
            // 
            if (REs <= 20.0d)
            {
                res = res1;
            }
            else if ((REs > 20.0d) & (REs <= 100.0d))
            {
                res = res1 + (((20.0d - REs) / (100.0d - 20.0d)) * (res1 - 1.0d));
            }
            else
            {
                res = 1.0d;
            }
            //
            return res;
        }


    }

    /// <summary>
    /// Get_GeoDataSh uses Dsi for the baffle cut and window areas, and Rsh in the window-area
    /// correction. Get_Ji uses Ltp as Ltp/Dreq.
    /// </summary>
    public class cSHELLData
    {
        public double Dsi; //SHELL INTERNAL DIAMETER (DIAMETER OF THE SHELL)                       7
        public double PPTpitch; //PARALLEL PITCH (tubes are disposed in a parallel configuration) 12
        public double PLTpitch; //PERPENDICULAR PITCH (tubes are disposed in a square or triangular configuration"   13
        public double Ltp;
        public double Rsh;
    }

    /// <summary>
    /// Get_Ji accepts TubeDisposition values 1 to 4.
    /// </summary>
    public class cSHELLFlags
    {
        public int UTube;             //ID of the required sizing
        public int FlowType;          //1: Y_UPSTREAM_COND AND Y_CAPILL_LIMIT AND Y_OVERFILL_LIMIT AND Y_VAPOR_DP_LIMIT || 2: Y_UPSTREAM_COND AND Y_CAPILL_LIMIT AND Y_SHELL_DP_LIMIT || 3: C_FILM
        public int TubeDisposition;   //Configuration of the tubes 1: //In line 2: Staggered
        public int HTCsh;             //ID of the HTC calculation method
        public double DpShell;        //Pressure drop calculation
        public int iConfiguration;
    }
}
