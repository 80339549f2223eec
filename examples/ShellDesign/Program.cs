/*
 * Runs one shell-side design case step by step and prints each result with the shared error state.
 * Get_Pitchs writes both pitches into tShell before Get_GeoDataSh receives tShell, and the
 * geometry step fills the baffle cut and tModel.tGeo areas that the output then shows. The
 * heat-transfer, pressure-drop and check steps that follow all share tPP, tAlfa and the same
 * lngErr and sErrMsg. Show clears only the message, so a nonzero lngErr carries into every later
 * line.
 */
using System;
using clShell;
using clDeclare;
using clTubes;
using clNozzle;

// One shell-side design case: water at 12 °C (wall 5 °C), 30 m3/h, 0.4 m shell, plain 16 mm tubes.
long lngErr = 0;
string sErrMsg = "";
// 30 / 3600 converts 30 m3/h into 0.008333 m3/s.
double FluidCode = 1, Temp = 12.0, Twall = 5.0, NPasses = 1, shVFR = 30.0 / 3600.0;
int disposition = 1;

cSHELLData tShell = new cSHELLData { Dsi = 0.4, Rsh = 0.2, Ltp = 0.02 };
cTUBEData tTube = new cTUBEData { DHTTS = 0.0162, SextM = Math.PI * 0.016 };
// With Dtip equal to Dbase and Height left at 0, the tube counts as plain.
tTube.tEFIN.Dbase = 0.016;
tTube.tEFIN.Dtip = 0.016;
cBUNDLEData tModel = new cBUNDLEData { NTT = 300, Ntw = 60, NC = 2, NRowsC = 5, NRowsCMax = 10, Nss = 2 };
cBAFFLEData tBaffle = new cBAFFLEData { Nb = 10, Lbc = 0.2, Ltsfb = 0.25, Llbts = 0.25, P1H = 0.01, Dbh = 0.0164 };
cNozzle tNozzle = new cNozzle { Din = 0.1 };
cFluidPP tPP = new cFluidPP();
cHTCData tAlfa = new cHTCData();
CDpData tDp = new CDpData { CorrectiveFactor = 1.0 };

// Clearing sErrMsg limits each printed line to the messages of its own step.
void Show(string sStep, string sResult)
{
    Console.WriteLine($"{sStep}: {sResult} (lngErr {lngErr}, sErrMsg '{sErrMsg}')");
    sErrMsg = "";
}

cBUNDLEGeo.Get_Pitchs(disposition, tShell.Ltp, ref tShell.PPTpitch, ref tShell.PLTpitch, ref lngErr, ref sErrMsg);
Show("Pitches", $"PPT {tShell.PPTpitch:0.00000} m, PLT {tShell.PLTpitch:0.00000} m");

cShell.Get_GeoDataSh(tTube, tBaffle, tModel, tShell, ref lngErr, ref sErrMsg);
Show("Geometry", $"Bc {tBaffle.Bc:0.00} %, Sw {tModel.tGeo.Sw:0.00000} m2, Sm {tModel.tGeo.Sm:0.00000} m2, Stb {tModel.tGeo.Stb:0.00000} m2, Dh {tModel.tGeo.Dh:0.00000} m");

double hSQD = cShell.Get_HTCsh(1, shVFR, FluidCode, tPP, Temp, Twall, NPasses, disposition, false, tTube, tShell, tModel, tBaffle, tAlfa, ref lngErr, ref sErrMsg);
Show("HTC, method 1", $"{hSQD:0.0} W/m2.K");

CDp.Get_DPSHELL(2, shVFR, FluidCode, tPP, Temp, Twall, 0, NPasses, disposition, false, tTube, tShell, tModel, tBaffle, tNozzle, tDp, ref lngErr, ref sErrMsg);
Show("Pressure drop", $"shell {tDp.Shell:0.0} Pa, outlet nozzle {tDp.NozzleOUT:0.0} Pa, total {tDp.Total:0.0} Pa");

CDp.CheckDpShell(tDp.Total, Twall, NPasses, ref lngErr, ref sErrMsg, false);
Show("Pressure-drop check", "done");

// Method 0 runs after method 1 and reuses the same tPP and tAlfa objects.
double hBD = cShell.Get_HTCsh(0, shVFR, FluidCode, tPP, Temp, Twall, NPasses, disposition, false, tTube, tShell, tModel, tBaffle, tAlfa, ref lngErr, ref sErrMsg);
Show("HTC, method 0", $"{hBD:0.0} W/m2.K");
