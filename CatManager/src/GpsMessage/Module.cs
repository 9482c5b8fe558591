/*
 * Names GPS modules as uint values; Description attributes give display names.
 */
using System.ComponentModel;

namespace CatManager.GpsMessage
{
    public enum Module : uint
    {
        [Description("None")]
        None = 0,

        [Description("UC-530")]
        Uc530,

        [Description("CAM-M8")]
        CamM8
    }

}
