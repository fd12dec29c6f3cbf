/*
 * Animates one of two named spheres by scrolling its main texture. Every 0.1 seconds the offset
 * moves by 1/70, vertically on Sphere003 and horizontally on Sphere004; any other object does
 * nothing. The static uvroate holds whichever instance ran Start last.
 */
using UnityEngine;

public class uvRoate : MonoBehaviour
{
    private float nowFram = 0;
    private float time1;
    private float totalFrams = 70;
    public static uvRoate uvroate;

	// Use this for initialization
	void Start ()
    {
        uvroate = this;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (gameObject.name == "Sphere003")
        {
            time1 += Time.deltaTime;
            if (time1>=0.1f)
            {
                // Frame 35 gives an offset of 0.5. nowFram is never reset, so the offset keeps
                // rising past 1.
                gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, ((1/totalFrams) * nowFram)));
                nowFram++;
                time1 = 0;
            }
        }
        else if (gameObject.name == "Sphere004")
        {
            time1 += Time.deltaTime;
            if (time1 >= 0.1f)
            {
                gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(((1 / totalFrams) * nowFram),0));
                nowFram++;
                time1 = 0;
            }
        }
	}
}
