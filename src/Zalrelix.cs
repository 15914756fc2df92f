/*
 * Handles the Android back key with a lazy, scene-persistent singleton loaded from the "Zalrelix"
 * prefab in Resources. In the menu the back key calls the exit routine. In the levels screen it
 * returns to the menu. In any other scene it closes the hint dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Zalrelix : MonoBehaviour
{
    private static Zalrelix _instance;

    public static Zalrelix Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (Instantiate(Resources.Load("Zalrelix")) as GameObject).GetComponent<Zalrelix>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Lets a copy placed in a scene become the instance and survive scene loads.
    /// </summary>
    void Start()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Each scene must have an object named "Canvas"; in the menu it must also carry
            // Buttons.
            var canvas = GameObject.Find("Canvas").transform;
            if (SceneManager.GetActiveScene().name == "menu")
            {
                canvas.GetComponent<Buttons>().Exit();
            }
            else if (SceneManager.GetActiveScene().name == "levels"){
                SceneManager.LoadScene("menu");
            }
            else{
                Hint hint = null;
                // Hides the first direct Canvas child that has Hint, if one exists.
                foreach (Transform child in canvas){
                    hint = child.GetComponent<Hint>();
                    if (hint) break;
                }
                if (hint != null){
                    hint.gameObject.SetActive (false);
                }
            }
        }
    }

    public void Init()
    {
        // Only logs.
        print("Zalrelix.Init");
    }

}
