/*
 * On Start, flings the scroll view leftward once with a horizontal velocity of -3000.
 */
using UnityEngine;
using UnityEngine.UI;

public class InappSceneFirstTimeAnim : MonoBehaviour {
    public ScrollRect PanelRect;
    // Use this for initialization
    void Start ()
    {
        PanelRect.velocity = new Vector2(-3000,0);
    }

}
