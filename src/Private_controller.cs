/*
 * Controls the privacy and terms panel. Before consent it shows agree and refuse buttons and opens
 * itself. After consent it shows only an exit button. Tabs switch between the privacy and terms
 * content.
 */
using UnityEngine;

public class Private_controller : MonoBehaviour
{

    public GameObject agree;
    public GameObject refuse;
    public GameObject exit;
    public GameObject content_private;
    public GameObject content_term;
    public GameObject ShowPrivate;
    public GameObject jump_btn;


    // Use this for initialization
    void Start()
    {
        content_private.SetActive(true);
        content_term.SetActive(false);

        // Unset reads as 0, so the panel opens automatically until Agree stores 1.
        if (PlayerPrefs.GetInt("AgreePrivate") == 0)
        {
            agree.SetActive(true);
            refuse.SetActive(true);
            exit.SetActive(false);
            ShowPrivate.SetActive(true);
        }
        else
        {
            agree.SetActive(false);
            refuse.SetActive(false);
            exit.SetActive(true);

        }

    }

    /// <summary>
    /// Same button setup as Start, but opened on demand.
    /// </summary>
    public void Open()
    {
        ShowPrivate.SetActive(true);

        if (PlayerPrefs.GetInt("AgreePrivate") == 0)
        {
            agree.SetActive(true);
            refuse.SetActive(true);
            exit.SetActive(false);
        }
        else
        {
            agree.SetActive(false);
            refuse.SetActive(false);
            exit.SetActive(true);

        }

    }

    public void ClickPrivate()
    {
        content_private.SetActive(true);
        content_term.SetActive(false);
    }
    public void ClickTerm()
    {
        content_private.SetActive(false);
        content_term.SetActive(true);
    }

    public void Agree()
    {
        // Stores consent, which LoadLevel checks before loading scenes.
        PlayerPrefs.SetInt("AgreePrivate", 1);
        ShowPrivate.SetActive(false);
    }
}
