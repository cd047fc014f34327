/*
 * Keeps one instance alive across scene loads and passes volume values unchanged to the "levelfx"
 * and "levelmusica" parameters of the assigned AudioMixer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class controlSonido : MonoBehaviour
{

    public static controlSonido sonido;
    public AudioMixer mixer;

    void Awake()
    {
        // The first instance persists, and any later copy, such as one from reloading its scene,
        // destroys itself.
        if (sonido == null)
        {
            DontDestroyOnLoad(gameObject);
            sonido = this;
        }
        else if (sonido != this)
        {
            Destroy(gameObject);
        }
    }

    public void setFxLevel(float sfxLevel){

        mixer.SetFloat("levelfx", sfxLevel);

    }


    public void setMusicLevel(float musicLevel){

        mixer.SetFloat("levelmusica", musicLevel);

    }






}
