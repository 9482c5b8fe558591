/*
 * Holds a magnitude and a phase for each of six channels as plain settable values, with magnitudes
 * stored as float and phases as unsigned integers. Nothing is validated or derived when a value is
 * set, and every field stays at zero until assigned. A private lookup returns a channel's
 * magnitude by its number.
 */
namespace CatManager.ValidationMessage
{
    using System.Windows.Forms;

    public class LocateVector
    {
        /// <summary>
        /// Each channel 1 to 6 has one magnitude field and one phase field; this numbering matches
        /// the channel argument of GetMagnitude.
        /// </summary>
        private float mCH1Magnitude;
        private uint mCH1Phase;
        private float mCH2Magnitude;
        private uint mCH2Phase;
        private float mCH3Magnitude;
        private uint mCH3Phase;
        private float mCH4Magnitude;
        private uint mCH4Phase;
        private float mCH5Magnitude;
        private uint mCH5Phase;
        private float mCH6Magnitude;
        private uint mCH6Phase;

        /// <summary>
        /// Leaves all twelve fields at zero, so a read before any set returns 0 for both magnitude
        /// and phase.
        /// </summary>
        public LocateVector()
        {
        }

        /// <summary>
        /// Setters store the value as given; negative or NaN magnitudes are accepted.
        /// </summary>
        public float CH1Magnitude
        {
            get
            {
                return this.mCH1Magnitude;
            }
            set
            {
                this.mCH1Magnitude = value;
            }
        }
        /// <summary>
        /// Phase is unsigned, so it cannot hold a negative value, and no upper limit is applied.
        /// </summary>
        public uint CH1Phase
        {
            get
            {
                return this.mCH1Phase;
            }
            set
            {
                this.mCH1Phase = value;
            }
        }
        public float CH2Magnitude
        {
            get
            {
                return this.mCH2Magnitude;
            }
            set
            {
                this.mCH2Magnitude = value;
            }
        }
        public uint CH2Phase
        {
            get
            {
                return this.mCH2Phase;
            }
            set
            {
                this.mCH2Phase = value;
            }
        }
        public float CH3Magnitude
        {
            get
            {
                return this.mCH3Magnitude;
            }
            set
            {
                this.mCH3Magnitude = value;
            }
        }
        public uint CH3Phase
        {
            get
            {
                return this.mCH3Phase;
            }
            set
            {
                this.mCH3Phase = value;
            }
        }
        public float CH4Magnitude
        {
            get
            {
                return this.mCH4Magnitude;
            }
            set
            {
                this.mCH4Magnitude = value;
            }
        }
        public uint CH4Phase
        {
            get
            {
                return this.mCH4Phase;
            }
            set
            {
                this.mCH4Phase = value;
            }
        }
        public float CH5Magnitude
        {
            get
            {
                return this.mCH5Magnitude;
            }
            set
            {
                this.mCH5Magnitude = value;
            }
        }
        public uint CH5Phase
        {
            get
            {
                return this.mCH5Phase;
            }
            set
            {
                this.mCH5Phase = value;
            }
        }
        public float CH6Magnitude
        {
            get
            {
                return this.mCH6Magnitude;
            }
            set
            {
                this.mCH6Magnitude = value;
            }
        }
        public uint CH6Phase
        {
            get
            {
                return this.mCH6Phase;
            }
            set
            {
                this.mCH6Phase = value;
            }
        }

        /// <summary>
        /// Channel numbers are 1-based: 1 returns CH1Magnitude and 6 returns CH6Magnitude. Any
        /// other number, such as 0 or 7, returns 0, which a caller cannot tell apart from a channel
        /// whose stored magnitude is 0. Phases have no matching lookup in this class.
        /// </summary>
        private float GetMagnitude(int nChannel)
        {
            switch (nChannel)
            {
                case 1:
                    return this.mCH1Magnitude;
                case 2:
                    return this.mCH2Magnitude;
                case 3:
                    return this.mCH3Magnitude;
                case 4:
                    return this.mCH4Magnitude;
                case 5:
                    return this.mCH5Magnitude;
                case 6:
                    return this.mCH6Magnitude;
                default:
                    return 0;
            }
        }
    }
}
