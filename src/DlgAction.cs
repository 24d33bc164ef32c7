/*
 * DOTween pop animations for a dialog's target transform. Show snaps the target to 0.2 scale, then
 * goes to 1.2, 0.9 and 1 over 0.35 seconds in total. Hide bounces from 1 to 1.2, shrinks to 0 and
 * then deactivates this component's own GameObject, which need not be target.
 */
using DG.Tweening;
using UnityEngine;

public class DlgAction : MonoBehaviour {

    public Transform target;

    public void Show () {

        Sequence sequence = DOTween.Sequence ();
        target.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
        sequence.Append (target.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).SetEase (Ease.Unset));
        sequence.Append (target.DOScale (new Vector3 (0.9f, 0.9f, 0.9f), 0.1f));
        sequence.Append (target.DOScale (new Vector3 (1f, 1f, 1f), 0.05f));
    }

    public void Hide (bool isGuide = false) {

        Sequence sequence = DOTween.Sequence ();
        target.localScale = new Vector3 (1f, 1f, 1f);
        sequence.Append (target.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.1f));
        sequence.Append (target.DOScale (new Vector3 (0f, 0f, 0f), 0.1f));
        sequence.AppendCallback (delegate {
            transform.gameObject.SetActive (false);
        });
    }

    public void OnEnable () {

    }
    // Start is called before the first frame update
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }
}
