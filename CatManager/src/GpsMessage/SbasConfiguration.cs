namespace CatManager.GpsMessage
{
    /// <summary>
    /// This is an immutable snapshot of the SBAS state for one module, built from values read off
    /// the device.
    /// </summary>
    public struct SbasConfiguration
    {
        public SbasConfiguration(Module module, bool isSbasEnabled)
        {
            this.module          = module;
            // Only the CamM8 module is treated as unable to disable SBAS. For it, IsSbasEnabled
            // carries no meaning.
            this.isSbasDisableable = module != Module.CamM8;
            this.isSbasEnabled     = isSbasEnabled;
        }

        private readonly Module module;

        /// <summary>
        /// Gets which module the configuration is for.
        /// </summary>
        public Module Module
        {
            get { return module; }
        }

        private readonly bool isSbasDisableable;

        /// <summary>
        /// Gets whether SBAS is disableable.
        /// </summary>
        public bool IsSbasDisableable
        {
            get { return isSbasDisableable; }
        }

        private readonly bool isSbasEnabled;

        /// <summary>
        /// Gets whether or not SBAS is enabled.  This is uninteresting when
        /// <see cref="IsSbasDisableable"/> is <c>false</c>.
        /// </summary>
        public bool IsSbasEnabled
        {
            get { return isSbasEnabled; }
        }
    }
}
