/*
 * Checks how the shell-side routines report problems. A hard limit or an unknown method is
 * expected to set lngErr to 500000 with a message code, while a recommended limit only adds a
 * warning code and leaves lngErr at 0. Most cases build the hand-worked Design from ShellTests and
 * pass fluid code 9999 to keep its preset properties, or 1 to load water.
 */
using System;
using clShell;
using clDeclare;
using clNozzle;
using Xunit;

namespace clShell.Tests
{
    public class HtcRuleTests
    {
        [Fact]
        public void UnknownMethod_GivesW5501AndNotSet()
        {
            Design d = new Design();
            // An unknown method is expected to return the not-set value, the same number
            // cPProp.GetOnePP gives for an unknown property.
            Assert.Equal(-1.0000000409184788e35, d.Htc(2, 9999));
            Assert.Equal(500000, d.lngErr);
            Assert.Contains("W5501", d.sErrMsg);
        }

        [Fact]
        public void Water_FillsBulkAndWallProperties_WallKeptAboveFreezing()
        {
            Design d = new Design();
            // The wall at -5 °C is below the 0 °C freezing point that CalcSPh gives water. The
            // expected MULw is the Vogel value at 0.2 °C, so the wall temperature is expected to
            // be raised before the wall properties are taken. MUL is expected in Pa.s although
            // CalcSPh gives cP, so 1.0 cP at 20 °C should become 1.0e-3.
            d.Htc(1, 1, 20, -5);
            Assert.Equal(0, d.lngErr);
            Assert.Equal(998.2, d.PP.ROL, 1);
            Assert.Equal(1.0e-3, d.PP.MUL, 4);
            // Vogel at 0.2 °C: 2.414e-5 x 10^(247.8 / 133.35) = 1.742e-3 Pa.s (at -5 °C it is 2.07e-3).
            Assert.Equal(1.742e-3, d.PP.MULw, 5);
        }

        [Fact]
        public void UnknownFluidOrMissingBundle_EndsInError()
        {
            Design d = new Design();
            // CalcSPh rejects every fluid code other than 1.
            d.Htc(1, 7);
            Assert.True(d.lngErr > 0);

            d.sErrMsg = "";
            d.Model = null;
            // The message is expected to name Get_HTCsh, in the "function: text" form that
            // ManageError writes.
            d.Htc(0, 9999);
            Assert.Equal(500000, d.lngErr);
            Assert.Contains("Get_HTCsh", d.sErrMsg);
        }
    }

    public class DpRuleTests
    {
        [Fact]
        public void UnknownEqFlag_GivesW5500()
        {
            Design d = new Design();
            d.DpShell(3, 9999);
            Assert.Equal(500000, d.lngErr);
            Assert.Contains("W5500", d.sErrMsg);
        }

        [Fact]
        public void Water_ReloadsDensityAndViscosity()
        {
            Design d = new Design();
            // Setting 1 first shows that fluid code 1 overwrites both values rather than keeping
            // what the caller set.
            d.PP.ROL = 1; d.PP.MUL = 1;
            d.DpShell(2, 1);
            Assert.Equal(998.2, d.PP.ROL, 1);
            Assert.Equal(1.0e-3, d.PP.MUL, 4);
        }

        [Fact]
        public void LeakageFactor_FromSsbStbAndSm()
        {
            Design d = new Design();
            // Ssb and Stb are equal and sum to 0.2 of Sm. Traced: 0.2^0.575 = 0.3964, times 1.33 x
            // 1.5 gives 0.7908, and exp(-0.7908) = 0.4535.
            d.Model.tGeo.Ssb = 0.01; d.Model.tGeo.Stb = 0.01; d.Model.tGeo.Sm = 0.1;
            d.DpShell(2, 9999);
            // exp(-1.33 x 1.5 x 0.2^0.575)
            Assert.Equal(0.4535, d.Dp.Shell_RL, 4);
        }

        /// <summary>
        /// A limit of -1 means none was given. A caller limit that is passed (rows 1 and 2) errs,
        /// and a built-in limit only warns. The built-in limits depend on twall and npass: at -1 °C
        /// with one pass, 20000 Pa still warns low but 70000 Pa passes. With boInput true, no
        /// message is expected.
        /// </summary>
        [Theory]
        [InlineData(60000, 20, 2, false, 50000, -1, 500000, "W5901")]
        [InlineData(10000, 20, 2, false, -1, 20000, 500000, "W5902")]
        [InlineData(70000, 20, 2, false, -1, -1, 0, "W0825")]
        [InlineData(10000, 20, 2, false, -1, -1, 0, "W0802")]
        [InlineData(20000, -1, 1, false, -1, -1, 0, "W0802")]
        [InlineData(70000, -1, 1, false, -1, -1, 0, "")]
        [InlineData(10000, 20, 2, true, -1, -1, 0, "")]
        public void CheckDpShell_CallerLimitsErrBuiltInLimitsWarn(double dp, double twall, double npass, bool boInput,
            double max2, double min2, long err, string code)
        {
            // lngErr starts at 9, so the rows expecting 0 show that the check clears an incoming
            // code.
            long lngErr = 9; string sErrMsg = "";
            CDp.CheckDpShell(dp, twall, npass, ref lngErr, ref sErrMsg, boInput, min2, max2);
            Assert.Equal(err, lngErr);
            // An empty code means no message at all. Otherwise the code must come first, as
            // FormatMessage writes it.
            if (code == "") Assert.Equal("", sErrMsg);
            else Assert.StartsWith(code, sErrMsg);
        }
    }

    public class LimitRuleTests
    {
        /// <summary>
        /// The message starts as "earlier". A warning is expected on a new line after it, but a
        /// hard-limit code is expected at the very start of the message.
        /// </summary>
        [Theory]
        [InlineData(true, 1.9, 500000, "W5019")]
        [InlineData(true, 1.7, 0, "earlier\nW0038")]
        [InlineData(true, 0.35, 0, "earlier\nW0037")]
        [InlineData(true, 1.0, 0, "earlier")]
        [InlineData(false, 1.9, 500000, "W5803")]
        [InlineData(false, 1.7, 0, "earlier\nW0804")]
        [InlineData(false, 1.0, 0, "earlier")]
        public void Velocities_HardLimitErrsSoftLimitWarns(bool cross, double vel, long err, string msg)
        {
            long lngErr = 0; string sErrMsg = "earlier";
            if (cross) cShell.CheckVelCross(vel, 1000, ref lngErr, ref sErrMsg);
            else cShell.CheckShellNozzle(vel, vel * 1000, 1000, ref lngErr, ref sErrMsg);
            Assert.Equal(err, lngErr);
            // AppendLine uses Environment.NewLine, so it is turned into "\n" to match the expected
            // text on any platform.
            Assert.StartsWith(msg, sErrMsg.Replace(Environment.NewLine, "\n"));
            if (msg == "earlier") Assert.Equal("earlier", sErrMsg);
        }

        /// <summary>
        /// The maximum nozzle velocity is sqrt(3.425) = 1.8507 m/s over 0.007854 m2, giving
        /// 0.014535. The cross-flow limit gives 0.048 for 0.03 and 0.008 for 0.005, and the smaller
        /// limit wins. A maximum that is passed in, here 0.05, is kept even above both limits.
        /// </summary>
        [Theory]
        // Nozzle: sqrt(3.425) x pi 0.1^2 / 4 = 0.014535; cross flow: 1.6 x SCross.
        [InlineData(0.03, -1, 0.014535)]
        [InlineData(0.005, -1, 0.008)]
        [InlineData(0.03, 0.05, 0.05)]
        public void GetLimitFlowRates_MaxIsSmallerLimitOrGiven(double sCross, double maxIn, double max)
        {
            // A wMax of -1 asks for the limit to be computed.
            double wMax = maxIn, wMin = 0; long lngErr = 0; string sErrMsg = "";
            cNozzle noz = new cNozzle { Din = 0.1 };
            cShell.GetLimitFlowRates(ref wMax, ref wMin, 9999, new cFluidPP { ROL = 1000 }, noz, sCross, 20, ref lngErr, ref sErrMsg);
            Assert.Equal(max, wMax, 6);
            Assert.Equal(Math.Sqrt(3.425), noz.velMax, 6);
            Assert.Equal(0.4 * sCross, wMin, 6);
        }

        [Fact]
        public void CheckShellFlowRate_AboveMaxGivesW5550()
        {
            double wMax = -1, wMin = 0; long lngErr = 0; string sErrMsg = "";
            // With sCross 0.03 the maximum is 0.014535, so 0.02 is over it.
            cShell.CheckShellFlowRate(0.02, ref wMax, ref wMin, 9999, new cFluidPP { ROL = 1000 }, new cNozzle { Din = 0.1 }, 0.03, 20, ref lngErr, ref sErrMsg);
            Assert.Equal(500000, lngErr);
            Assert.StartsWith("W5550", sErrMsg);

            // wMax now holds the computed maximum, and 0.01 falls under it.
            lngErr = 0; sErrMsg = "";
            cShell.CheckShellFlowRate(0.01, ref wMax, ref wMin, 9999, new cFluidPP { ROL = 1000 }, new cNozzle { Din = 0.1 }, 0.03, 20, ref lngErr, ref sErrMsg);
            Assert.Equal(0, lngErr);
        }
    }
}
