using System;

namespace clShell
{
    /// <summary>
    /// Baffle Massflux Boundary Values per pass. if only one pass all values are equal 1
    /// </summary>
    public class cBAFFLEData
    {
        /// <summary>
        /// Effective Diameter of Baffle Hole (m)
        /// </summary>
        public double Dbe;
        /// <summary>
        /// Diameter of Baffle Hole (m)
        /// </summary>
        public double Dbh;
        /// <summary>
        /// Horizontal Baffle Window Height (m)
        /// </summary>
        public double Hbw;
        /// <summary>
        /// Number of Baffles (-)
        /// </summary>
        public double Nb;
        /// <summary>
        /// Straight Length Among TubeSheets and firts Baffle (Inlet Side) (m)
        /// </summary>
        public double Ltsfb;
        /// <summary>
        /// Length Between TubeSheet and Firts Cut Baffle (Outlet Side) (m)
        /// </summary>
        public double Lfbcb;
        /// <summary>
        /// Length Between Firts Cut Baffle (Inlet Side) and Last Cut Baffle (outlet side) (m)
        /// </summary>
        public double Lbc;
        /// <summary>
        /// Length Between Last Baffle Cut (Outlet Side) and TubeSheet (m)
        /// </summary>
        public double Lcblb;
        /// <summary>
        /// Effective Baffle Spacing between TubeSheet and Shells (no nozzle protection) (m)
        /// </summary>
        public double Llbts;
        /// <summary>
        /// Half Baffle Center Spacing (Inlet Side) (m)
        /// </summary>
        public double Lbi;
        /// <summary>
        /// Half Baffle Center Spacing (Outlet Side) (m)
        /// </summary>
        public double Lbo;
        /// <summary>
        /// Longitudinal Pitch for plugs between Baffles Spacing (Outlet Side) (m)
        /// </summary>
        public double Lplpp;
        /// <summary>
        /// Longitudinal Pitch for plugs between Baffles Spacing (Inlet Side) (m)
        /// </summary>
        public double Lplpl;
        /// <summary>
        /// Effective Baffle Spacing on End Tubes Bundle Region (m)
        /// </summary>
        public double Lbch;
        /// <summary>
        /// Baffle Diametral Clearance (m)
        /// </summary>
        public double Bc;
        /// <summary>
        /// Baffle Thickness (m)
        /// </summary>
        public double Th;
        /// <summary>
        /// Bundle to Extractor Lane (m)
        /// </summary>
        public double BEL;
        /// <summary>
        /// Partition Plate Hight (m)
        /// </summary>
        public double P1H;
    }
}
