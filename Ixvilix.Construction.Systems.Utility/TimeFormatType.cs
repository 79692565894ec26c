/*
 * Holds two integer codes for time notation, 1 and 2, as constants.
 */
namespace Ixvilix.Construction.Systems.Utility
{
    public static class TimeFormatType
    {
        public const int Notation24 = 1;
        public const int Notation00 = 2;
    }
}
