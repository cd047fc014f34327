/*
 * Handles one spawned food item. In Start it looks up the scene objects it needs and registers
 * itself with the spawner. It becomes edible once it has collided with anything other than the
 * dragon. While the dragon overlaps its trigger, and it is the most recently registered food, it
 * adds life and score by food type, caps life at the maximum, pulses the score text, unregisters
 * itself and destroys itself. OnDestroy then hides the exclamation marker, spawns an effect at its
 * position and calls continueKillDragon.
 */
using UnityEngine;
using DG.Tweening;

public class foodCollider : MonoBehaviour {

    public GameObject controlVida;
    private foodSpawn foodSpawner;
    private controlAnimDragon dragon;
    /// <summary>
    /// Stays false until the first collision with a non-dragon object, so the dragon cannot eat
    /// food that is still falling.
    /// </summary>
    private bool isReady;
    private GameObject pctvidatext;
    private exclamationLook exclamation;
    // Use this for initialization
    void Start () {
        isReady = false;
        controlVida = GameObject.Find("controlVida");
        dragon = GameObject.Find("micro_dragon_prefab").GetComponent<controlAnimDragon>();
        exclamation = GameObject.Find("exclamation").GetComponent<exclamationLook>();
        foodSpawner = GameObject.Find("foodSpawner").GetComponent<foodSpawn>();
        // Registers in the spawner's list that OnTriggerStay checks against, so it must happen
        // before any eating.
        foodSpawner.addThisFood(this.gameObject);
        pctvidatext = GameObject.Find("Canvas/puntuacionTXT");
    }
	
    void OnCollisionStay(Collision collision){
        if(collision.gameObject.name!="micro_dragon"){
            isReady = true;
            // Shows the marker once the food has landed.
            exclamation.enableRenderer();
        }
    }

    /// <summary>
    /// Second half of the score pulse: returns the text's Y scale to 1 over 0.2s after the 0.1s
    /// grow to 1.3.
    /// </summary>
    void restoreSize(){
        pctvidatext.transform.DOScaleY(1,0.2f).Play();
    }

    void OnTriggerStay(Collider other){
        if(isReady && other.name == "micro_dragon"){
            // anyFood() is the list count, so only the last registered food can be eaten.
            if(this.gameObject == foodSpawner.listaComida[foodSpawner.anyFood() - 1]){
                if(controlVida.GetComponent<controlVidaEnergy>().getVida() > 0)
                {
                    // Instantiated prefabs carry the "(Clone)" suffix. Cake, Donuts, HamEgg and
                    // Burger give 2, 4, 8 and 10 life and score, and any other name adds nothing.
                    if (this.name == "Cake(Clone)")
                    {
                        controlVida.GetComponent<controlVidaEnergy>().addVida(2);
                        dragon.addScore(2);
                        pctvidatext.transform.DOScaleY(1.3f, 0.1f).Play().OnComplete(restoreSize);
                        dragon.StartCoroutine("animOjosFeliz");
                    }
                    if (this.name == "Donuts(Clone)")
                    {
                        controlVida.GetComponent<controlVidaEnergy>().addVida(4);
                        dragon.addScore(4);
                        pctvidatext.transform.DOScaleY(1.3f, 0.1f).Play().OnComplete(restoreSize);
                        dragon.StartCoroutine("animOjosFeliz");
                    }
                    if (this.name == "HamEgg(Clone)")
                    {
                        controlVida.GetComponent<controlVidaEnergy>().addVida(8);
                        dragon.addScore(8);
                        pctvidatext.transform.DOScaleY(1.3f, 0.1f).Play().OnComplete(restoreSize);
                        dragon.StartCoroutine("animOjosFeliz");
                    }
                    if (this.name == "Burger(Clone)")
                    {
                        controlVida.GetComponent<controlVidaEnergy>().addVida(10);
                        dragon.addScore(10);
                        pctvidatext.transform.DOScaleY(1.3f, 0.1f).Play().OnComplete(restoreSize);
                        dragon.StartCoroutine("animOjosFeliz");
                    }
                    // Caps life after the gain. For example, with life 95 and max 100, a Burger
                    // gives 105, which is set back to 100.
                    if (controlVida.GetComponent<controlVidaEnergy>().getVida() > controlVida.GetComponent<controlVidaEnergy>().getMaxVida())
                    {
                        controlVida.GetComponent<controlVidaEnergy>().setVida(controlVida.GetComponent<controlVidaEnergy>().getMaxVida());
                    }
                    foodSpawner.removeThisFood(this.gameObject);
                    Destroy(this.gameObject);
                }
            }
        }
    }

    void OnDestroy(){
        exclamation.disableRenderer();
        // The effect is loaded from Resources by name and placed where the food was.
        GameObject comidaFX = Instantiate(Resources.Load("comidaFX")) as GameObject;
        comidaFX.transform.position = this.gameObject.transform.position;
        controlVida.GetComponent<controlVidaEnergy>().continueKillDragon();
    }

    public bool getIsReady(){
        return isReady;
    }
}
