/*
 * Keeps one shared object that carries the validation form's status, cancel flag, last file time
 * stamp, error message, and its validation and calibration data. The object is created on the
 * first read of Instance, with both data objects already built. Clear resets the flags and the
 * time stamp and asks both data objects to clear themselves.
 */
namespace CatManager.ValidationForm.ValidationFormData
{
    public class ValidationFormData
    {
        /// <summary>
        /// Stays null until Instance is first read; because the constructor is private, Instance is
        /// the only way to obtain an object.
        /// </summary>
        private static ValidationFormData mInstance;
        private bool mStatus;
        private bool mCancel;
        private string mLastFileTimeStamp;

        private CatManager.ValidationForm.CalibrationData.CalibrationData mCalibrationData;
        private CatManager.ValidationForm.ValidationData.ValidationData mValidationData;

        public bool Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }
        public string ErrorMessage { get; set; }
        public bool Cancel
        {
            get { return mCancel; }
            set { mCancel = value; }
        }
        
        public string LastFileTimeStamp
        {
            get { return mLastFileTimeStamp; }
            set { mLastFileTimeStamp = value; }
        }

        public CatManager.ValidationForm.ValidationData.ValidationData ValidationData
        {
            get { return mValidationData; }
            set { mValidationData = value; }
        }

        public CatManager.ValidationForm.CalibrationData.CalibrationData CalibrationData
        {
            get { return mCalibrationData; }
            set { mCalibrationData = value; }
        }

        public static ValidationFormData Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new ValidationFormData();
                }
                return mInstance;
            }
        }
        /// <summary>
        /// Calls Clear on both data objects, so both properties must be non-null here. The
        /// constructor builds them, but assigning null through either setter would make this throw.
        /// </summary>
        public void Clear()
        {
            mStatus = false;
            mCancel = false;
            mLastFileTimeStamp = string.Empty;
            mValidationData.Clear();
            mCalibrationData.Clear();
        }
        private ValidationFormData()
        {
            mStatus = false;
            mCancel = false;
            mLastFileTimeStamp = string.Empty;
            mValidationData = new CatManager.ValidationForm.ValidationData.ValidationData();
            mCalibrationData = new CatManager.ValidationForm.CalibrationData.CalibrationData();
            ErrorMessage = "";
        }
    }
}
