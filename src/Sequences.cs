/*
 * Builds one DOTween sequence on target that moves up while rotating, then flattens, with a
 * relative X move of 4 spanning it all, played four times back and forth.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{
    public Transform target; // Reusable target

    void Start()
    {
        // Test sequences
        Sequence sequence = DOTween.Sequence();
        sequence.Append(target.DOMoveY(2, 1));
        sequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));
        sequence.Append(target.DOScaleY(.2f, 1));
        // Duration() is 2 here, from two 1-second steps, so the X move inserted at 0 lasts the
        // entire sequence.
        sequence.Insert(0, target.DOMoveX(4, sequence.Duration()).SetRelative());
        sequence.SetLoops(4, LoopType.Yoyo);
    }
}
