/*
 * Base UI window that shows or hides itself by toggling its own GameObject's active state.
 */
using UnityEngine;

public class AbstractUIWindow : MonoBehaviour {
    public virtual void Show () {
        gameObject.SetActive (true);
    }

    public virtual void Hide () {
        gameObject.SetActive (false);
    }

    public GameObject getGameObject {
        get { return gameObject; }
    }
}
