/*
 * Loops an attention animation on a button while it is enabled. The coroutine builds one DOTween
 * sequence, waits for its full duration, then builds the next one. Each sequence scales to 1, pops
 * to 1.3, wobbles by 5 degrees either way about the z axis, settles back to 1 and holds for 1.5
 * seconds. Disabling stops the loop and kills the current sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class VedioButtonAnimation : MonoBehaviour {
    private bool isStartTween = false;
    private RectTransform rect;
    private Coroutine _corotine;
    private Sequence sequence;

    private void OnEnable(){
        rect = transform.GetComponent<RectTransform>();
        isStartTween = true;
        _corotine = StartCoroutine(VedioTweenConutine());
    }

    private void OnDisable(){
        if(_corotine != null){
            StopCoroutine(_corotine);
            // Kill stops a half-played wobble but leaves the rotation and scale where they were.
            sequence.Kill();
        }
    }

    IEnumerator VedioTweenConutine(){
        while(isStartTween){
            float intervalTime = VedioButtonDoTween();
            yield return new WaitForSeconds(intervalTime);
        }
    }

    private float VedioButtonDoTween(){
        sequence = DOTween.Sequence();
        sequence.Append(rect.DOScale(1f,0.5f));
        sequence.Append(rect.DOScale(1.3f, 0.2f));
        float rotatePower = 5f;
        sequence.Append(rect.DORotate(Vector3.forward * rotatePower,0.05f,RotateMode.Fast));
        sequence.Append(rect.DORotate(Vector3.back * rotatePower,0.1f,RotateMode.Fast));
        sequence.Append(rect.DORotate(Vector3.forward * rotatePower,0.1f,RotateMode.Fast));
        sequence.Append(rect.DORotate(Vector3.back * rotatePower,0.1f,RotateMode.Fast));
        sequence.Append(rect.DORotate(Vector3.forward * rotatePower,0.1f,RotateMode.Fast));
        sequence.Append(rect.DORotate(Vector3.back * rotatePower,0.1f,RotateMode.Fast));
        sequence.Append(rect.DORotate(Vector3.zero,0.05f,RotateMode.Fast));
        sequence.Append(rect.DOScale(1f, 0.2f));
        // Tweens to the scale it already has, so it works as a 1.5 second pause.
        sequence.Append(transform.DOScale(1f, 1.5f));
        // Total is 0.5 + 0.2 + 0.05 + 5 * 0.1 + 0.05 + 0.2 + 1.5 = 3 seconds, so the next sequence
        // starts as this one ends.
        return sequence.Duration(true);
    }
}
