using UnityEngine;
using UnityEngine.UI;

// This script fades a full-screen image in and out.
public class faderInOut : MonoBehaviour
{
    /// <summary>
    /// The fade state is static and shared, so only one faderInOut can run at a time.
    /// </summary>
    public static faderInOut ourFader;

    private static float fadeSpeed = 1.5f;          // Speed that the screen fades in and out.

    private static Image guiTexture;
    /// <summary>
    /// Three states: true is fading in, false is done, and null is fading out.
    /// </summary>
    private static bool? sceneStarting = true;      // Whether or not the scene is still fading in.

    public bool automatic = true;

    public float delayTime = 2.5f;

    public static string proximaEscena;


    void Awake()
    {
        // Start with the screen covered in black.

        guiTexture = GetComponent<Image>();
        guiTexture.color = Color.black;

        if (automatic)
        {
            // Once delayTime has passed, Update starts calling EndScene every frame.
            Invoke("AutoEndScene", delayTime);
        }

    }


    void Update()
    {
        // If the scene is starting...
        if (sceneStarting == true)
            // ... call the StartScene function.
            StartScene();

        //Para hacer OUT
        if (sceneStarting == null)
        {
            EndScene();
        }

    }


    static void FadeToClear()
    {
        // Move the colour of the texture from itself towards transparent.
        guiTexture.color = Vector4.MoveTowards(
            guiTexture.color,
            Color.clear,
            fadeSpeed * Time.deltaTime
        );
    }

    static void FadeToBlack()
    {
        // Move the colour of the texture from itself towards black.
        guiTexture.color = Vector4.MoveTowards(
            guiTexture.color,
            Color.black,
            fadeSpeed * Time.deltaTime
        );
    }

    static void StartScene()
    {
        // Fade the texture to clear.
        FadeToClear();

        // If the texture is almost clear...
        if (guiTexture.color.a <= 0.05f)
        {
            // ... set the colour to clear and disable the image.
            guiTexture.color = Color.clear;
            guiTexture.enabled = false;
            sceneStarting = false;
        }
    }


    public static void EndScene()
    {
        // Make sure the texture is enabled.
        sceneStarting = null;
        guiTexture.enabled = true;
        FadeToBlack();

        // Once the texture is almost black, start fading in again.
        if (guiTexture.color.a >= 0.95f)
        {
            // Setting true starts fading in again, and nothing here loads proximaEscena.
            sceneStarting = true;
        }


    }

    public void AutoEndScene()
    {
        // Make sure the texture is enabled.
        sceneStarting = null;
        guiTexture.enabled = true;

        if (Application.loadedLevelName == "logo")
        {
            proximaEscena = "entrada";
        }
    }


}
