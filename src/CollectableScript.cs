/*
 * Pulses a light while the collectable object is active, so a deactivated (collected) one stops
 * pulsing.
 */
using UnityEngine;

public class CollectableScript : MonoBehaviour
{
    public Light collectableLight;
    public GameObject collectable;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(collectable.activeSelf == true)
        {
            pulseLight();
        }

       
	}

    void pulseLight()
    {
        float period = 1.0f;

        float cycles = Time.time / period;

        const float rad = Mathf.PI;

        // cos(πt) repeats every 2 s: t=0 gives 1, t=0.5 gives 0.5, t=1 gives 0, so intensity stays
        // within 0 to 1.
        float phase = Mathf.Cos(cycles * rad) * 0.5f + 0.5f;

        collectableLight.intensity = phase;
    }
}
