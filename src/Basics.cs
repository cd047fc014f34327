using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    /// <summary>
    /// SetRelative moves each cube by (-2, 2, 0) from where it starts. -1 loops forever, and Yoyo
    /// plays back and forth.
    /// </summary>
    void Start()
    {
        DOTween.Init(); // Required: sets up DOTween with default options

        // Test basic Transform shortcuts
        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

        // Test alternate tween creation methods that are useful for properties not available directly from Transform
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
    }
}
