/*
 * Opens the url field through Application.OpenURL whenever OpenUrl is invoked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Url : MonoBehaviour
{
    public string url;
    
    public void OpenUrl()
    {
        Application.OpenURL(url);
    }
}
