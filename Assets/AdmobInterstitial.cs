using UnityEngine;
public class AdmobInterstitial : MonoBehaviour//处理插屏广告的Awake和Update
{

    private static AdmobInterstitial s_Controller;
    private static AndroidJavaObject jo;//创建Java对象
    private static int iTime;
    public static string InterUnit_Id = "ca-app-pub-0000000000000000/0000000000";
    public bool bol_ = true;
    public virtual void Awake()
    {
        s_Controller = this;
        // Update calls into this Java object every frame, so it must be created here before the
        // first Update.
        jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
        jo.Call("playintads", InterUnit_Id);
    }

    public virtual void Update()
    {
        // Checks load state every frame; bol_ limits display to once while it stays false.
        if (jo.Call<bool>("isInterstitialLoaded") && bol_)
        {
            // Cleared first, so later frames skip display even if the ad still reports loaded.
            bol_ = false;
            jo.Call("displayInterstitial");
        }
    }
}
