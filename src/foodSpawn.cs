/*
 * Creates food prefabs from Resources on request. Each type is gated and counted down by
 * controlFood, parented under the scene object "4", and dropped from height 10 at a random spot.
 * listaComida is filled by the food items themselves through addThisFood and emptied through
 * removeThisFood when eaten. The food field only keeps the latest spawned instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class foodSpawn : MonoBehaviour {
    private GameObject food;
    private GameObject pathSwitch;
    private controlFood controlfood;
    private GameObject myScene;
    public List<GameObject> listaComida;

    /// <summary>
    /// OnEnable runs before Start, so the parent scene object is found before any spawn call.
    /// </summary>
    void OnEnable(){
        myScene = GameObject.Find("4");
    }

    // Use this for initialization
    void Start () {
        pathSwitch = GameObject.Find("pathSwitcher");
        controlfood = GameObject.Find("controlFood").GetComponent<controlFood>();
    }

    public void spawnCake(){
        if(controlfood.canSpawnCake()){
            food = Instantiate(Resources.Load("Cake")) as GameObject;
            food.transform.SetParent(myScene.transform);
            // Gives a point within radius 5. Its y becomes Z shifted by -3, so (2,-1) lands at
            // (2,10,-4).
            Vector2 posXZ = Random.insideUnitCircle * 5;
            food.transform.position = new Vector3(posXZ.x, 10, posXZ.y - 3);
            controlfood.restarCake();
        }
    }

    public void spawnDonut()
    {
        if (controlfood.canSpawnDonut())
        {
            food = Instantiate(Resources.Load("Donuts")) as GameObject;
            food.transform.SetParent(myScene.transform);
            Vector2 posXZ = Random.insideUnitCircle * 5;
            food.transform.position = new Vector3(posXZ.x, 10, posXZ.y-3);
            controlfood.restarDonut();
        }
    }

    public void spawnBurger()
    {
        if (controlfood.canSpawnBurger())
        {
            food = Instantiate(Resources.Load("Burger")) as GameObject;
            food.transform.SetParent(myScene.transform);
            Vector2 posXZ = Random.insideUnitCircle * 5;
            food.transform.position = new Vector3(posXZ.x, 10, posXZ.y-3);
            controlfood.restarBurger();
        }
    }

    public void spawnEggBurger()
    {
        if (controlfood.canSpawnEggburger())
        {
            food = Instantiate(Resources.Load("HamEgg")) as GameObject;
            food.transform.SetParent(myScene.transform);
            Vector2 posXZ = Random.insideUnitCircle * 5;
            food.transform.position = new Vector3(posXZ.x, 10, posXZ.y-3);
            controlfood.restarEggburger();
        }
    }

    /// <summary>
    /// A destroyed Unity object tests false, so this reports whether the latest spawned food still
    /// exists.
    /// </summary>
    public bool getFood(){
        if(!food){
            return false;
        }
        return true;
    }

    public int anyFood(){
        return listaComida.Count;
    }

    public void addThisFood(GameObject food){
        listaComida.Add(food);
    }

    public void removeThisFood(GameObject food){
        listaComida.Remove(food);   
    }
	
}
