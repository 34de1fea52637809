/*
 * Sets GameManager's rate-call flag and shows the RateUSDailouge prompt three seconds later.
 * Escape, which is also the Android back button, loads the previous scene by build index.
 */
using UnityEngine;
using System.Collections;

public class LastScene : MonoBehaviour
{

    void Start()
    {
       GameManager.Instance.b_isRateCall = true;
        StartCoroutine("RateUsCall");
    }

    IEnumerator RateUsCall()
    {
        yield return new WaitForSeconds(3);
        FindObjectOfType<RateUSDailouge>().ShowCallOut();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }

    }

}
