using System;

namespace clNozzle
{
    /// <summary>
    /// Shell-side nozzle data. velOut and GOut are written by cNozDp.GetDpNozSQD.
    /// </summary>
    public class cNozzle
    {
        /// <summary>
        /// Nozzle inside diameter (m)
        /// </summary>
        public double Din;
        /// <summary>
        /// Velocity in the outlet nozzle (m/s)
        /// </summary>
        public double velOut;
        /// <summary>
        /// Mass flux in the outlet nozzle (kg/s.m2)
        /// </summary>
        public double GOut;
        /// <summary>
        /// Maximum nozzle velocity (m/s)
        /// </summary>
        public double velMax;
    }

    /// <summary>
    /// Nozzle pressure drop.
    /// </summary>
    public class cNozDp
    {
        /// <summary>
        /// Returns the nozzle loss as one velocity head, GOut^2 / (2 ro), in Pa. G is the mass flow
        /// (kg/s), ro the density (kg/m3) and mu the viscosity (Pa.s). It sets tNozzle.GOut and
        /// tNozzle.velOut.
        /// </summary>
        public static double GetDpNozSQD(cNozzle tNozzle, double G, double ro, double mu, ref long lngErr, ref string sErrMsg)
        {
            tNozzle.GOut = G / (Math.PI * Math.Pow(tNozzle.Din, 2.0d) / 4.0d);
            tNozzle.velOut = tNozzle.GOut / ro;
            return Math.Pow(tNozzle.GOut, 2.0d) / (2.0d * ro);
        }
    }
}
