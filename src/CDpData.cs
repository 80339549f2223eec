using System;
using clUtilities;
namespace clShell
{
    /// <summary>
    /// Results of one shell-side pressure-drop run. Total is the sum of Shell, Bend, NozzleIN and
    /// NozzleOUT times CorrectiveFactor. Shell is ShellC + ShellW + ShellE. Shell_RB, Shell_RL and
    /// Shell_RS hold the factors applied to those zones. Fields the run does not reach keep their
    /// earlier values, because the object is filled in place.
    /// </summary>
    public class CDpData
    {
        /// <summary>
        /// Ideal Dp on Cross Flow (Pa)
        /// </summary>
        public double ShellI;
        /// <summary>
        /// Dp on Cross Flow (Pa)
        /// </summary>
        public double ShellC;
        /// <summary>
        /// Dp on Window_flow (Pa)
        /// </summary>
        public double ShellW;
        /// <summary>
        /// Dp on EndTube Bundle (Pa)
        /// </summary>
        public double ShellE;
        /// <summary>
        /// Reynolds Number For Shell (-)
        /// </summary>
        public double ShellREs;
        /// <summary>
        /// Shell Velocity, based on Ts mean Temperature (m/s)
        /// </summary>
        public double ShellVs;
        /// <summary>
        /// Mass Flux on Cross Flow (kg/s)
        /// </summary>
        public double ShellwG; 
        /// <summary>
        /// Mass Flux on Window Flow (kg/s)
        /// </summary>
        public double ShellVw;
        /// <summary>
        /// Fluid Mass Flux on Window Flow (kg/s.m2)
        /// </summary>
        public double ShellwGw;
        /// <summary>
        /// BDM Leakage Factor Baffle-Tube (-)
        /// </summary>
        public double Shell_RS;
        /// <summary>
        /// BDM Correction Factor Bundle Bypass (-)
        /// </summary>
        public double Shell_RB;
        /// <summary>
        /// BDM Correction Leakage Factor Tube to Sheel (-)
        /// </summary>
        public double Shell_RL;
        /// <summary>
        /// Dp Shell (Pa)
        /// </summary>
        public double Shell;
        /// <summary>
        /// Dp Input Nozzle (Pa)
        /// </summary>
        public double NozzleIN;
        /// <summary>
        /// Dp Outlet Nozzle (Pa)
        /// </summary>
        public double NozzleOUT;
        /// <summary>
        /// Dp on Tube Half Turn (Pa)
        /// </summary>
        public double Bend;
        /// <summary>
        /// Total of Dp in shell
        /// </summary>
        public double Total;
        /// <summary>
        /// Leakage Function (Wang) (-)
        /// </summary>
        public double ff;
        /// <summary>
        /// Dp Corrective Factor (Wang) (-)
        /// </summary>
        public double CorrectiveFactor;
    }
}
