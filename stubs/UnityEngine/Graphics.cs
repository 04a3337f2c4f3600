// Stand-in for the Unity engine: lights, GUI elements, textures and the immediate-mode GUI, with no
// rendering; what would be drawn is recorded for the host to print.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Light : Behaviour
    {
        float value;

        public float intensity
        {
            get { return value; }
            set { this.value = Math.Max(0, value); }
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;

        /// <summary>Its rectangle in screen pixels, y up: centred on its position, sized by its scale, both as fractions of the screen.</summary>
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            Vector3 s = transform.localScale;
            return new Rect((p.x - s.x / 2) * Screen.width, (p.y - s.y / 2) * Screen.height, s.x * Screen.width, s.y * Screen.height);
        }

        public bool HitTest(Vector3 screenPosition)
        {
            return GetScreenRect().Contains(screenPosition);
        }
    }

    public static class GUI
    {
        /// <summary>Maps GUI rectangles to screen pixels; each OnGUI pass starts from the identity.</summary>
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static int depth;
        /// <summary>What the repaint pass of this frame drew, for the host to print.</summary>
        public static readonly List<string> drawn = new List<string>();
        internal static bool repaint;

        public static bool Button(Rect position, string text)
        {
            if (repaint)
            {
                drawn.Add("button \"" + text + "\" " + matrix.Apply(position));
                return false;
            }
            Vector3 mouse = Input.mousePosition;
            return Input.mouseReleased && matrix.Apply(position).Contains(new Vector3(mouse.x, Screen.height - mouse.y, 0));
        }

        public static void Box(Rect position, Texture image)
        {
            if (repaint)
            {
                drawn.Add("box " + image.name + " " + matrix.Apply(position));
            }
        }
    }
}
