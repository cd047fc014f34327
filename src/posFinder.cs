using UnityEngine;

/// <summary>
/// Each frame moves the dragon toward the food at 3.5 units per second while it faces the followed
/// ball.
/// </summary>
public class posFinder : MonoBehaviour {
    
    public Transform transDragon;
    public Transform transBolaSeguida;
    public Transform transComida;
    private float velocidad;

    void Start () {
        velocidad = 3.5f;
    }

    void Update(){
        transDragon.position = Vector3.MoveTowards(transDragon.position, transComida.position, Time.deltaTime * velocidad);
        transDragon.LookAt(transBolaSeguida);
    }

}
