/*
 * Once spawned, it waits three seconds and spawns Beetle, then at five seconds spawns CirWave,
 * each once and at the same fixed point. DetroyFire spawns it when no monsters remain.
 */
using UnityEngine;

public class EndGame : MonoBehaviour {

    public GameObject Beetle;
    public GameObject CirWave;
    public float lastTime;
    public float curTime;
    private bool isRun;
    private bool isRun1;

	// Use this for initialization
	void Start () {
        lastTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        callBeetle();
	}

    private void callBeetle() {

        curTime = Time.time;

        if (curTime - lastTime >= 3 && !isRun) {
            Instantiate(Beetle, new Vector2(.48f, 0.001f), Quaternion.identity);
            isRun = true;
        }

        if (curTime - lastTime >= 5 && !isRun1)
        {
            Instantiate(CirWave, new Vector2(.48f, 0.001f), Quaternion.identity);
            isRun1 = true;
        }

    }
}
