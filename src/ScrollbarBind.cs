using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mirrors another scrollbar's value onto this one every frame; bindedScrollbar must be assigned.
/// </summary>
public class ScrollbarBind : MonoBehaviour
{
    public Scrollbar bindedScrollbar;

    private Scrollbar _localScrollbar;

    // Use this for initialization
    void Start()
    {
        _localScrollbar = GetComponent<Scrollbar>();
    }

    // Update is called once per frame
    void Update()
    {
        _localScrollbar.value = bindedScrollbar.value;
    }
}
