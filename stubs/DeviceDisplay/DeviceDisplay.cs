// Replacement for the DeviseDisplay plugin: the screen's scale factor, from points to pixels,
// for the 320 dpi screen of the engine stand-in.
namespace DeviseDisplay
{
    public static class DeviceDisplay
    {
        private const float Dpi = 320f;
        private const float PointsPerInch = 160f;

        public static float ScaleFactor => Dpi / PointsPerInch;
    }
}
