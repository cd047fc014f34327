/*
 * Drives the dragon along the "BezierCurve3" path and diverts it toward food. While foodSpawner
 * reports no food, it returns to the point saved when it left the path and then resumes following
 * the curve. While food exists and the first item is ready, it saves that leave point, turns to
 * the newest item, moves toward it and bites within 3 units. restaTiempo holds the time spent off
 * the path, so curve time resumes where it stopped.
 */
using UnityEngine;

public class SphereDistance : MonoBehaviour
{
    private IBezierCurveManager bezierCurveManager;
 
    public float DistanceAhead;
    public float TimeAhead;
    public GameObject pathSwitch;
    string nombreCamino;
    bool stop;
    public GameObject dragon;
    Animator mianimator;
    
    foodSpawn foodSpawner;
    GameObject lastSpawn;
   
    controlAnimDragon controlAnimDragon;
   
    float restaTiempo;
    float time;
    
    GameObject foodTemp;
    
    bool foodScale = true;
    
    Quaternion targetRotation;
    
    Vector3 ultimaPos;
    bool pathStored;
    void Awake()
    {
	    nombreCamino = "BezierCurve3";
	    
        bezierCurveManager = GameObject.Find(nombreCamino).GetComponent(typeof(IBezierCurveManager)) as IBezierCurveManager;
       
        stop = false;
        
        mianimator = dragon.GetComponent<Animator>();
        
        foodSpawner = GameObject.Find("foodSpawner").GetComponent<foodSpawn>();
        
       this.controlAnimDragon = dragon.GetComponent<controlAnimDragon>();
    }
 
   
    void Update()
    {
	    //Comprobar que no hay mas comida
	    if(foodSpawner.anyFood() <= 0)
		{
			if(pathStored)
			{
				lookAtSmooth(ultimaPos, 5.0f);
				transform.position = Vector3.MoveTowards(transform.position, ultimaPos, Time.deltaTime * 5);
				
				// MoveTowards lands exactly on the target, so the distance reaches 0 only on
				// arrival. Leaving at curve time 10 and returning at Time.time 16 gives
				// restaTiempo 6, so the next frame samples curve time 10 again.
				if(Vector3.Distance(transform.position, ultimaPos) <= 0f)
				{
					restaTiempo = Time.time - time;
					
					pathStored = false;
				}
			}
			else
			{
				time = Time.time-restaTiempo;
		   		// A Lerp factor of 0.2 eases toward the curve point each frame instead of
		   		// snapping, so the dragon trails it slightly.
		   		transform.position  = Vector3.Lerp (transform.position, bezierCurveManager.GetPositionAtDistance(DistanceAhead, time + TimeAhead), 0.2f);
		   		lookAtSmooth(lookBezier(), 5f);
			}
			
		}
		else
		{
			// Only the first list entry's ready flag decides this; while it is not ready, the
			// dragon keeps following the curve.
			if(!foodSpawner.listaComida[0].GetComponent<foodCollider>().getIsReady())
			{
				time = Time.time-restaTiempo;
		   		transform.position  = Vector3.Lerp (transform.position, bezierCurveManager.GetPositionAtDistance(DistanceAhead, time + TimeAhead), 0.2f);
		   		lookAtSmooth(lookBezier(), 5f);
			}
		
		    // anyFood() is used as a count, so index anyFood()-1 is the newest entry. While this
		    // branch runs, time is not updated and the curve position stays frozen.
		    if(foodSpawner.listaComida[foodSpawner.anyFood()-1] != null && foodSpawner.listaComida[0].GetComponent<foodCollider>().getIsReady())
		    {
			    
			    storePathPosition();
			    
			    lastSpawn = foodSpawner.listaComida[foodSpawner.anyFood()-1];
			    
			    lookAtSmooth(lastSpawn.transform.position, 5f);
			    
			    transform.position = Vector3.MoveTowards(transform.position, lastSpawn.transform.localPosition, Time.deltaTime * 5);
			    
			    // The bite fires only for the object named micro_dragon_prefab, and only when the
			    // base layer is neither in dragon_bite nor transitioning, so it is not retriggered
			    // every frame.
			    if(Vector3.Distance(transform.position, lastSpawn.transform.position) <= 3)
			    {
				    Debug.Log("Activar por distancia");
				    
				    if(this.name == "micro_dragon_prefab")
				    {
						if(!mianimator.GetCurrentAnimatorStateInfo(0).IsName("dragon_bite") && !mianimator.IsInTransition(0))
				    	{
					    	Debug.Log("ÑAM!");
					        mianimator.SetTrigger("atacar");
					        this.controlAnimDragon.sonido.playClip(3);
				    	}
					}
				    
			    }
				return;
		    }
		    
		    
		}
	    
	    
	    
    }
    
    void storePathPosition()
    {
	    // The leave point is saved once; later frames keep the first value until the return trip
	    // clears pathStored.
	    if(!pathStored)
	    {
		    this.ultimaPos = transform.position;
		    pathStored = true;
		}
	}
    
    //METODO QUE HACE DE LOOKAT SUAVIZADO HACIA POSICION
    void lookAtSmooth(Vector3 target, float velocity)
    {
	        // Slerp by deltaTime*velocity turns a fraction each frame; at velocity 5 and 60 fps,
	        // that is about 8% of the remaining angle.
	        Quaternion targetRotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * velocity);
    }
    
    //METODO QUE DEVUELVE POSICION MIRAR
    Vector3 lookBezier()
    {
	    // The heading point sits a fifth of the way toward the curve point at distance 0.2 for the
	    // current time.
	    return Vector3.Lerp (transform.position, bezierCurveManager.GetPositionAtDistance(0.2f, time + TimeAhead), 0.2f);
    }
    
    
    
    public void setStopTrue()
    {
	    stop = true;
    }
    
     public void setStopFalse()
    {
	    stop = false;
    }
    
    public bool getStop()
    {
	    return stop;
    }
    
    
    public void restarTiempo()
    {
	    // Recomputes the offset so the next path frame resumes from the last stored curve time.
	    this.restaTiempo = Time.time-time;
    }
    
    public void setfoodScaleTrue()
    {
	    foodScale = true;
    }
    
}
