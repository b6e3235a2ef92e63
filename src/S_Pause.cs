/*
 * Hides each ArrActive entry whose name equals the name passed to CheckMenu, so duplicates all
 * hide.
 */
using UnityEngine;

public class S_Pause : MonoBehaviour {

    public GameObject[] ArrActive;

    private void CheckMenu(string name) {

        for (int i = 0; i < ArrActive.Length; i++) {
            if (ArrActive[i].name == name) {
                ArrActive[i].SetActive(false);
            }
        }
    }
}
