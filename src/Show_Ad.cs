/*
 * Counts starts of each instance in one shared static counter.
 */
using UnityEngine;

public class Show_Ad : MonoBehaviour
{
    public static int counter = 2;
    public int count = 3;
    void Start()
    {
        counter++;
        if(counter == count)
        {
            counter = 0;
        }
    }

    
}
