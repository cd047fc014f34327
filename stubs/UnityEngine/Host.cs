// Stand-in for the Unity engine's player loop. Host is not Unity's API: it is the small static class through which the
// player program registers scene builders and prefabs, runs frames and feeds touches, keys and the device's turns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Host
    {
        public static float frameTime = 1f / 30f;
        public static ScreenOrientation deviceOrientation = ScreenOrientation.Portrait;
        public static bool quitRequested;
        public static readonly List<Exception> errors = new List<Exception>();

        internal static List<GameObject> objetos = new List<GameObject>();
        internal static List<MonoBehaviour> comportamientos = new List<MonoBehaviour>();
        internal static List<Coroutine> rutinas = new List<Coroutine>();
        internal static List<Llamada> llamadas = new List<Llamada>();
        internal static List<(Object obj, float cuando)> porDestruir = new List<(Object, float)>();
        internal static bool creandoPlantilla;
        static List<Component> pendientes;
        static string escenaPendiente;
        static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> plantillas = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

        internal class Llamada { public MonoBehaviour dueno; public string metodo; public float cuando, cada; }

        public static void RegisterScene(string nombre, Action constructor) => escenas[nombre] = constructor;
        public static void RegisterPrefab(string nombre, Func<GameObject> constructor) => prefabs[nombre] = constructor;

        // Destroys the scene (not the objects kept with DontDestroyOnLoad) and builds the named one; the new objects wake
        // once the whole scene is built and wired, in creation order.
        public static void LoadScene(string nombre)
        {
            List<GameObject> viejos;
            while ((viejos = objetos.Where(g => !g.persistente && g.transform.parent == null).ToList()).Count > 0)
                foreach (GameObject g in viejos) DestruirAhora(g);
            Application.loadedLevelName = nombre;
            pendientes = new List<Component>();
            try { if (escenas.TryGetValue(nombre, out Action constructor)) constructor(); }
            finally
            {
                var lista = pendientes;
                pendientes = null;
                foreach (Component c in lista) if (c.gameObject.activeInHierarchy) Despertar(c);
            }
        }

        internal static void CargarAlFinal(string nombre) => escenaPendiente = nombre;

        internal static GameObject Plantilla(string nombre)
        {
            if (plantillas.TryGetValue(nombre, out GameObject go) && go) return go;
            creandoPlantilla = true;
            try { go = prefabs.TryGetValue(nombre, out var constructor) ? constructor() : new GameObject(nombre); }
            finally { creandoPlantilla = false; }
            return plantillas[nombre] = go;
        }

        // GameObject.Find for the host: inactive objects are found too.
        public static GameObject Find(string ruta) => GameObject.Buscar(ruta, true);

        public static void Touch(float x, float y) => Input.proximos.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
        public static void Key(KeyCode tecla) => Input.teclasProximas.Add(tecla);

        // The editor's gizmo pass: OnDrawGizmos on every behaviour, OnDrawGizmosSelected on the selected object's.
        public static void DrawGizmos(GameObject seleccionado)
        {
            foreach (MonoBehaviour mb in comportamientos.ToList()) if (mb) Mensaje(mb, "OnDrawGizmos");
            foreach (MonoBehaviour mb in seleccionado.GetComponents<MonoBehaviour>()) Mensaje(mb, "OnDrawGizmosSelected");
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n && !quitRequested; i++) Frame();
        }

        static void Frame()
        {
            Time.Avanzar();
            Input.Avanzar();
            Physics.Paso();
            foreach (MonoBehaviour mb in comportamientos.ToList())
                if (mb && mb.despierto && !mb.iniciado && mb.isActiveAndEnabled)
                {
                    mb.iniciado = true;
                    if (Mensaje(mb, "Start") is IEnumerator e) IniciarRutina(mb, e, "Start");
                }
            foreach (MonoBehaviour mb in comportamientos.ToList())
                if (mb && mb.iniciado && mb.isActiveAndEnabled) Mensaje(mb, "Update");
            foreach (Llamada l in llamadas.ToList())
            {
                if (!l.dueno) { llamadas.Remove(l); continue; }
                if (Time.time + 1e-4f < l.cuando || !llamadas.Contains(l)) continue;
                if (l.cada < 0) llamadas.Remove(l); else l.cuando += l.cada;
                Mensaje(l.dueno, l.metodo);
            }
            foreach (Coroutine r in rutinas.ToList())
            {
                if (!r.dueno || !r.dueno.gameObject.activeInHierarchy) { Terminar(r); continue; }
                if (r.ultimoCuadro == Time.frameCount || !rutinas.Contains(r)) continue;
                // Only a WaitForSeconds or another Coroutine is waited on; any other yielded
                // object, such as an AsyncOperation, lets the routine go on one frame later, where
                // Unity would wait until that operation had finished.
                bool lista = r.espera is WaitForSeconds ? Time.time + 1e-4f >= r.reanudar : !(r.espera is Coroutine c) || c.terminada;
                if (lista) Paso(r);
            }
            foreach (var d in porDestruir.ToList())
                if (Time.time + 1e-4f >= d.cuando) { porDestruir.Remove(d); DestruirAhora(d.obj); }
            Time.frameCount++;
            if (escenaPendiente != null) { string e = escenaPendiente; escenaPendiente = null; LoadScene(e); }
        }

        internal static Coroutine IniciarRutina(MonoBehaviour dueno, IEnumerator e, string nombre)
        {
            var r = new Coroutine { dueno = dueno, nombre = nombre, raiz = e };
            if (e == null) { r.terminada = true; return r; }
            r.pila.Push(e);
            rutinas.Add(r);
            Paso(r);
            return r;
        }

        static void Paso(Coroutine r)
        {
            r.ultimoCuadro = Time.frameCount;
            while (r.pila.Count > 0)
            {
                IEnumerator e = r.pila.Peek();
                bool sigue;
                try { sigue = e.MoveNext(); }
                catch (Exception ex) { Error(ex); Terminar(r); return; }
                if (!rutinas.Contains(r)) return;
                if (!sigue) { r.pila.Pop(); continue; }
                if (e.Current is IEnumerator anidada) { r.pila.Push(anidada); continue; }
                r.espera = e.Current;
                if (e.Current is WaitForSeconds w) r.reanudar = Time.time + w.segundos;
                return;
            }
            Terminar(r);
        }

        static void Terminar(Coroutine r) { r.terminada = true; rutinas.Remove(r); }

        // Calls a message method (public or private, found by reflection) if the behaviour has one.
        internal static object Mensaje(MonoBehaviour mb, string nombre, params object[] args)
        {
            var clave = (mb.GetType(), nombre);
            if (!metodos.TryGetValue(clave, out MethodInfo m))
            {
                for (Type t = mb.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == nombre && x.GetParameters().Length <= args.Length).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                metodos[clave] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException ex) { Error(ex.InnerException); return null; }
        }

        static void Error(Exception ex)
        {
            errors.Add(ex);
            Console.WriteLine("Exception: " + ex.GetType().Name + ": " + ex.Message + " " + ex.StackTrace?.Split('\n')[0].Trim());
        }

        internal static void Despertar(GameObject go)
        {
            foreach (Component c in go.componentes.ToList()) Despertar(c);
            foreach (Transform hijo in go.transform) Despertar(hijo.gameObject);
        }

        internal static void Despertar(Component c)
        {
            if (c.gameObject.plantilla || !(c is MonoBehaviour mb) || mb.destruido || !c.gameObject.activeInHierarchy) return;
            if (pendientes != null) { if (!pendientes.Contains(c)) pendientes.Add(c); return; }
            if (!mb.despierto) { mb.despierto = true; Mensaje(mb, "Awake"); }
            if (mb.enabled && !mb.vivo && !mb.destruido) { mb.vivo = true; Mensaje(mb, "OnEnable"); }
        }

        internal static void Desactivar(GameObject go)
        {
            foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToList())
            {
                rutinas.Where(r => r.dueno == mb).ToList().ForEach(Terminar);
                if (mb.vivo) { mb.vivo = false; Mensaje(mb, "OnDisable"); }
            }
            foreach (Transform hijo in go.transform) if (hijo.gameObject.activo) Desactivar(hijo.gameObject);
        }

        internal static void DestruirAhora(Object obj)
        {
            if (obj.destruido) return;
            if (obj is GameObject go)
            {
                go.destruido = true;
                foreach (Transform hijo in go.transform) DestruirAhora(hijo.gameObject);
                foreach (Component c in go.componentes.Where(c => !(c is Transform)).ToList()) DestruirAhora(c);
                go.transform.destruido = true;
                go.transform.padre?.hijos.Remove(go.transform);
                objetos.Remove(go);
                return;
            }
            // Destroying a Transform here destroys its whole GameObject, whereas Unity refuses to
            // destroy a Transform and logs an error instead.
            if (obj is Transform) { DestruirAhora(((Component)obj).gameObject); return; }
            obj.destruido = true;
            if (!(obj is Component comp)) return;
            if (!comp.gameObject.destruido) comp.gameObject.componentes.Remove(comp);
            if (obj is MonoBehaviour mb)
            {
                comportamientos.Remove(mb);
                if (mb.vivo) { mb.vivo = false; Mensaje(mb, "OnDisable"); }
                if (mb.despierto) Mensaje(mb, "OnDestroy");
            }
        }

        // Instantiate keeps references inside the cloned hierarchy pointing at the clones, event listeners included.
        internal static void Reasignar(Component c, Dictionary<Object, Object> mapa)
        {
            // Every field is remapped here, private and non-serialized ones included, while
            // Unity's Instantiate carries over and remaps only serialized fields.
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && mapa.TryGetValue(o, out Object nuevo)) f.SetValue(c, nuevo);
                    else if (v is UnityEventBase ev) f.SetValue(c, ev.Reasignar(mapa));
                }
        }

        // Clears the whole engine state (objects, time, input, prefabs, saved preferences cache) for a fresh start.
        public static void Reset()
        {
            foreach (GameObject go in objetos.Where(g => g.transform.parent == null).ToList()) DestruirAhora(go);
            objetos.Clear(); comportamientos.Clear(); rutinas.Clear(); llamadas.Clear(); porDestruir.Clear();
            plantillas.Clear(); errors.Clear();
            escenaPendiente = null; quitRequested = false;
            deviceOrientation = ScreenOrientation.Portrait;
            Time.time = 0; Time.frameCount = 0; Time.timeScale = 1;
            Input.proximos.Clear(); Input.teclasProximas.Clear(); Input.Avanzar();
            Screen.Reiniciar();
            PlayerPrefs.datos = null;
            Application.loadedLevelName = "";
        }
    }
}
