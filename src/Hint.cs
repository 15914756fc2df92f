/*
 * Exposes the hint dialog and a static handle to the latest instance. ShowHint picks between the
 * hint body and the error message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine;

public class Hint : MonoBehaviour
{

    public bool googleActive;
    private string url = "http://www.baidu.com";
    public GameObject Message;
    public GameObject MessageError;
    public static Hint Instance;
    // Use this for initialization
    IEnumerator Start()
    {
        Instance = this;

        // Waits for the web request to finish; the response is not read.
        yield return StartCoroutine(CheckInternet());

    }

    IEnumerator CheckInternet()
    {
        WWW www = new WWW(url);
        yield return www;
    }

    public void ShowHint(bool show)
    {
        print ("dev:ShowHint");
        Message.SetActive(false);
        // Looks up the child by path, so the hierarchy must contain "Fon/Hint".
        transform.Find("Fon/Hint").gameObject.SetActive(show);
        MessageError.SetActive(!show);
    }
}
