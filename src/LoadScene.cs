/*
 * Button target that loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void LoadMenuScene()
    {
        SceneManager.LoadScene(1);
    }
}
