/*
 * Output record for the shell-side heat transfer coefficient. CalcHTCSh_SQD fills HTCsh and the
 * three Lq_ factors, while the BD_ fields are not written by the code shown.
 */
using clUtilities;
using clDeclare;

namespace clShell
{
    public class cHTCData
    {
        /// <summary>
        /// Estimated Shell Coefficient (W/m2.C)
        /// </summary>
        public double HTCsh;
        public double BD_JC;
        public double BD_JR;
        public double BD_JS;
        public double BD_JL;
        public double BD_JB;
        public double BD_Ji;
        /// <summary>
        /// (-)
        /// </summary>
        public double Lq_Jtot;
        /// <summary>
        /// (-)
        /// </summary>
        public double Lq_Jw;
        /// <summary>
        /// (-)
        /// </summary>
        public double Lq_Jbec;
    }
}
