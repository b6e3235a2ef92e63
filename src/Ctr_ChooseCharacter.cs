/*
 * Shows one of the last two entries of arrC according to the saved choose value, and switches the
 * active character when CheckNameC receives a name.
 */
using UnityEngine;

public class Ctr_ChooseCharacter : MonoBehaviour
{
    public GameObject choosedC;
    public GameObject[] arrC;
    public int currChoose, charcIndex;

    void Start()
    {
        if (PlayerPrefs.HasKey("choose"))
            currChoose = PlayerPrefs.GetInt("choose");
        else
        {
            currChoose = 1;
        }

        // Only the value 2 selects the last entry. A missing key or any other value selects the
        // second-to-last.
        if (currChoose == 2)
        {
            arrC[arrC.Length - 2].SetActive(false);
            arrC[arrC.Length - 1].SetActive(true);
            choosedC = arrC[arrC.Length - 1];
        }
        else
        {
            arrC[arrC.Length - 2].SetActive(true);
            arrC[arrC.Length - 1].SetActive(false);
            choosedC = arrC[arrC.Length - 2];
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// Stores the 1-based index of the matching entry. If no name matches, the previous character
    /// stays hidden and nothing is saved.
    /// </summary>
    void CheckNameC(string nameC)
    {
        choosedC.SetActive(false);
        for (int i = 0; i < arrC.Length; i++)
        {
            if (arrC[i].name == nameC)
            {
                arrC[i].SetActive(true);
                choosedC = arrC[i];
                PlayerPrefs.SetInt("choose", i + 1);
                PlayerPrefs.Save();
            }
        }
    }
}
