// Stand-in for the engine's modules (UnityEngine): IMGUI (records what is drawn; a button fires
// on the frame's release inside its rect), Physics (ray against collider boxes; no simulation:
// bodies and wheels are plain fields), Camera (orthographic, looking along its forward), sound,
// animation (named clips that run for their length), pictures, Gizmos and quality. No rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public class Texture : Object { }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { }
    }
    public class Font : Object { }

    [Serializable]
    public class GUIStyleState { public Texture2D background; }
    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }
    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle label = new GUIStyle();
        public GUIStyle[] customStyles = new GUIStyle[8];
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;
        public static int depth;
        public static GUISkin skin = new GUISkin();
        internal static bool clickUsed;

        /// <summary>True in the frame whose mouse release falls inside the rect as GUI.matrix maps
        /// it; the first such button takes the release, as the engine's event does.</summary>
        public static bool Button(Rect r, string text, GUIStyle style)
        {
            // Only the release is checked, so a press that started outside still fires the button;
            // Unity's button fires only when the press also began on it. Text and style are
            // ignored, and nothing is recorded as drawn.
            if (clickUsed || !Input.up || !Hit(r)) return false;
            clickUsed = true;
            return true;
        }
        public static bool Button(Rect r, string text) { return Button(r, text, null); }

        static bool Hit(Rect r)
        {
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
            Vector2 p = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y)).Contains(p);
        }

        public static void Label(Rect r, string text, GUIStyle style) { Engine.drawn.Add(new Engine.Drawn { rect = r, text = text }); }
        public static void Label(Rect r, string text) { Label(r, text, null); }
        public static void DrawTexture(Rect r, Texture image) { Engine.drawn.Add(new Engine.Drawn { rect = r, texture = image }); }
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend) { DrawTexture(r, image); }
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend, float aspect) { DrawTexture(r, image); }

        /// <summary>Pressing inside the slider moves its value to the pressed point.</summary>
        public static float HorizontalSlider(Rect r, float value, float left, float right)
        {
            if (!Input.down || !Hit(r)) return value;
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, 0, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, 0, 0));
            return left + (Input.mousePosition.x - a.x) / (b.x - a.x) * (right - left);
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            Vector3 p = new Vector3(pivot.x, pivot.y, 0);
            GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0, 0, angle), Vector3.one)
                * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        public static implicit operator int(LayerMask m) { return m.value; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class Collision
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider { }

    public struct JointSpring { public float spring, damper; }

    public class WheelCollider : Collider
    {
        public float radius, suspensionDistance, motorTorque, brakeTorque, steerAngle;
        public JointSpring suspensionSpring;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public static class Physics
    {
        /// <summary>The nearest active, enabled collider whose box (position, scale) the ray
        /// crosses, on a layer in the mask.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
        {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            foreach (GameObject go in Engine.Scene())
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !c.enabled || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                float t;
                // The box is the object's position and localScale alone, ignoring its rotation,
                // its parent's scale and the collider's own size and centre, all of which Unity's
                // raycast takes into account.
                if (Box(ray, go.transform.position, go.transform.localScale, out t) && t <= distance && t < hit.distance)
                    hit = new RaycastHit { transform = go.transform, collider = c, distance = t, point = ray.origin + ray.direction * t };
            }
            return hit.transform != null;
        }

        static bool Box(Ray ray, Vector3 center, Vector3 size, out float t)
        {
            float near = 0, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] c = { center.x, center.y, center.z }, h = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
            t = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-7f) { if (Math.Abs(o[i] - c[i]) > h[i]) return false; continue; }
                float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            t = near;
            return true;
        }
    }

    /// <summary>An orthographic camera: a screen point maps to a ray along the camera's forward,
    /// orthographicSize world units above and below the centre of the screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main
        {
            get { GameObject go = GameObject.FindWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : null; }
        }
        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 offset = new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, 0) * UnitsPerPixel;
            return new Ray(transform.position + transform.rotation * offset, transform.forward);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            return new Vector3(local.x / UnitsPerPixel + Screen.width / 2f, local.y / UnitsPerPixel + Screen.height / 2f, local.z);
        }
    }

    public class AudioClip : Object { }
    public static class AudioListener { public static bool pause; }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        /// <summary>The stand-in's own: every clip played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
        /// <summary>
        /// Only records the clip; volumeScale is ignored and nothing is heard.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
    }

    public class AnimationClip : Object
    {
        /// <summary>Settable here: the host gives the clip its length.</summary>
        public float length;
    }

    public class AnimationState
    {
        public string name;
        public float length, speed = 1, time;
        public WrapMode wrapMode;
        internal bool playing;
        public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
    }

    /// <summary>Named clips; a played clip runs for its length (at its speed) and then stops.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, length = clip.length }; }

        public bool Play(string name)
        {
            AnimationState s = this[name];
            if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
            if (s.speed >= 0 && s.time >= s.length) s.time = 0;
            if (s.speed < 0 && s.time <= 0) s.time = s.length;
            // Other playing clips keep running here, while Unity's Play in its default mode stops
            // the other clips on the same layer.
            s.playing = true;
            return true;
        }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }

        internal override void Tick(float dt)
        {
            foreach (AnimationState s in states.Values)
            {
                if (!s.playing) continue;
                s.time += dt * s.speed;
                // Every state stops at its end here whatever its wrapMode, so a Loop or PingPong
                // clip runs once, unlike in Unity.
                if (s.time >= s.length || s.time <= 0) { s.playing = false; s.time = s.speed < 0 ? 0 : s.length; }
            }
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string propertyName, Color c) { colors[propertyName] = c; }
        public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
    }

    public class Renderer : Component
    {
        Material mat;
        public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
    }

    public class TextMesh : Component { public string text = ""; }

    public static class Gizmos
    {
        public static Color color = Color.white;
        /// <summary>The stand-in's own: each shape drawn, as "Sphere" or "Cube", centre and colour.</summary>
        public static readonly List<string> drawn = new List<string>();
        public static void DrawSphere(Vector3 center, float radius) { drawn.Add("Sphere " + center + " " + radius + " " + color); }
        public static void DrawCube(Vector3 center, Vector3 size) { drawn.Add("Cube " + center + " " + size + " " + color); }
    }

    public static class QualitySettings { public static QualityLevel currentLevel = QualityLevel.Good; }
}
