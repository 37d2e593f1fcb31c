/*
 * Each frame reads isPakaActive from the L04_paka on paka and sets this sprite to color1 when it
 * is active and color2 when not.
 */
using UnityEngine;

public class L04_panelOnOff_light : MonoBehaviour {



    public GameObject paka;
    

    public Color color1;
    public Color color2;
    
	
	void Update () {
	

        if (paka.GetComponent<L04_paka>().isPakaActive)
        {
            GetComponent<SpriteRenderer>().color = color1;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = color2;
        }
		
	}
}
