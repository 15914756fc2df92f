/*
 * Rewrites a dialog's prompt and button labels around the pressed button, then calls the Android
 * activity's starRewardViedeoActivity method; Reward shows a hint through Hint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Show_reward : MonoBehaviour
{
    // Start is called before the first frame update
    
    void Start()
    {
        
    }

    public void Show()
    {
        // Needs the pressed button to be a child of the dialog's Text object, whose first two
        // children each hold their label Text as first child.
        GameObject pressed = EventSystem.current.currentSelectedGameObject;
        Debug.Log(pressed.name);
        pressed.transform.parent.GetComponent<Text>().text = "观看视频获取提示？";
        pressed.transform.parent.GetChild(0).GetChild(0).GetComponent<Text>().text = "否";
        pressed.transform.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "是";
        // Reaches the running Android activity through UnityPlayer's static currentActivity field.
        AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jObj = jcls.GetStatic<AndroidJavaObject>("currentActivity");
        jObj.Call("starRewardViedeoActivity");
    }
    public void Reward()
    {
        Hint.Instance.ShowHint(true);
        Debug.Log("提示");

    }
    public void Warn()
    {
        // Same layout as Show, but makes no Android call.
        GameObject pressed = EventSystem.current.currentSelectedGameObject;
        Debug.Log(pressed.name);
        pressed.transform.parent.GetComponent<Text>().text = "下载视频出错，请检查网络连接";
        pressed.transform.parent.GetChild(0).GetChild(0).GetComponent<Text>().text = "返回";
        pressed.transform.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "再试试";

    }

}
