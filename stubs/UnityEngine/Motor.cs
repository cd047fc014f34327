// Stand-in for the Unity engine's services: time, input, screen, application, scenes, resources, PlayerPrefs, logging,
// camera and plain box physics. Only the members the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f;
        public static int frameCount;
        internal static void Avanzar()
        {
            deltaTime = Host.frameTime * timeScale;
            time += deltaTime;
        }
    }

    public static class Debug
    {
        public static void Log(object mensaje) => Console.WriteLine(mensaje);
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        // The live behaviours hear OnApplicationQuit first, as in the engine.
        public static void Quit()
        {
            foreach (MonoBehaviour mb in Host.comportamientos.ToList()) if (mb && mb.vivo) Host.Mensaje(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
            Host.quitRequested = true;
            Debug.Log("Application.Quit");
        }
    }

    public static class QualitySettings
    {
        public static void SetQualityLevel(int n)
        {
            // This only logs the level and changes nothing, whereas Unity switches to that quality
            // level.
            Debug.Log("QualitySettings.SetQualityLevel " + n);
        }
    }

    public static class Resources
    {
        // The host's prefab for that name, or a blank placeholder object.
        public static Object Load(string nombre) => Host.Plantilla(nombre);
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> datos;
        static string Ruta => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is string r && r != ""
            ? r : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".huevos", "playerprefs.json");
        static Dictionary<string, string> Datos => datos ??= File.Exists(Ruta)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Ruta)) : new Dictionary<string, string>();
        public static bool HasKey(string clave) => Datos.ContainsKey(clave);
        public static string GetString(string clave) => GetString(clave, "");
        public static string GetString(string clave, string porDefecto) => Datos.TryGetValue(clave, out string v) ? v : porDefecto;
        public static void SetString(string clave, string valor) => Datos[clave] = valor;
        public static void DeleteAll() { Datos.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Ruta)));
            File.WriteAllText(Ruta, JsonSerializer.Serialize(Datos));
        }
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // Touches and keys are fed by the host for the next frame; mousePosition follows the touch, as on a phone.
    public static class Input
    {
        internal static List<Touch> proximos = new List<Touch>(), actuales = new List<Touch>();
        internal static HashSet<KeyCode> teclasProximas = new HashSet<KeyCode>(), teclas = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static int touchCount => actuales.Count;
        public static Touch GetTouch(int i) => actuales[i];
        public static bool GetKey(KeyCode tecla) => teclas.Contains(tecla);
        internal static void Avanzar()
        {
            actuales = proximos.ToList(); proximos.Clear();
            teclas = new HashSet<KeyCode>(teclasProximas); teclasProximas.Clear();
            if (actuales.Count > 0) mousePosition = actuales[0].position;
        }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width = 720, height = 1280;
        public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
        static ScreenOrientation fijada = ScreenOrientation.Portrait, ultima = ScreenOrientation.Portrait;
        // Under AutoRotation the screen follows the device where its flag allows it, else keeps its last orientation.
        public static ScreenOrientation orientation
        {
            get
            {
                if (fijada != ScreenOrientation.AutoRotation) return fijada;
                ScreenOrientation d = Host.deviceOrientation;
                bool permitida = d == ScreenOrientation.Portrait ? autorotateToPortrait : d == ScreenOrientation.PortraitUpsideDown ? autorotateToPortraitUpsideDown
                    : d == ScreenOrientation.LandscapeLeft ? autorotateToLandscapeLeft : d == ScreenOrientation.LandscapeRight && autorotateToLandscapeRight;
                return permitida ? ultima = d : ultima;
            }
            set { if (value != ScreenOrientation.AutoRotation) ultima = value; fijada = value; }
        }
        internal static void Reiniciar()
        {
            width = 720; height = 1280; fijada = ultima = ScreenOrientation.Portrait;
            autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
        }
    }

    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

    // A pinhole camera looking along its forward axis.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public DepthTextureMode depthTextureMode;
        /// <summary>
        /// This takes the first enabled camera on any active object and ignores tags, unlike Unity,
        /// which returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Host.objetos.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        float Focal => Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(Screen.width / 2f + l.x * Focal / l.z, Screen.height / 2f + l.y * Focal / l.z, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) =>
            transform.position + transform.rotation * new Vector3((s.x - Screen.width / 2f) * s.z / Focal, (s.y - Screen.height / 2f) * s.z / Focal, s.z);
        public Ray ScreenPointToRay(Vector3 s) =>
            new Ray(transform.position, transform.rotation * new Vector3((s.x - Screen.width / 2f) / Focal, (s.y - Screen.height / 2f) / Focal, 1f));
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    /// <summary>
    /// The hit holds only the collider; Unity's hit also gives the point, normal and distance.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    // A box the size of its object's scale around its position.
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        /// <summary>
        /// The box ignores rotation, unlike a Unity BoxCollider, which turns with its transform and
        /// has its own size and centre.
        /// </summary>
        internal Vector3 Min => transform.position - Ext;
        internal Vector3 Max => transform.position + Ext;
        Vector3 Ext { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2f; } }
        internal bool Toca(Collider o, float margen) =>
            Min.x <= o.Max.x + margen && Max.x + margen >= o.Min.x && Min.y <= o.Max.y + margen && Max.y + margen >= o.Min.y && Min.z <= o.Max.z + margen && Max.z + margen >= o.Min.z;
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        /// <summary>
        /// This changes velocity directly, with a linear falloff and a fixed 0.02 factor, and
        /// ignores mass; Unity applies a force, so there the effect depends on the body's mass.
        /// </summary>
        public void AddExplosionForce(float fuerza, Vector3 centro, float radio)
        {
            Vector3 d = transform.position - centro;
            if (d.magnitude > radio) return;
            Vector3 dir = d == Vector3.zero ? Vector3.up : d.normalized;
            velocity += dir * (fuerza * (1f - d.magnitude / radio) * 0.02f);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static List<Collider> Activos() => Host.objetos.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();

        public static bool Raycast(Ray rayo, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float mejor = maxDistance;
            foreach (Collider c in Activos())
            {
                // Because tmin starts at 0, a box that contains the ray's origin counts as a hit;
                // Unity's Raycast does not detect colliders the ray starts inside.
                float tmin = 0, tmax = mejor;
                bool falla = false;
                for (int eje = 0; eje < 3 && !falla; eje++)
                {
                    float o = Comp(rayo.origin, eje), d = Comp(rayo.direction, eje), lo = Comp(c.Min, eje), hi = Comp(c.Max, eje);
                    if (Math.Abs(d) < 1e-8f) { falla = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    tmin = Math.Max(tmin, Math.Min(t1, t2));
                    tmax = Math.Min(tmax, Math.Max(t1, t2));
                    falla = tmin > tmax;
                }
                if (falla) continue;
                mejor = tmin;
                hit = new RaycastHit { collider = c };
            }
            return hit.collider != null;
        }
        static float Comp(Vector3 v, int eje) => eje == 0 ? v.x : eje == 1 ? v.y : v.z;

        // Bodies fall under gravity until their box rests on a still solid box; overlapping pairs with a body get
        // OnCollisionStay (both solid) or OnTriggerStay (either a trigger).
        internal static void Paso()
        {
            var cajas = Activos();
            foreach (Rigidbody rb in Host.objetos.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
            {
                if (rb.useGravity) rb.velocity += gravity * Time.deltaTime;
                rb.transform.position += rb.velocity * Time.deltaTime;
                Collider propia = rb.GetComponent<Collider>();
                if (propia == null || propia.isTrigger) continue;
                foreach (Collider suelo in cajas)
                    if (!suelo.isTrigger && suelo.GetComponentInParent<Rigidbody>() == null && propia.Toca(suelo, 0f) && rb.velocity.y <= 0
                        && propia.transform.position.y > suelo.transform.position.y)
                    {
                        Vector3 p = rb.transform.position;
                        rb.transform.position = new Vector3(p.x, p.y + suelo.Max.y - propia.Min.y, p.z);
                        rb.velocity = Vector3.zero;
                    }
            }
            // Only the Stay messages are sent here; Unity also sends the Enter and Exit messages.
            for (int i = 0; i < cajas.Count; i++)
                for (int j = i + 1; j < cajas.Count; j++)
                {
                    Collider a = cajas[i], b = cajas[j];
                    if (!a || !b || a.gameObject == b.gameObject || !a.Toca(b, 0.01f)) continue;
                    if (a.GetComponentInParent<Rigidbody>() == null && b.GetComponentInParent<Rigidbody>() == null) continue;
                    if (a.isTrigger || b.isTrigger) { Avisar(a, "OnTriggerStay", b); Avisar(b, "OnTriggerStay", a); }
                    else
                    {
                        Avisar(a, "OnCollisionStay", new Collision { gameObject = b.gameObject, collider = b });
                        Avisar(b, "OnCollisionStay", new Collision { gameObject = a.gameObject, collider = a });
                    }
                }
        }

        static void Avisar(Collider c, string mensaje, object arg)
        {
            foreach (MonoBehaviour mb in c.GetComponents<MonoBehaviour>()) if (mb && mb.isActiveAndEnabled) Host.Mensaje(mb, mensaje, arg);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene changes at the end of the frame, as in Unity.
        public static void LoadScene(string nombre) => Host.CargarAlFinal(nombre);
    }
}
