// Stand-in for UnityEngine.Screen: the window size and full-screen flag. SetResolution keeps the
// values it is given; nothing is drawn. It starts at 1920 x 1080, full screen.
namespace UnityEngine
{
    public sealed class Screen
    {
        private static int _width = 1920;
        private static int _height = 1080;

        public static int width
        {
            get { return _width; }
        }

        public static int height
        {
            get { return _height; }
        }

        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            _width = width;
            _height = height;
            fullScreen = fullscreen;
        }
    }
}
