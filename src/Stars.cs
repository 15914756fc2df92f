using UnityEngine;

/// <summary>
/// Shows the stars a finished level earned by its strokes and keeps the best count under the
/// level's key, the one LevelManager reads.
/// </summary>
public class Stars : MonoBehaviour
{
    public GameObject[] stars;
    public Massive massive;
    /// <summary>
    /// Most strokes for three stars, and for two; more give one.
    /// </summary>
    public int threeStars = 1;
    public int twoStars = 2;

    public void Star()
    {
        int count = massive.i <= threeStars ? 3 : massive.i <= twoStars ? 2 : 1;
        for (int i = 0; i < count; i++)
            stars[i].SetActive(true);

        string key = (MaxLevel.level - 1).ToString();
        if (count > PlayerPrefs.GetInt(key))
            PlayerPrefs.SetInt(key, count);
    }
}
