/*
 * Sets screen orientation rules by scene name on start, then each frame shows or hides a rotation
 * hint in the "mascota" scene and quits the app while Escape, which is the Android back key, is
 * held. The focus and pause callbacks only write log messages.
 */
using UnityEngine;

public class ANDROIDCB : MonoBehaviour
{

	public GameObject rotationTXT;
	
	void Start()
	{
		if (Application.loadedLevelName == "mascota")
		{
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			// Only this branch sets AutoRotation, and the autorotate flags apply only while
			// orientation is AutoRotation, so other scenes keep whatever orientation was already
			// set.
			Screen.orientation = ScreenOrientation.AutoRotation;
			Debug.Log("debugAndroid ->> estamos en "+Application.loadedLevelName+" en "+Screen.orientation);
		}
		else 
		{
			Screen.autorotateToLandscapeLeft = false;
			Screen.autorotateToLandscapeRight = false;
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = true;
		
			Debug.Log("debugAndroid ->> estamos en "+Application.loadedLevelName+" en "+Screen.orientation);
		}
	}
	
	void Update()
	{
		// DETECCION ORIENTACION
		if(Application.loadedLevelName == "mascota")
		{
			// Only LandscapeRight hides the hint; LandscapeLeft and every other value show it,
			// even though Start allows left landscape as well.
			if(Screen.orientation == ScreenOrientation.LandscapeRight)
			{
				rotationTXT.SetActive(false);
			}
			else 
			{
				rotationTXT.SetActive(true);
			}
		}
		
		// DETECCION BACK KEY
		if(Input.GetKey(KeyCode.Escape))
		{
			Debug.Log("debugAndroid ->> Se ha pulsado back");
			
			Application.Quit();
		}
	}
	
	// Focus
	void OnApplicationFocus()
	{
		Debug.Log("debugAndroid ->> Tengo el foco de aplicacion");
	}
	
	// Pause
	void OnApplicationPause ()
	{
		Debug.Log("debugAndroid ->> He perdido el foco de aplicacion");
	}
	
}
