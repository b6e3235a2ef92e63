using UnityEngine;

public class Send_Item : MonoBehaviour {

    public string nameI;
    public GameObject ItemActive;

	// Use this for initialization
	void Start () {
        nameI = ItemActive.name;
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// Sends ItemActive's name, captured in Start, to the root's checkItem.
    /// </summary>
    private void OnMouseDown() {
        this.transform.root.SendMessage("checkItem", nameI);
    }
}
