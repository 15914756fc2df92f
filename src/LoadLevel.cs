/*
 * Starts a scene only after the privacy terms have been accepted; otherwise it opens the privacy
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour
{
    public string level;
    public GameObject loading;
    public GameObject ShowPrivate;
    public void Load()
    { 
        // The key is 0 when unset, so first-time players always see the panel.
        if(PlayerPrefs.GetInt("AgreePrivate") == 0)
        {
            ShowPrivate.SetActive(true);
        }
        else
        {
            Application.LoadLevel(level);
            loading.SetActive(true);
        }
        
    }
}
