using UnityEngine;

public class FlyItem : MonoBehaviour {

    public GameObject item1;
   
    public float speedIcon;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (this.gameObject.transform.position.x <= 2f){

            // Each frame moves item1 a speedIcon fraction of the way from this object toward the
            // fixed target.
            item1.transform.position = Vector3.Lerp(this.transform.position, new Vector2(1.523f,-1.2102f), speedIcon);

            Destroy(this.gameObject, 2);
        }

	}
}
