// Stand-in of UnityEngine.Screen: the screen the UI camera draws on, a fixed 960 x 640 pixels
// whose centre shows the UI's origin (a unit of the UI is a pixel).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 960; } }

        public static int height { get { return 640; } }
    }
}
