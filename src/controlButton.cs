/*
 * Spawns one promo button at a time under miCanvas and removes it on a timer. Update watches the
 * static mustSpawn and buttonsNumber, which the button scripts set as they leave: Twitter hands
 * over to Facebook (3), and Facebook hands back to the ad button (1). applyBonus lowers the
 * selected egg's remaining tap count by an amount tied to the button showing.
 */
using UnityEngine;

public class controlButton : MonoBehaviour {

    public Transform miCanvas;
    GameObject button;  
    private static int bonusAD;
    private static int bonusTW;
    private static int bonusFB;
    public static int buttonsNumber;    
    public static bool mustSpawn;
    public static bool mustStop;
    GameObject twPinObject;
    private static GameObject nextButton = null;
    public static GameObject FacebookSDK = null;

    private void Start()
    {
        // These values are negative, so applyBonus subtracts. With 50000 taps left and
        // buttonsNumber 3, 50000 + (-20000) leaves 30000. Until Start runs they are 0, and
        // applyBonus changes nothing.
        bonusAD = -30000;
        bonusTW = -15000;
        bonusFB = -20000;
        buttonsNumber = 1;
        mustSpawn = true; // para que se instancie el boton
    }  

    void Update () {
		
        // mustSpawn is cleared right away so each spawn happens once. A buttonsNumber outside 1 to
        // 3 spawns nothing.
        if (mustSpawn == true && buttonsNumber == 1)
        {
            button = Instantiate(Resources.Load("AdButton")) as GameObject;
            button.transform.SetParent(miCanvas, false);
            mustSpawn = false;
            Invoke("quitarBoton", 10);
        }

        if (mustSpawn == true && buttonsNumber == 2)
        {
            button = Instantiate(Resources.Load("TwButton")) as GameObject;
            button.transform.SetParent(miCanvas, false);
            mustSpawn = false;
            // Repeats every 10 s because the removal is skipped while mustStop is true. The first
            // run that acts cancels the repeat.
            InvokeRepeating("quitarBoton", 10f, 10f);
        }

        if (mustSpawn == true && buttonsNumber == 3)
        {
            button = Instantiate(Resources.Load("FbButton")) as GameObject;
            button.transform.SetParent(miCanvas, false);
            mustSpawn = false;
            InvokeRepeating("quitarBoton", 10f, 10f);
        }
    }

    void quitarBoton()
    {     
        if (buttonsNumber==1)
        {
            UnityAdsOnLoad.GetInstance().quitarBoton();
            // CancelInvoke with no name stops every pending Invoke on this component, including
            // the repeat.
            CancelInvoke();
        }       

        if (buttonsNumber == 2 && mustStop == false)
        {
            botonTwControl.GetInstance().quitarBoton();
            CancelInvoke();
        }

        if (buttonsNumber == 3 && mustStop == false)
        {
            botonFbControl.GetInstance().quitarBoton();
            CancelInvoke();
        }
    }

    public static void applyBonus()
    {
        switch (buttonsNumber)
        {
            case 1:
                controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones = controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones + bonusAD;
                break;
            case 2:
                controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones = controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones + bonusTW;
                break;
            case 3:
                controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones = controlJuegoJT.listaHuevos[controlJuegoJT.ultimoHuevoSeleccionado].numPulsaciones + bonusFB;
                break;
        }
    }
}
