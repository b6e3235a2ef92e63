using UnityEngine;

public class S_CallPrefatMon : MonoBehaviour {

    public GameObject Cre_Mon;

    public Vector2[] pos;

    public GameObject parent;

	// Use this for initialization
	void Start () {
        CallAni();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Spawns one Cre_Mon at each entry of pos. An empty array spawns none.
    /// </summary>
    private void CallAni() {

        for (int i = 0; i < pos.Length; i++)
        {
            Instantiate(Cre_Mon, pos[i], Quaternion.identity);
        }
    }

}
