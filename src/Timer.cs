using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level clock: shows the whole seconds since Start until cancel is set.
/// </summary>
public class Timer : MonoBehaviour
{
    public static bool cancel;
    public Text text;
    float start;

    void Start()
    {
        cancel = false;
        start = Time.time;
    }

    void Update()
    {
        if (!cancel)
            text.text = ((int)(Time.time - start)).ToString();
    }
}
