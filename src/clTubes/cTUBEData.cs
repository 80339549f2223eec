namespace clTubes
{
    /// <summary>
    /// Tube data read by the shell-side routines. The fin data sits in tEFIN, which is created with
    /// the object, so it is never null on a new instance.
    /// </summary>
    public class cTUBEData
    {
        /// <summary>
        /// External surface per metre of tube (m2/m)
        /// </summary>
        public double SextM;
        /// <summary>
        /// Tube-hole diameter in the tubesheet (m)
        /// </summary>
        public double DHTTS;
        /// <summary>
        /// External fin geometry of the tube
        /// </summary>
        public cEFINData tEFIN = new cEFINData();
    }

    /// <summary>
    /// External fin geometry. A plain tube has Height 0 and Dtip equal to Dbase.
    /// </summary>
    public class cEFINData
    {
        /// <summary>
        /// Tube diameter at the fin base (m)
        /// </summary>
        public double Dbase;
        /// <summary>
        /// Fin height (m)
        /// </summary>
        public double Height;
        /// <summary>
        /// Fin thickness (m)
        /// </summary>
        public double Thick;
        /// <summary>
        /// Diameter over the fin tips (m)
        /// </summary>
        public double Dtip;
        /// <summary>
        /// Fins per metre of tube (1/m)
        /// </summary>
        public double NperM;
    }
}
