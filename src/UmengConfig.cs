public class UmengConfig {
    public const string Umeng_iOS_AppId = "";                                          // 换成你的友盟 AppId (iOS)
    public const string Umeng_Android_AppId = "YOUR_UMENG_ANDROID_APPKEY";      // 换成你的友盟 AppId (Android)

    //根据平台设置AppId
    public static string UmengAppId
    {
        get
        {
            var appId = string.Empty;
#if UNITY_IPHONE || UNITY_EDITOR
            appId = Umeng_iOS_AppId;
#elif UNITY_ANDROID
            appId = Umeng_Android_AppId;
#endif
            return appId;
        }
    }

    //发布渠道定义
    public static string ChannelName
    {
        get
        {
            var channelName = "Official";
#if UNITY_IPHONE || UNITY_EDITOR
            channelName = "vivo";
#elif UNITY_ANDROID
            channelName = "vivo";
#endif
            return channelName;
        }

    }
}
