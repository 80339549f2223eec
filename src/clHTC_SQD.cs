/*
 * Estimates the shell-side heat transfer coefficient for a square-pitch bundle and writes it into
 * a cHTCData record. CalcHTCSh_SQD derives a bundle velocity and Reynolds number with the same
 * pitch test as the pressure-drop code. It then forms a friction-style coefficient and a cube-root
 * Nusselt-type term, and multiplies that term by correction factors. The corrections come from a
 * mass-flux polynomial and a shell-diameter step table, plus a fixed end-zone factor.
 */
using System;
using clUtilities;
using clDeclare;

namespace clShell
{
    using System;

    class cHTC_Lq
    {
        public static void CalcHTCSh_Lq(cFluidPP twPhysProp,// in
                         ref long lngErr)
        {
            lngErr = 0;
            double dblVisc = twPhysProp.CPL * twPhysProp.MUL / twPhysProp.CTL;
            double dblViscW = twPhysProp.CPLw * twPhysProp.MULw / twPhysProp.CTLw;
        }
    }

    class cHTC_Lq_SQD
    {
		/// <summary>
		/// twPhysProp must supply both bulk and wall values of CPL, MUL and CTL, because their
		/// Prandtl-style ratio sets the viscosity correction. Any exception is passed to
		/// cExceptions.ManageError, and tAlfa is left unchanged.
		/// </summary>
		public static void CalcHTCSh_SQD(
		  double shVFR, //in
		  cFluidPP twPhysProp, double dshi, cBUNDLEData tModel, //in
          cHTCData tAlfa, //out
		  ref long lngErr, ref string sErrMsg)
		{
			double prpp = -1.0000000409184788E+35;
			double prpl = -1.0000000409184788E+35;
			double prdg = -1.0000000409184788E+35;
			double LvMax = -1.0000000409184788E+35;
			double FFe = -1.0000000409184788E+35;
			double RL = -1.0000000409184788E+35;
			double RB = -1.0000000409184788E+35;
			double RS = -1.0000000409184788E+35;
			double d;
			double Re;
			double ViscRatio;
			double Nux;
			double Jc;
			double Jw;
			double Jbec;
			double VQ;
			double NWx;
			double vs;
			string strFunctionName = "CalcHTCSh_SQD";
			lngErr = 0;
			try
			{
				double dblG = shVFR * twPhysProp.ROL;
				VQ = shVFR / tModel.tGeo.SEmpty;
				prpp = tModel.tGeo.prpp;
				prpl = tModel.tGeo.prpl;
				prdg = tModel.tGeo.prdg;
				double dbl = (1.0 / 2.0) * Math.Sqrt(2 * prpp + 1);

				// Heating viscosity ratio correction factor (0.140 is actually equal to 0.1405)
				ViscRatio = Math.Pow(twPhysProp.CPL * twPhysProp.MUL / twPhysProp.CTL / (twPhysProp.CPLw * twPhysProp.MULw / twPhysProp.CTLw), 0.140);

				if (prpl < dbl)
				{
					vs = VQ * prpp / (2 * (prdg - 1));
					LvMax = Math.Pow(prdg, 1.6);
				}
				else
				{
					vs = VQ * prpp / (prpp - 1);
					LvMax = Math.Pow(prpp, 1.6);
				}
				// The mass flow is divided by the geometric mean of the window and crossflow areas
				// before being passed to Get_JW.
				d = Math.Pow(tModel.tGeo.Sw * tModel.tGeo.Sm, 0.5);
				dblG = dblG / d;

				FFe = 0;


				Re = twPhysProp.ROL * vs * tModel.tGeo.Dreq / twPhysProp.MUL;
				Nux = (2.5 + 1.2 / Math.Pow((prpp - 0.85), 1.08) + 0.4 * Math.Pow((prpl / prpp - 1.0), 3.0) - 0.01 * Math.Pow((prpp / prpl - 1.0), 3.0)) / Math.Pow(Re, (1.0 / 4.0));
				double FFiCentralLine = 879.645943005142 * (Math.Pow(Math.Pow(prpl, (1.0 / 2.0)) - 0.6, 2.0) + 0.75) / (LvMax * (4.0 * prpp * prpl - Math.PI) * Re) + Nux * (1.0 - Math.Pow(Math.E, (1.0 - (Re + FFe))));

				double dbldt0 = 0.5; //porcentagem de corte do baffle
				double aa = FFiCentralLine * dbldt0;

				// Takes the cube root of coefficient times Re², times Dh/LLvq and times the
				// viscosity ratio. Multiplying by CTL/Dreq then turns it into a coefficient.
				double RS1a = 0.403755 * Math.Pow((aa * Math.Pow(Re, 2.0) * tModel.tGeo.Dh / tModel.tGeo.LLvq), (1.0 / 3.0)) * Math.Pow(ViscRatio, (1.0 / 3.0));
				RS1a = RS1a * twPhysProp.CTL / tModel.tGeo.Dreq;
				Jc = Get_JW(dblG, ref lngErr, ref sErrMsg);

				if (lngErr > 0) return;

				Jw = Get_JTOT(dshi, ref lngErr, ref sErrMsg);

				if (lngErr > 0) return; 

				Jbec = 1.1;
				tAlfa.HTCsh = RS1a * Jw * Jc * Jbec;
				// Lq_Jtot receives the shell-diameter factor and Lq_Jw the mass-flux factor.
				tAlfa.Lq_Jtot = Jw;
				tAlfa.Lq_Jw = Jc;
				tAlfa.Lq_Jbec = Jbec;
			}
			catch (Exception ex)
			{
				cExceptions.ManageError(strFunctionName, ex, ref lngErr, ref sErrMsg);
			}
		}


        /// <summary>
        /// A cubic in the mass flux that starts at about 0.999 at zero flux and changes with flux
        /// through the negative quadratic and cubic terms.
        /// </summary>
        private static double Get_JW(double dblGw, ref long lngErr, ref string sErrMsg)
        {
            lngErr = 0;
            return (-2.51e-12 * Math.Pow(dblGw, 3.0) - 4.51515e-09 * Math.Pow(dblGw, 2.0) + 3.61111111e-06 * dblGw + 999.12121212118e-03);
        }
        /// <summary>
        /// Step table on the shell diameter in metres; for example, 0.30 falls in the band below
        /// 0.33 and gives 0.925. Values from 0.468 up to where three-decimal rounding still equals
        /// 0.468 give 0.85, and anything larger returns 0.0.
        /// </summary>
        private static double Get_JTOT(double dblDsi, ref long lngErr, ref string sErrMsg)
        {
            double dblJt = 0.0;
            lngErr = 0;

					if (dblDsi < 18.74e-02)
						dblJt = 0.96;
					else if (dblDsi < 23.40e-02)
						dblJt = 0.952;
					else if (dblDsi < 28.00e-02)
						dblJt = 0.942;
					else if (dblDsi < 33.00e-02)
						dblJt = 0.925;
					else if (dblDsi < 37.50e-02)
						dblJt = 0.905;
					else if (dblDsi < 42.16e-02)
						dblJt = 0.880;
					else if (dblDsi < 46.80e-02)
						dblJt = 0.865;
					else if (Math.Round(dblDsi - 46.80e-02, 3) == 0)
						dblJt = 0.850;
          return dblJt;
        }

    }
    class cHTC_VDI
    {

    }

}
