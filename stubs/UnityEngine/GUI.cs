// A plain stand-in for the Unity engine, not the engine itself: the immediate-mode GUI that the
// scripts in src/ draw their buttons with, with only the members that they call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUISkin
    {
        public Font font;
    }

    public class GUIStyle
    {
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        /// <summary>The buttons drawn in the last frame, in drawing order, for the host's screen.</summary>
        public static readonly List<(Rect rect, Texture image)> buttons = new List<(Rect, Texture)>();

        /// <summary>The frame's tap in screen pixels, origin top left, until a button takes it.</summary>
        internal static Vector3? tap;

        /// <summary>Draws the button; true when the frame's tap lies inside it and no button took it before.</summary>
        public static bool Button(Rect position, Texture image)
        {
            buttons.Add((position, image));
            if (tap is Vector3 p && p.x >= position.x && p.x < position.x + position.width
                && p.y >= position.y && p.y < position.y + position.height)
            {
                tap = null;
                return true;
            }
            return false;
        }
    }
}
