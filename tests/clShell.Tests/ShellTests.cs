/*
 * Builds one hand-worked design case and checks the routines against values traced by hand: both
 * pitches, the unpacking of input arrays, the window, cross-flow and leakage areas, the
 * heat-transfer coefficients and the pressure-drop sum. Design runs the pitch and geometry steps
 * in its constructor, in the order a caller uses. Its Htc and DpShell methods then work on the
 * fixture's own PP, Alfa, Dp and lngErr, so tests create a new Design whenever they need clean
 * state.
 */
using System;
using clShell;
using clDeclare;
using clTubes;
using clNozzle;
using Xunit;

namespace clShell.Tests
{
    /// <summary>
    /// One design case worked by hand: square layout (disposition 2) at Ltp 0.025 in a 0.4 m shell,
    /// plain 20 mm tubes, 200 tubes with 20 in the windows, 2 columns of 5 rows (11 at most),
    /// baffles at 0.3 m. Pitches and geometry are computed as a caller does.
    /// </summary>
    public class Design
    {
        public cSHELLData Shell = new cSHELLData { Dsi = 0.4, Rsh = 0.2, Ltp = 0.025 };
        public cTUBEData Tube = new cTUBEData { DHTTS = 0.02, SextM = Math.PI * 0.02 };
        public cBUNDLEData Model = new cBUNDLEData { NTT = 200, Ntw = 20, NC = 2, NRowsC = 5, NRowsCMax = 11, Nss = 2 };
        public cBAFFLEData Baffle = new cBAFFLEData { Nb = 8, Lbc = 0.3, Ltsfb = 0.35, Llbts = 0.35, P1H = 0.01, Dbh = 0.021 };
        public cNozzle Nozzle = new cNozzle { Din = 0.1 };
        /// <summary>
        /// Fluid code 9999 loads no properties, so the hand traces use these values: 1000 kg/m3,
        /// 1e-3 Pa.s and Pr 4180 x 1e-3 / 0.6 = 6.967.
        /// </summary>
        public cFluidPP PP = new cFluidPP { ROL = 1000, CPL = 4180, CTL = 0.6, MUL = 1e-3 };
        public cHTCData Alfa = new cHTCData();
        /// <summary>
        /// The test at 642 expects the total to be multiplied by this factor.
        /// </summary>
        public CDpData Dp = new CDpData { CorrectiveFactor = 1.2 };
        public long lngErr;
        public string sErrMsg = "";

        /// <summary>
        /// Geometry is computed once here. A later change to Model.tGeo stays in place for the next
        /// Htc or DpShell call.
        /// </summary>
        public Design()
        {
            Tube.tEFIN.Dbase = 0.02;
            Tube.tEFIN.Dtip = 0.02;
            cBUNDLEGeo.Get_Pitchs(2, Shell.Ltp, ref Shell.PPTpitch, ref Shell.PLTpitch, ref lngErr, ref sErrMsg);
            cShell.Get_GeoDataSh(Tube, Baffle, Model, Shell, ref lngErr, ref sErrMsg);
        }

        /// <summary>
        /// The flow is fixed at 0.01 m3/s with one pass, and the disposition is 2, the same as in
        /// the constructor.
        /// </summary>
        public double Htc(int iHTCsh, double FluidCode, double Temp = 20, double Twall = 20) =>
            cShell.Get_HTCsh(iHTCsh, 0.01, FluidCode, PP, Temp, Twall, 1, 2, false, Tube, Shell, Model, Baffle, Alfa, ref lngErr, ref sErrMsg);

        public void DpShell(double EqFlag, double FluidCode) =>
            CDp.Get_DPSHELL(EqFlag, 0.01, FluidCode, PP, 20, 20, 0, 1, 2, false, Tube, Shell, Model, Baffle, Nozzle, Dp, ref lngErr, ref sErrMsg);
    }

    public class JobTests
    {
        /// <summary>
        /// From Ltp 0.025: disposition 1 gives 0.025 and 0.025 x cos 30° = 0.02165, disposition 3
        /// gives 0.025 x sqrt 2 and 0.025 / sqrt 2, and disposition 4 gives 0.025 x sqrt 3 = 0.0433
        /// and 0.025 / 2.
        /// </summary>
        [Theory]
        [InlineData(1, 0.025, 0.02165)]
        [InlineData(2, 0.025, 0.025)]
        [InlineData(3, 0.03536, 0.01768)]
        [InlineData(4, 0.0433, 0.0125)]
        public void Get_Pitchs_GivesTheCallerBothPitches(int disposition, double ppt, double plt)
        {
            cSHELLData sh = new cSHELLData { Ltp = 0.025 };
            long lngErr = 0; string sErrMsg = "";
            cBUNDLEGeo.Get_Pitchs(disposition, sh.Ltp, ref sh.PPTpitch, ref sh.PLTpitch, ref lngErr, ref sErrMsg);
            Assert.Equal(ppt, sh.PPTpitch, 5);
            Assert.Equal(plt, sh.PLTpitch, 5);
        }

        [Fact]
        public void AssignModelAndBaffleData_FillFieldsAndSpans()
        {
            // Only the slots that are set are checked to reach their fields. Each array is one
            // longer than its highest slot set.
            float[] flMod = new float[126];
            flMod[99] = 300; flMod[100] = 5; flMod[105] = 2; flMod[125] = 1;
            cBUNDLEData mod = new cBUNDLEData();
            cShell.AssignModelData(mod, flMod);
            Assert.Equal(300, mod.NTT);
            Assert.Equal(5, mod.NRowsC);
            Assert.Equal(2, mod.NC);
            Assert.Equal(1, mod.NC_ON);

            float[] flBaf = new float[119];
            flBaf[45] = 1; flBaf[54] = 3; flBaf[55] = 0.2f; flBaf[87] = 6; flBaf[95] = 0.005f;
            flBaf[90] = 0.05f; flBaf[92] = 0.02f; flBaf[117] = 0.535f; flBaf[118] = 0.2f;
            // First span: max(0.535 + 0 + 0.015, 2.77 / 7) = 0.55; central (2.77 - 1.1) / 5 = 0.334.
            cBAFFLEData baf = new cBAFFLEData();
            cShell.AssignBaffleData(baf, flBaf, true);
            Assert.Equal(6, baf.Nb);
            Assert.Equal(0.005, baf.Th, 4);
            Assert.Equal(0.55, baf.Ltsfb, 4);
            Assert.Equal(0.334, baf.Lbc, 4);
            Assert.Equal(0.55, baf.Llbts, 4);
            // Lbi adds the 0.02 of slot 92 to the first span, and Lbo adds the 0.05 of slot 90.
            Assert.Equal(0.02 + 0.55, baf.Lbi, 4);
            Assert.Equal(0.55 + 0.05, baf.Lbo, 4);
        }

        [Fact]
        public void Get_GeoDataSh_GivesHandWorkedAreas()
        {
            Design d = new Design();
            // Solid span 4 x 0.025 + 0.02 + 0.01 - 0.01 = 0.12, so the window is 0.2 - 0.12 = 0.08 high.
            Assert.Equal(20.0, d.Baffle.Bc, 6);
            double swg = 0.16 * 0.2 - (0.16 - Math.PI * 0.04) / 2;
            // 0.0004 is the square of the 20 mm tube, so the holes of the 20 window tubes are
            // subtracted.
            Assert.Equal(swg - 20 * Math.PI * 0.0004 / 4, d.Model.tGeo.Sw, 6);
            // prpp = prpl = 1.25, so T2 = 1.25 / 0.25 = 5 and Sm = 0.3 x 0.4 / 5.
            Assert.Equal(0.024, d.Model.tGeo.Sm, 6);
            // 0.000441 and 0.0004 are the squares of Dbh and of the tube diameter.
            Assert.Equal(Math.PI / 4 * (0.000441 - 0.0004) * 200 * 0.9, d.Model.tGeo.Stb, 7);
            // (5 / pi - 1) x 0.02 = 0.011831 m.
            Assert.Equal((5 / Math.PI - 1) * 0.02, d.Model.tGeo.Dh, 6);
        }

        [Fact]
        public void Get_HTCsh_BothMethodsGivePositiveCoefficientsOnWater()
        {
            Design d = new Design();
            double h1 = d.Htc(1, 1);
            Assert.Equal(0, d.lngErr);
            Assert.True(h1 > 0 && !double.IsInfinity(h1), h1.ToString());
            Assert.Equal(0.880, d.Alfa.Lq_Jtot, 6);

            double h0 = d.Htc(0, 1);
            Assert.Equal(0, d.lngErr);
            Assert.True(h0 > 0 && !double.IsInfinity(h0), h0.ToString());
            // 0.55 + 0.72 x 0.8 = 1.126 at the 20 % cut.
            Assert.Equal(0.55 + 0.72 * 0.8, d.Alfa.BD_JC, 6);

            // G = 0.01 x 1000 / Sm 0.024 = 416.67, Re = G x 0.02 / 1e-3 = 8333, Ji = 0.0098379,
            // Pr = 6.967; JB = exp(-1.25 x 0.25 x (1 - 0.4^(1/3))) = 0.92104; JL 0.76918, JS 0.97791.
            d = new Design();
            // Sb is set after the constructor has run, so only the coefficient sees it, and fluid
            // code 9999 keeps the preset properties.
            d.Model.tGeo.Sb = 0.006;
            h0 = d.Htc(0, 9999);
            Assert.Equal(0.02, d.Model.tGeo.Dreq, 9);
            Assert.Equal(0.0098379, d.Alfa.BD_Ji, 7);
            Assert.Equal(0.92104, d.Alfa.BD_JB, 5);
            Assert.Equal(3664.388, h0, 3);
        }

        [Fact]
        public void Get_DPSHELL_SumsZonesAndNozzleTimesCorrectiveFactor()
        {
            Design d = new Design();
            d.DpShell(2, 9999);
            Assert.Equal(0, d.lngErr);
            Assert.True(d.Dp.Shell > 0);
            // 10 kg/s through pi 0.1^2 / 4 m2, one velocity head at 1000 kg/m3.
            double gOut = 10 / (Math.PI * 0.01 / 4);
            Assert.Equal(gOut, d.Nozzle.GOut, 6);
            Assert.Equal(gOut * gOut / 2000, d.Dp.NozzleOUT, 6);
            Assert.Equal((d.Dp.Shell + d.Dp.Bend + d.Dp.NozzleIN + d.Dp.NozzleOUT) * 1.2, d.Dp.Total, 6);
        }
    }
}
