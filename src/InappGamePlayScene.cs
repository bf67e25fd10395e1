/*
 * Each time the object is enabled, this flings the scroll view sideways, and the direction
 * alternates between enables. It flings left when temp is 1 and right when temp is 2, then flips
 * temp. Any other value of temp does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class InappGamePlayScene : MonoBehaviour
{
    public ScrollRect PanelRect;
    public int temp = 1;

    void OnEnable()
    {
        
        if( temp == 1)
        {
            PanelRect.velocity = new Vector2(-3000, 0);
            temp = 2;
        }
        else if (temp == 2)
        {
            PanelRect.velocity = new Vector2(3000, 0);
            temp = 1;
        }
    }
}
