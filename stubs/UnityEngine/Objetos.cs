// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour): the members the
// game calls, with Unity's fake null, cloning, destruction at the end of the frame and the Awake/OnEnable life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Objects live in lists kept by Host: a GameObject registers itself and its MonoBehaviours
    /// there unless it is built as a template, Destroy only queues the object with a due time, and
    /// Instantiate clones a whole hierarchy into a map from each original to its copy, which it
    /// hands to Host.
    /// </summary>
    public class Object
    {
        string nombre;
        internal bool destruido;
        public virtual string name { get => nombre; set => nombre = value; }

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destruido, bn = (object)b == null || b.destruido;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !((object)o == null || o.destruido);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && destruido;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>
        /// Unlike Unity's Instantiate, which copies only serialized fields, MemberwiseClone copies
        /// every field, private and non-serialized ones included, and only shallowly, so a list or
        /// array field is shared by the original and its copy.
        /// </summary>
        internal Object Copia() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject ?? ((Component)original).gameObject;
            var mapa = new Dictionary<Object, Object>();
            GameObject copia = GameObject.Clonar(go, mapa, null);
            copia.name = go.name + "(Clone)";
            foreach (var par in mapa)
                if (par.Value is Component c && !(c is Transform)) Host.Reasignar(c, mapa);
            Host.Despertar(copia);
            return mapa[original];
        }
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float segundos)
        {
            if (obj) Host.porDestruir.Add((obj, Time.time + segundos));
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.persistente = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.objetos.ToList())
                if (go.activeInHierarchy && go.GetComponent(typeof(T)) is T c) return c;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> componentes = new List<Component>();
        internal bool activo = true, persistente, plantilla;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            componentes.Add(transform);
            plantilla = Host.creandoPlantilla;
            if (!plantilla) Host.objetos.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool valor)
        {
            if (activo == valor) return;
            bool antes = activeInHierarchy;
            activo = valor;
            if (antes && !activeInHierarchy) Host.Desactivar(this);
            else if (!antes && activeInHierarchy) Host.Despertar(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type tipo)
        {
            var c = (Component)Activator.CreateInstance(tipo);
            c.gameObject = this;
            componentes.Add(c);
            if (plantilla) return c;
            if (c is MonoBehaviour mb) Host.comportamientos.Add(mb);
            if (activeInHierarchy) Host.Despertar(c);
            return c;
        }

        public Component GetComponent(Type tipo) => componentes.FirstOrDefault(c => tipo.IsInstanceOfType(c));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => componentes.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            var propio = GetComponent<T>();
            if (propio != null) return propio;
            foreach (Transform hijo in transform)
            {
                var c = hijo.gameObject.GetComponentInChildren<T>();
                if (c != null) return c;
            }
            return default;
        }

        /// <summary>
        /// Unlike Unity, which matches only components on active objects by default, this stub also
        /// returns components found on inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        // A plain name anywhere, or a path a/b/c from a root object; active objects only.
        public static GameObject Find(string nombre) => Buscar(nombre, false);
        internal static GameObject Buscar(string nombre, bool inactivos)
        {
            string[] partes = nombre.Split('/');
            foreach (GameObject go in Host.objetos.ToList())
            {
                if (!(inactivos || go.activeInHierarchy) || go.name != partes[0] || (partes.Length > 1 && go.transform.parent != null)) continue;
                Transform t = go.transform;
                for (int i = 1; i < partes.Length && t != null; i++)
                    t = t.hijos.FirstOrDefault(h => h.name == partes[i] && (inactivos || h.gameObject.activeInHierarchy));
                if (t != null) return t.gameObject;
            }
            return null;
        }

        internal static GameObject Clonar(GameObject origen, Dictionary<Object, Object> mapa, Transform padre)
        {
            var go = new GameObject(origen.name) { activo = origen.activo };
            mapa[origen] = go;
            mapa[origen.transform] = go.transform;
            go.transform.lp = origen.transform.lp;
            go.transform.lr = origen.transform.lr;
            go.transform.ls = origen.transform.ls;
            if (padre != null) { go.transform.padre = padre; padre.hijos.Add(go.transform); }
            foreach (Component c in origen.componentes.Where(c => !(c is Transform)))
            {
                Component copia = (Component)c.Copia();
                copia.gameObject = go;
                if (copia is MonoBehaviour mb) { mb.ReiniciarVida(); if (!go.plantilla) Host.comportamientos.Add(mb); }
                go.componentes.Add(copia);
                mapa[c] = copia;
            }
            foreach (Transform hijo in origen.transform.hijos.ToList()) Clonar(hijo.gameObject, mapa, go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public virtual Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Component GetComponent(Type tipo) => gameObject.GetComponent(tipo);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform padre;
        internal List<Transform> hijos = new List<Transform>();

        public override Transform transform => this;
        public Transform parent { get => padre; set => SetParent(value); }
        public int childCount => hijos.Count;
        public Transform GetChild(int i) => hijos[i];
        public IEnumerator GetEnumerator() => hijos.ToList().GetEnumerator();

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
        public Vector3 lossyScale => padre == null ? ls : Vector3.Scale(padre.lossyScale, ls);
        public Quaternion rotation
        {
            get => padre == null ? lr : padre.rotation * lr;
            set => lr = padre == null ? value : Quaternion.Inverse(padre.rotation) * value;
        }
        public Vector3 position
        {
            get => padre == null ? lp : padre.TransformPoint(lp);
            set => lp = padre == null ? value : padre.InverseTransformPoint(value);
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public void SetParent(Transform nuevo) => SetParent(nuevo, true);
        /// <summary>
        /// Unlike Unity, which sends OnDisable or OnEnable when reparenting changes whether an
        /// object is active in the hierarchy, this stub only moves the transform between child
        /// lists and fixes its local values.
        /// </summary>
        public void SetParent(Transform nuevo, bool mantenerMundo)
        {
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            padre?.hijos.Remove(this);
            padre = nuevo;
            nuevo?.hijos.Add(this);
            if (!mantenerMundo) return;
            position = p;
            rotation = r;
            Vector3 ps = nuevo == null ? Vector3.one : nuevo.lossyScale;
            ls = new Vector3(ps.x == 0 ? s.x : s.x / ps.x, ps.y == 0 ? s.y : s.y / ps.y, ps.z == 0 ? s.z : s.z / ps.z);
        }

        List<Transform> Hermanos => padre != null ? padre.hijos : null;
        /// <summary>
        /// A root object always gives 0 here, where Unity gives its index among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() => Hermanos?.IndexOf(this) ?? 0;
        public void SetSiblingIndex(int i)
        {
            var h = Hermanos;
            // Roots are left where they are, unlike Unity, which reorders the scene's root
            // objects.
            if (h == null) return;
            h.Remove(this);
            h.Insert(Math.Max(0, Math.Min(i, h.Count)), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public Transform Find(string ruta)
        {
            Transform t = this;
            foreach (string parte in ruta.Split('/'))
                if ((t = t?.hijos.FirstOrDefault(h => h.name == parte)) == null) return null;
            return t;
        }

        public void Rotate(Vector3 eje, float angulo) => lr = lr * Quaternion.AngleAxis(angulo, eje);
        public void Rotate(Vector3 euler) => lr = lr * Quaternion.Euler(euler);
        public void RotateAround(Vector3 punto, Vector3 eje, float angulo)
        {
            Quaternion q = Quaternion.AngleAxis(angulo, eje);
            position = punto + q * (position - punto);
            rotation = q * rotation;
        }
        public void LookAt(Transform objetivo) => LookAt(objetivo.position);
        public void LookAt(Vector3 punto)
        {
            if (punto - position != Vector3.zero) rotation = Quaternion.LookRotation(punto - position, Vector3.up);
        }
    }

    public class Behaviour : Component
    {
        bool habilitado = true;
        internal bool despierto, vivo, iniciado;
        public bool enabled
        {
            get => habilitado;
            set
            {
                if (habilitado == value) return;
                habilitado = value;
                if (this is MonoBehaviour mb && despierto && gameObject.activeInHierarchy) Host.Mensaje(mb, value ? "OnEnable" : "OnDisable");
                vivo = value && despierto && gameObject.activeInHierarchy;
            }
        }
        public bool isActiveAndEnabled => habilitado && gameObject != null && gameObject.activeInHierarchy;
        internal void ReiniciarVida() { despierto = vivo = iniciado = false; destruido = false; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator rutina) => Host.IniciarRutina(this, rutina, null);
        public Coroutine StartCoroutine(string metodo) => Host.IniciarRutina(this, (IEnumerator)Host.Mensaje(this, metodo), metodo);
        public void StopCoroutine(string metodo) => Host.rutinas.RemoveAll(r => r.dueno == this && r.nombre == metodo);
        public void StopCoroutine(IEnumerator rutina) => Host.rutinas.RemoveAll(r => r.dueno == this && r.raiz == rutina);
        public void StopCoroutine(Coroutine rutina) => Host.rutinas.Remove(rutina);
        public void StopAllCoroutines() => Host.rutinas.RemoveAll(r => r.dueno == this);

        public void Invoke(string metodo, float segundos) => Host.llamadas.Add(new Host.Llamada { dueno = this, metodo = metodo, cuando = Time.time + segundos, cada = -1 });
        public void InvokeRepeating(string metodo, float segundos, float cada) => Host.llamadas.Add(new Host.Llamada { dueno = this, metodo = metodo, cuando = Time.time + segundos, cada = cada });
        public void CancelInvoke() => Host.llamadas.RemoveAll(l => l.dueno == this);
        public void CancelInvoke(string metodo) => Host.llamadas.RemoveAll(l => l.dueno == this && l.metodo == metodo);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float segundos;
        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    // Yielded from a coroutine, it is run as a nested routine: the coroutine waits while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour dueno;
        internal string nombre;
        internal IEnumerator raiz;
        internal Stack<IEnumerator> pila = new Stack<IEnumerator>();
        internal object espera;
        internal float reanudar;
        internal int ultimoCuadro;
        internal bool terminada;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is discarded and AddComponent never reads this attribute, so unlike Unity no
        /// required component is added along with the one asked for.
        /// </summary>
        public RequireComponent(Type tipo) { }
    }
}
