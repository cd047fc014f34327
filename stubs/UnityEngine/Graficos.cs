// Stand-in for the Unity engine's rendering, animation, audio, UI, events and ad service: plain objects that keep what
// the game sets on them (nothing is drawn). Only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<int, Texture> texturas = new Dictionary<int, Texture>();
        readonly Dictionary<string, Vector2> desplazamientos = new Dictionary<string, Vector2>();
        public void SetTexture(int id, Texture t) => texturas[id] = t;
        public Texture GetTexture(int id) => texturas.TryGetValue(id, out Texture t) ? t : null;
        public void SetTextureOffset(string nombre, Vector2 offset) => desplazamientos[nombre] = offset;
        public Vector2 GetTextureOffset(string nombre) => desplazamientos.TryGetValue(nombre, out Vector2 v) ? v : Vector2.zero;
    }

    public class Mesh : Object
    {
        List<int[]> submallas = new List<int[]> { new int[0] };
        public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int subMeshCount => submallas.Count;
        public int[] triangles { get => submallas.SelectMany(s => s).ToArray(); set => submallas = new List<int[]> { value }; }
        public int[] GetTriangles(int submalla) => submallas[submalla];
    }

    public class MeshFilter : Component { public Mesh mesh; }

    public class Renderer : Component
    {
        public bool enabled = true, receiveShadows = true, useLightProbes = true;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
        public Material[] materials = new Material[0];
        /// <summary>
        /// Reading material gives the first entry of materials itself, or null when the array is
        /// empty; Unity instead gives the renderer its own copy of the material on first access, so
        /// a change made here also reaches every other holder of that same material.
        /// </summary>
        public Material material { get => materials.Length > 0 ? materials[0] : null; set => materials = new[] { value }; }
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    // Looping until loop is turned off; then it stops one cycle (its duration) later.
    public class ParticleSystem : Component
    {
        public float duration = 5f;
        bool bucle = true;
        float fin;
        public bool loop
        {
            get => bucle;
            set { if (bucle && !value) fin = Time.time + duration; bucle = value; }
        }
        public bool isStopped => !bucle && Time.time + 1e-4f >= fin;
    }

    public struct AnimatorStateInfo
    {
        internal string nombre;
        public bool IsName(string estado) => estado == nombre;
    }

    public class Animator : Behaviour
    {
        public string currentState = "";
        public readonly List<string> triggers = new List<string>();
        /// <summary>
        /// SetTrigger only records the name and no state machine runs, so the state reported below
        /// changes only when currentState is assigned, unlike Unity, where triggers drive the
        /// animator's transitions.
        /// </summary>
        public void SetTrigger(string nombre) => triggers.Add(nombre);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int capa) => new AnimatorStateInfo { nombre = currentState };
        /// <summary>
        /// Always false here, since no transition ever runs.
        /// </summary>
        public bool IsInTransition(int capa) => false;
    }

    public class AudioSource : Behaviour
    {
        public int playCount;
        public void Play()
        {
            playCount++;
            Debug.Log("AudioSource.Play " + name + "[" + Array.IndexOf(GetComponents<AudioSource>(), this) + "]");
        }
    }

    public class Canvas : Behaviour { }

    public static class Gizmos
    {
        /// <summary>
        /// Empty here, so nothing is drawn, while the Unity editor draws the icon in the scene
        /// view.
        /// </summary>
        public static void DrawIcon(Vector3 centro, string nombre) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> valores = new Dictionary<string, float>();
        public bool SetFloat(string nombre, float valor) { valores[nombre] = valor; return true; }
        public bool GetFloat(string nombre, out float valor) => valores.TryGetValue(nombre, out valor);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        protected List<Delegate> oyentes = new List<Delegate>();
        // A listener whose target is an object of a cloned hierarchy follows the clone.
        internal UnityEventBase Reasignar(Dictionary<Object, Object> mapa)
        {
            var copia = (UnityEventBase)MemberwiseClone();
            copia.oyentes = oyentes.Select(d => d.Target is Object o && mapa.TryGetValue(o, out Object n) ? Delegate.CreateDelegate(d.GetType(), n, d.Method) : d).ToList();
            return copia;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction accion) => oyentes.Add(accion);
        public void Invoke() { foreach (UnityAction a in oyentes.ToList()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> accion) => oyentes.Add(accion);
        public void Invoke(T0 arg) { foreach (UnityAction<T0> a in oyentes.ToList()) a(arg); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite, overrideSprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
        public Image image => GetComponent<Image>();
    }

    public class Slider : Behaviour
    {
        float valor;
        public float minValue, maxValue = 1f;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float value
        {
            get => valor;
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == valor) return; valor = v; onValueChanged.Invoke(v); }
        }
    }

    public class InputField : Behaviour
    {
        string valor = "";
        public Text textComponent;
        // As in the engine, setting the text redraws it in the text component.
        public string text { get => valor; set { valor = value; if (textComponent != null) textComponent.text = value; } }
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
    }
}

namespace UnityEngine.Networking
{
    // Only the namespace is used (by the Twitter token holders); nothing is sent.
    public class UnityWebRequest { }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    // Stand-in for the ad service: no ad is fetched; every ad is reported as watched to the end.
    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement.Show " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
