/*
 * Alarm codes that mix hex and decimal values: UNDER_VOLTAGE is 0x10, which is 16, so it does not
 * clash with POSITION's 10.
 */
using Xamarin.Forms;

namespace TrackAnyGpsDevice.Converters
{
    public enum UAlarmType
    {
        SOS = 0x01,
        OVER_SPEED = 0x05,
        UNDER_VOLTAGE = 0x10,
        OPEN_COVER = 21,
        REPLACE_SIM = 22,
        POSITION = 10
    }
}
