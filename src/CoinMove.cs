using UnityEngine;

public class CoinMove : MonoBehaviour {
    private bool actived;
    private float startTime;

    // Use this for initialization
    void OnEnable () {
        actived = false;
    }
	
	// Update is called once per frame
	void Update () {
	    if(!actived){
            return;
        }
        // Lerp clamps t at 1, so at 5 per second the parent lands on the player after 0.2 s.
        startTime += Time.deltaTime * 5;
        transform.parent.position = Vector3.Lerp(transform.parent.position,Player.self.transform.position,startTime);
    }

    void OnTriggerEnter() {
        // it is when magnet runing when coin move to magnet's possition
        if (Player.self.magnetLastTime > 0) {
            actived = true;
            startTime = 0;
        }
    }
}
