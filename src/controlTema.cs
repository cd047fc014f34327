/*
 * Dresses the scene for the selected egg's element when it starts: background texture, light
 * colour and intensity, egg material and matching particle objects. The element string uses the
 * same four labels as SplitMeshIntoTriangles, and any other value leaves the scene unchanged.
 */
using UnityEngine;
using UnityEngine.UI;


public class controlTema : MonoBehaviour {

    private Light luz;
    private Color32 colorLuz;

    public Material materialFondo;
    public Texture fondoFuego;
    public Texture fondoHielo;
    public Texture fondoAgua;
    public Texture fondoRayo;    

    public Renderer rendererEgg;
    public Material materialFuego;
    public Material materialHielo;
    public Material materialAgua;
    public Material materialRayo;

    public GameObject particulasFuego;
    public GameObject particulasFuegoEgg;
    public GameObject particulasHielo;
    public GameObject particulasAgua;
    public GameObject particulasAguaEgg;    
    public GameObject particulasRayo;
    public GameObject particulasRayoEgg;

    private void Start()
    {
        // Needs an active Light in the scene. FindObjectOfType returns only one, so with several
        // lights only one is changed.
        luz = FindObjectOfType<Light>();
        

        switch (controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].elemento.ToString())
        {
            case "fuego":
                materialFondo.SetTexture(0, fondoFuego);
                // Every case sets the same opaque white at intensity 1, so only the texture,
                // material and particles differ.
                colorLuz = new Color32(255, 255, 255, 255);
                luz.color = colorLuz;
                luz.intensity = 1.0f;
                rendererEgg.material = materialFuego;
                particulasFuego.SetActive(true);
                particulasFuegoEgg.SetActive(true);

                break;
            case "hielo":
                materialFondo.SetTexture(0, fondoHielo);
                colorLuz = new Color32(255, 255, 255, 255);
                luz.color = colorLuz;
                luz.intensity = 1.0f;
                rendererEgg.material = materialHielo;
                // Ice turns on a single particle object and has no egg-attached one, unlike the
                // other elements.
                particulasHielo.SetActive(true);
                break;
            case "agua":
                materialFondo.SetTexture(0, fondoAgua);
                colorLuz = new Color32(255, 255, 255, 255);
                luz.color = colorLuz;
                luz.intensity = 1.0f;
                rendererEgg.material = materialAgua;
                particulasAgua.SetActive(true);
                particulasAguaEgg.SetActive(true);
                break;
            case "rayo":
                materialFondo.SetTexture(0, fondoRayo);
                colorLuz = new Color32(255, 255, 255, 255);
                luz.color = colorLuz;
                luz.intensity = 1.0f;
                rendererEgg.material = materialRayo;
                particulasRayo.SetActive(true);
                particulasRayoEgg.SetActive(true);
                break;
        }        
    }
}
