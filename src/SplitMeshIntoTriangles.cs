/*
 * Breaks the egg apart once its tap count runs out. Start caches the selected egg's element name,
 * and controlHuevo calls startDestroy, which runs stopThemeParticles. That coroutine turns off
 * looping on the element's particle systems and polls once a second until they have stopped, then
 * starts SplitMesh. SplitMesh copies every triangle of every submesh into its own short-lived
 * physics object and pushes the pieces outward. It then hides the intact egg, hands control to
 * controlHuevo.esperar, slows time for one second and destroys the egg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SplitMeshIntoTriangles : MonoBehaviour {
    
    public GameObject controlHuevo;

    public GameObject destroyFxFuego;   
    public GameObject BloqueParticulasFuego;
    public ParticleSystem ParticulasFuego0;
    public ParticleSystem ParticulasFuego1;
    public ParticleSystem ParticulasFuego2;
    public ParticleSystem ParticulasFuego3;
    public ParticleSystem ParticulasFuego4;
    public ParticleSystem ParticulasFuego5;
    public ParticleSystem ParticulasFuego6;
    public ParticleSystem ParticulasFuego7;

    public GameObject destroyFxAgua;    
    public GameObject BloqueParticulasAgua;
    public ParticleSystem ParticulasAgua0;    

    public GameObject destroyFxRayoHielo;
    public GameObject BloqueParticulasHielo;
    public ParticleSystem ParticulasHielo0;
    public ParticleSystem ParticulasHielo1;
    public ParticleSystem ParticulasHielo2;

    public GameObject BloqueParticulasRayo;    
    public ParticleSystem ParticulasRayo0;

    private bool clickado = false;
    private string tema;
    	
    private void Start ()
    {
        tema = controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].elemento.ToString();        
    }   

    public void startDestroy()
    {        
       StartCoroutine(stopThemeParticles(tema));
    }

    /// <summary>
    /// Clearing loop lets each system finish its current cycle and die out instead of being cut
    /// off, and isStopped turns true only once its particles are gone. A tema other than the four
    /// labels skips every case, so the coroutine ends and the mesh is never split.
    /// </summary>
    IEnumerator stopThemeParticles(string tema)
    {
        switch (tema)
        {
            case "fuego":
                ParticulasFuego0.loop = false;
                ParticulasFuego1.loop = false;
                ParticulasFuego2.loop = false;
                ParticulasFuego3.loop = false;
                ParticulasFuego4.loop = false;
                ParticulasFuego5.loop = false;
                ParticulasFuego6.loop = false;
                ParticulasFuego7.loop = false;
                // The loop waits until all eight systems have stopped.
                while (ParticulasFuego0.isStopped==false || ParticulasFuego1.isStopped == false || ParticulasFuego2.isStopped == false || ParticulasFuego3.isStopped == false || ParticulasFuego4.isStopped == false || ParticulasFuego5.isStopped == false || ParticulasFuego6.isStopped == false || ParticulasFuego7.isStopped == false)
                {
                    yield return new WaitForSeconds(1f);
                }                
                // Fire and ice also remove their particle containers, while the water and
                // lightning cases go straight to the split.
                Destroy(BloqueParticulasFuego);
                StartCoroutine(SplitMesh());
                break;
            case "hielo":
                ParticulasHielo0.loop = false;
                ParticulasHielo1.loop = false;
                ParticulasHielo2.loop = false;
                while (ParticulasHielo0.isStopped == false || ParticulasHielo1.isStopped == false || ParticulasHielo2.isStopped == false)
                {
                    yield return new WaitForSeconds(1f);
                }
                Destroy(BloqueParticulasHielo);
                StartCoroutine(SplitMesh());
                break;
            case "agua":
                ParticulasAgua0.loop = false;
                while (ParticulasAgua0.isStopped == false)
                {
                    yield return new WaitForSeconds(1f);
                }
                StartCoroutine(SplitMesh());
                break;
            case "rayo":
                ParticulasRayo0.loop = false;
                while (ParticulasRayo0.isStopped == false)
                {
                    yield return new WaitForSeconds(1f);
                }
                StartCoroutine(SplitMesh());
                break;
        }
    }

    /// <summary>
    /// Turns on the element's break effect object, and ice and lightning share destroyFxRayoHielo.
    /// SplitMesh calls this once per triangle, and activating an object that is already active
    /// leaves it as it is.
    /// </summary>
    private void destroyFx(string tema)
    {
        switch (tema)
        {
            case "fuego":
                destroyFxFuego.SetActive(true);
                break;
            case "hielo":
                destroyFxRayoHielo.SetActive(true);
                break;
            case "agua":
                destroyFxAgua.SetActive(true);
                break;
            case "rayo":
                destroyFxRayoHielo.SetActive(true);
                break;
        }
    }

    IEnumerator SplitMesh()
    {        
        MeshFilter MF = GetComponent<MeshFilter>();
        MeshRenderer MR = GetComponent<MeshRenderer>();
        // Each Mesh array property returns a fresh array, so the arrays are read once here and not
        // inside the triangle loop. The mesh needs normals and UVs for every vertex, since each
        // index reads all three arrays.
        Mesh M = MF.mesh;
        Vector3[] verts = M.vertices;
        Vector3[] normals = M.normals;
        Vector2[] uvs = M.uv;
        int subMesh = 0;
        while (subMesh < M.subMeshCount)
        {
            int[] indices = M.GetTriangles(subMesh);
            // Each triangle is 3 indices, so a 300-triangle submesh yields 300 pieces.
            for (int i = 0; i < indices.Length; i += 3)
            {
                Vector3[] newVerts = new Vector3[3];
                Vector3[] newNormals = new Vector3[3];
                Vector2[] newUvs = new Vector2[3];
                for (int n = 0; n < 3; n++)
                {
                    int index = indices[i + n];
                    newVerts[n] = verts[index];
                    newUvs[n] = uvs[index];
                    newNormals[n] = normals[index];
                }
                Mesh mesh = new Mesh();
                mesh.vertices = newVerts;                
                mesh.normals = newNormals;
                mesh.uv = newUvs;                
                // Listing the triangle in both windings gives it a front and a back face, so the
                // flat piece stays visible as it tumbles.
                mesh.triangles = new int[] { 0, 1, 2, 2, 1, 0 };
                // Names restart per submesh: i = 0 gives Triangle 0 and i = 3 gives Triangle 1, so
                // pieces from different submeshes can share a name.
                GameObject GO = new GameObject("Triangle " + (i / 3));
                // Copying the egg's position, rotation and scale puts each piece exactly where it
                // sat on the egg, because its vertices are still in the egg's local space.
                GO.transform.position = transform.position;
                GO.transform.rotation = transform.rotation;
                GO.transform.localScale = transform.localScale;
                // The material index follows the submesh, so the renderer needs at least as many
                // materials as the mesh has submeshes.
                GO.AddComponent<MeshRenderer>().material = MR.materials[subMesh];
                
                Renderer tmpRend = GO.GetComponent<MeshRenderer>();
                tmpRend.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                tmpRend.receiveShadows = false;
                tmpRend.useLightProbes = false;

                // The MeshFilter is added before the BoxCollider so the collider sizes itself to
                // this triangle's bounds.
                GO.AddComponent<MeshFilter>().mesh = mesh;
                GO.AddComponent<BoxCollider>();
                // Force 100 is applied from the egg's centre and fades with distance, reaching
                // nothing beyond 30 units.
                GO.AddComponent<Rigidbody>().AddExplosionForce(100/*pow&force*/, transform.position, 30/*radius of work force*/);
                destroyFx(tema);
                Destroy(GO, 1.5f);
                Destroy(mesh, 1.5f);
            }
        subMesh++;
        }

        // esperar starts a coroutine on controlHuevo, so it keeps running after this object is
        // destroyed.
        controlHuevo.GetComponent<controlHuevo>().esperar();
        MR.enabled = false;
        Time.timeScale = 0.5f;  // Cambiando el timescale podemos poner camara lenta
        // WaitForSeconds counts scaled time, so at half speed this 1 s wait lasts about 2 real
        // seconds. Normal speed then returns and the egg is destroyed.
        yield return new WaitForSeconds(1);
        Time.timeScale = 1f; // Resumir el juego ej. que no pausa
        Destroy(gameObject);
    }


}
