namespace clDeclare
{
    /// <summary>
    /// Liquid properties of one fluid, at the bulk temperature and (suffix w) at the wall.
    /// </summary>
    public class cFluidPP
    {
        /// <summary>
        /// Liquid density (kg/m3)
        /// </summary>
        public double ROL;
        /// <summary>
        /// Liquid specific heat (J/kg.K)
        /// </summary>
        public double CPL;
        /// <summary>
        /// Liquid thermal conductivity (W/m.K)
        /// </summary>
        public double CTL;
        /// <summary>
        /// Liquid dynamic viscosity (Pa.s)
        /// </summary>
        public double MUL;
        /// <summary>
        /// Liquid density at the wall temperature (kg/m3)
        /// </summary>
        public double ROLw;
        /// <summary>
        /// Liquid specific heat at the wall temperature (J/kg.K)
        /// </summary>
        public double CPLw;
        /// <summary>
        /// Liquid thermal conductivity at the wall temperature (W/m.K)
        /// </summary>
        public double CTLw;
        /// <summary>
        /// Liquid dynamic viscosity at the wall temperature (Pa.s)
        /// </summary>
        public double MULw;
        /// <summary>
        /// Freezing point (°C)
        /// </summary>
        public double Freeze;
        /// <summary>
        /// Prandtl number of the bulk liquid, CPL * MUL / CTL (-)
        /// </summary>
        public double Prmu { get { return CPL * MUL / CTL; } }
    }
}
