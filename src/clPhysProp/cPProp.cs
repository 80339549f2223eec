using System;
using clUtilities;

namespace clPhysProp
{
    /// <summary>
    /// Physical properties of liquid water (fluid code 1), from published correlations valid for
    /// 0 to 100 °C:
    ///  density: Kell (1975), J. Chem. Eng. Data 20, 97;
    ///  viscosity: Vogel equation, mu = 2.414e-5 * 10^(247.8 / (T - 140)) Pa.s, T in K;
    ///  specific heat: Jamieson et al. (1969) at zero salinity, as given by Sharqawy et al. (2010);
    ///  thermal conductivity: Ramires et al. (1995), J. Phys. Chem. Ref. Data 24, 1377.
    /// </summary>
    public class cPProp
    {
        /// <summary>
        /// Returns one property of water at Temp (°C): "DenL" density (kg/m3) or "ViscL" viscosity
        /// (cP). Another name sets lngErr to 500000 and returns the not-set value.
        /// </summary>
        public double GetOnePP(string sProp, double Temp, double Press, double Quality, short flag, ref long lngErr, ref string sErrMsg)
        {
            switch (sProp)
            {
                case "DenL":
                    return WaterDensity(Temp);
                case "ViscL":
                    return WaterViscosity(Temp);
                default:
                    cExceptions.ManageError("GetOnePP", new ArgumentException("property " + sProp + " is not available"), ref lngErr, ref sErrMsg);
                    return (-1.0000000409184788e35d);
            }
        }

        /// <summary>
        /// For fluid code 1 gives flSH a new array: [0] density (kg/m3), [1] specific heat
        /// (J/kg.K), [2] conductivity (W/m.K), [3] viscosity (cP), [5] freezing point (°C); [4]
        /// stays 0. Another code sets lngErr to 500000 and leaves flSH as it was.
        /// </summary>
        public void CalcSPh(float FluidCode, float Temp, ref double[] flSH, short flag, ref long lngErr, ref string sErrMsg)
        {
            if (Math.Round(FluidCode - 1.0d, 3) != 0)
            {
                cExceptions.ManageError("CalcSPh", new ArgumentException("fluid code " + FluidCode + " is not available"), ref lngErr, ref sErrMsg);
                return;
            }
            flSH = new double[6];
            flSH[0] = WaterDensity(Temp);
            flSH[1] = WaterSpecificHeat(Temp);
            flSH[2] = WaterConductivity(Temp);
            flSH[3] = WaterViscosity(Temp);
            flSH[5] = 0.0d;
        }

        // Kell (1975), t in °C, kg/m3
        private static double WaterDensity(double t)
        {
            return (999.83952d + 16.945176d * t - 7.9870401e-3d * Math.Pow(t, 2.0d) - 46.170461e-6d * Math.Pow(t, 3.0d)
                + 105.56302e-9d * Math.Pow(t, 4.0d) - 280.54253e-12d * Math.Pow(t, 5.0d)) / (1.0d + 16.879850e-3d * t);
        }

        // Vogel equation, cP
        private static double WaterViscosity(double t)
        {
            return 2.414e-5d * Math.Pow(10.0d, 247.8d / (t + 273.15d - 140.0d)) * 1000.0d;
        }

        // Jamieson et al. (1969) at zero salinity, J/kg.K
        private static double WaterSpecificHeat(double t)
        {
            double T = t + 273.15d;
            return (5.328d - 6.913e-3d * T + 9.6e-6d * Math.Pow(T, 2.0d) + 2.5e-9d * Math.Pow(T, 3.0d)) * 1000.0d;
        }

        // Ramires et al. (1995), W/m.K
        private static double WaterConductivity(double t)
        {
            double Tr = (t + 273.15d) / 298.15d;
            return 0.6065d * (-1.48445d + 4.12292d * Tr - 1.63866d * Math.Pow(Tr, 2.0d));
        }
    }
}
