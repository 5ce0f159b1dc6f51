/*
 * Declares a MonoBehaviour with two kinds of fields: public ones set in the Inspector (app and
 * bundle identity, images, next level, flags) and private ones for server endpoints, a form, a
 * query string and frame and timing counters.
 */
using UnityEngine;

public class CalliOSPreAd_v2 : MonoBehaviour
{
    private string myProdName;
    private string myAppNativeInfos;
    public int nextLevel;
    private WWWForm form;
    public bool premiumApp;
    private string postQuery;

    /// <summary>
    /// Space(20) adds a 20-pixel gap above this field in the Inspector, and the serialized
    /// Inspector value replaces the false initializer.
    /// </summary>
    [Space(20)]
    public bool testWithWindowsEditor = false;


    /// <summary>
    /// All three endpoint strings share one host and differ only in script path.
    /// </summary>
    private string myCheckUrl = "http://§§§.iphone.adserver.example/games/ad/pread/check.pl";
    private string myPictureName;
    private string myPreADUrl = "http://§§§.iphone.adserver.example/games/ad/pread/pread_unity.pl";
    private string myRedirectURL = "http://§§§.iphone.adserver.example/games/ad/pread/redirect.pl";
    public string URLpage = "http://www.kauf.com";
    public GameObject GlobalVariables;

    private Texture2D preAdImage;
    public Texture2D loadingImage;
    public Texture exitButton;

    private float myProportion = 1.0f;

    public string myAppName;
    public string myAppVersion;
    private string prePostAd = "pread";

    string requestedAdType;

    public string myBundleIdentifierIphone;
    public string myBundleVersion;
    public int myBundleVersionCode;

    public bool useOptimizer=true;



    public bool printDebug = false;

    float calculatePosition, rotAngle, savedTime;
    bool StopShowingPread;
    bool preadAlreadyShown = false;

    int waitFrames = 0;


}
