/*
 * Enumerations for logged device status. The byte-based ones match the single-byte fields of
 * UnitLoggingLocatorData, which is marshalled with Pack = 1 and deserialized with GetByte. Their
 * declaration-order numeric values are therefore what is stored.
 */
namespace CatCommon.CatLoggingData
{
    public enum eAltitudeUnits { INVALID, METRES }

    public enum eBatteryStatus : byte { GOOD, LOW, CRITICAL }

    public enum eDOPStatus : byte { NORMAL, PROTECTING }

    public enum eGeoidUnits { INVALID, METRES }

    public enum eGpsFix { NO_GPS_FIX, GPS, DGPS, PPS, KINEMATIC, RTK, ESTIMATED, MANUAL, SIMULATION, DISABLED }

    public enum eLineSondeDepth : byte { LINE, SONDE }

    public enum eOperatingMode : byte { STARTUP, POWER, GENNY, RADIO, AVOIDANCE, UNITOFF, HARDOFF }

    public enum eOverloadWarning : byte { NORMAL, OVERLOADED }

    public enum eRtcUpdated : byte { RTC_NOT_UPDATED, RTC_UPDATED }

    public enum eStrikeAlert : byte { DISABLED, ENABLED }

    public enum eTimeReference { SYSTEM, GPS, UNUSED }

    public enum eWarningRaised : byte { NO, YES, DISABLED }
}
