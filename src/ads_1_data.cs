/*
 * Chooses the ad configuration for the running app in Awake by matching Application.identifier,
 * and keeps it in a static field that the static properties read. admob_v3, unity_ads and applovin
 * get their keys through these properties, each of which picks the iOS or Android value with
 * helper.is_ios, so this Awake must run before those components read them. An identifier with no
 * case logs a warning and uses the same data as the first case, so after Awake the field is never
 * null. ADMOB_TEST_DEVICE is separate from that record and is applied by admob_v3 to every AdMob
 * request.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ads_1_data : MonoBehaviour {
    /// <summary>
    /// One record per app, holding the ids for both platforms; it is private, so callers only see
    /// the values the static properties pick for the current platform.
    /// </summary>
    class ads_game_data
    {

        /// <summary>
        /// Read only by ToString here.
        /// </summary>
        public string game_id;
        /// <summary>
        /// Passed to every AdMob request as the child-directed flag.
        /// </summary>
        public bool IS_FOR_CHILD_COPPA;
        public string unity_android;
        public string unity_ios;
        public string admob_android_banner;
        public string admob_android_interstitial;
        public string admob_android_video;
        public string admob_ios_banner;
        public string admob_ios_interstitial;
        public string admob_ios_video;
        /// <summary>
        /// One key for both platforms, unlike the Unity and AdMob ids.
        /// </summary>
        public string applovin_key;
        /// <summary>
        /// Read by both admob_v3 and applovin to place their banners.
        /// </summary>
        public bool is_banner_bottom;

        /// <summary>
        /// Arguments are positional: the three Android AdMob ids (banner, interstitial, video) come
        /// before the three iOS ones, and string.Empty marks an iOS unit that does not exist.
        /// </summary>
        public ads_game_data(string game_id, bool IS_FOR_CHILD_COPPA, string unity_android, string unity_ios, string admob_android_banner, string admob_android_interstitial, string admob_android_video, string admob_ios_banner, string admob_ios_interstitial, string admob_ios_video, string applovin_key,bool is_banner_bottom)
        {

            this.game_id = game_id; // bundle
            this.IS_FOR_CHILD_COPPA = IS_FOR_CHILD_COPPA;
            this.unity_android = unity_android;
            this.unity_ios = unity_ios;
            this.admob_android_banner = admob_android_banner;
            this.admob_android_interstitial = admob_android_interstitial;
            this.admob_android_video = admob_android_video;
            this.admob_ios_banner = admob_ios_banner;
            this.admob_ios_interstitial = admob_ios_interstitial;
            this.admob_ios_video = admob_ios_video;
            this.applovin_key = applovin_key;
            this.is_banner_bottom = is_banner_bottom;
        }
       
            
        /// <summary>
        /// Builds one labelled line per field for the log written in Awake; the iOS Unity id is
        /// listed before the Android one, and the last line has no trailing newline.
        /// </summary>
        public override string ToString()
        {
            string s = string.Format("ADS GAME: {0}\n", game_id);
            s += string.Format("CHILD: {0}\n", IS_FOR_CHILD_COPPA.ToString().ToUpper());
            s += string.Format("UNITY ios: {0}\n", unity_ios);
            s += string.Format("UNITY android: {0}\n", unity_android);
            s += string.Format("ADMOB android banner: {0}\n", admob_android_banner);
            s += string.Format("ADMOB android interstitital: {0}\n", admob_android_interstitial);
            s += string.Format("ADMOB android video: {0}\n", admob_android_video);
            s += string.Format("ADMOB ios banner: {0}\n", admob_ios_banner);
            s += string.Format("ADMOB ios interstitial: {0}\n", admob_ios_interstitial);
            s += string.Format("ADMOB ios video: {0}\n", admob_ios_video);
            s += string.Format("APPLOVIN: {0}", applovin_key);

            return s;

        }

    }


    /// <summary>
    /// Named values for the boolean arguments, so each table entry shows which audience and banner
    /// position it uses.
    /// </summary>
    const bool FOR_CHILD_COPPA = true;
    const bool FOR_EVERYONE = false;
    const bool BANNER_BOTTOM = true;
    const bool BANNER_TOP = false;
    

    /// <summary>
    /// Null until Awake; being static, every property reads it without an instance, and each Awake
    /// writes a record for the same identifier.
    /// </summary>
    static ads_game_data agd;

    /// <summary>
    /// admob_v3 adds every id in this list as a test device on every request it makes.
    /// </summary>
    public static List<string> ADMOB_TEST_DEVICE = new List<string>(){
        "ADMOB_TEST_DEVICE_ID_1",
        "ADMOB_TEST_DEVICE_ID_2",
        "ADMOB_TEST_DEVICE_ID_3",
        "ADMOB_TEST_DEVICE_ID_4",
        "ADMOB_TEST_DEVICE_ID_5",

        "ADMOB_TEST_DEVICE_ID_6",
        "ADMOB_TEST_DEVICE_ID_7",
        "ADMOB_TEST_DEVICE_ID_8",
    };
    void Awake()
    {
        // The match must be exact. For example, on iOS under the fourth case, admob_banner_key
        // returns string.Empty while unity_key returns that case's iOS Unity id.
        switch (Application.identifier)
        {
            #region ALPHABET



            case "com.alphabet.puzzleforkidspro":
                agd = new ads_game_data("com.alphabet.puzzleforkidspro",
                    FOR_CHILD_COPPA,
                    "UNITY_ANDROID_GAME_ID_1",
                    "UNITY_IOS_GAME_ID_1",
                    "ADMOB_ANDROID_BANNER_ID_1",
                    "ADMOB_ANDROID_INTERSTITIAL_ID_1",
                    "ADMOB_ANDROID_VIDEO_ID_1",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "APPLOVIN_SDK_KEY"                    , BANNER_TOP);

                break;


            // The only case with iOS AdMob ids, so it is the only one whose iOS AdMob keys are not
            // empty.
            case "com.alphabet.puzzleanimals":
                agd = new ads_game_data("com.alphabet.puzzleanimals",
                    FOR_CHILD_COPPA,
                    "UNITY_ANDROID_GAME_ID_2",
                    "UNITY_IOS_GAME_ID_2",
                    "ADMOB_ANDROID_BANNER_ID_2",
                    "ADMOB_ANDROID_INTERSTITIAL_ID_2",
                    "ADMOB_ANDROID_VIDEO_ID_2",
                    "ADMOB_IOS_BANNER_ID_2",
                    "ADMOB_IOS_INTERSTITIAL_ID_2",
                    "ADMOB_IOS_VIDEO_ID_2",
                    "APPLOVIN_SDK_KEY"                    , BANNER_TOP);

                break;

            case "com.alphabet.puzzleseaanimals":
                agd = new ads_game_data("com.alphabet.puzzleseaanimals",
                    FOR_CHILD_COPPA,
                    "UNITY_ANDROID_GAME_ID_3",
                    "UNITY_IOS_GAME_ID_3",
                    "ADMOB_ANDROID_BANNER_ID_3",
                    "ADMOB_ANDROID_INTERSTITIAL_ID_3",
                    "ADMOB_ANDROID_VIDEO_ID_3",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                     "APPLOVIN_SDK_KEY"                    , BANNER_TOP);

                break;
            case "com.alphabet.puzzledinosaur":
                agd = new ads_game_data("com.alphabet.puzzledinosaur",
                    FOR_CHILD_COPPA,
                    "UNITY_ANDROID_GAME_ID_4",
                    "UNITY_IOS_GAME_ID_4",
                    "ADMOB_ANDROID_BANNER_ID_4",
                    "ADMOB_ANDROID_INTERSTITIAL_ID_4",
                    "ADMOB_ANDROID_VIDEO_ID_4",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                     "APPLOVIN_SDK_KEY"                    , BANNER_TOP);


                break;
            case "com.alphabet.princess":
                agd = new ads_game_data("com.alphabet.princess",
                   FOR_CHILD_COPPA,
                   "UNITY_ANDROID_GAME_ID_5",
                   "UNITY_IOS_GAME_ID_5",
                   "ADMOB_ANDROID_BANNER_ID_5",
                   "ADMOB_ANDROID_INTERSTITIAL_ID_5",
                   "ADMOB_ANDROID_VIDEO_ID_5",
                   string.Empty,
                   string.Empty,
                   string.Empty,
                    "APPLOVIN_SDK_KEY"                    , BANNER_TOP);


                break;
            #endregion
            #region MEGA
            // FOR_EVERYONE makes admob_v3 tag requests with TagForChildDirectedTreatment(false).
            case "com.mega.one":
                agd = new ads_game_data("com.mega.one",
                    FOR_EVERYONE,
                    "UNITY_ANDROID_GAME_ID_6",
                    "UNITY_IOS_GAME_ID_6",
                    "ADMOB_ANDROID_BANNER_ID_6",
                    "ADMOB_ANDROID_INTERSTITIAL_ID_6",
                    "ADMOB_ANDROID_VIDEO_ID_6",
                    string.Empty ,
                    string.Empty,
                    string.Empty,
                    
                    "APPLOVIN_SDK_KEY"                    , BANNER_TOP);

                break;
            // From here to the end of the group, the banner is placed at the bottom.
            case "com.mega.two":
                agd = new ads_game_data("com.mega.two",
                    FOR_EVERYONE,
                    "UNITY_ANDROID_GAME_ID_7",
                    "UNITY_IOS_GAME_ID_7",
                    "ADMOB_ANDROID_BANNER_ID_7",
                    "ADMOB_ANDROID_INTERSTITIAL_ID_7",
                    "ADMOB_ANDROID_VIDEO_ID_7",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "APPLOVIN_SDK_KEY"                    , BANNER_BOTTOM);

                break;
            case "com.mega.three":
                agd = new ads_game_data("com.mega.three",
                    FOR_EVERYONE,
                    "UNITY_ANDROID_GAME_ID_8",
                    "UNITY_IOS_GAME_ID_8",
                    "ADMOB_ANDROID_BANNER_ID_8",
                    "ADMOB_ANDROID_INTERSTITIAL_ID_8",
                    "ADMOB_ANDROID_VIDEO_ID_8",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "APPLOVIN_SDK_KEY"                    , BANNER_BOTTOM);

                break;

            case "com.mega.four":
                agd = new ads_game_data("com.mega.four",
                    FOR_EVERYONE,
                    "UNITY_ANDROID_GAME_ID_9",
                    "UNITY_IOS_GAME_ID_9",
                    "ADMOB_ANDROID_BANNER_ID_9",
                    "ADMOB_ANDROID_INTERSTITIAL_ID_9",
                    "ADMOB_ANDROID_VIDEO_ID_9",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                     "APPLOVIN_SDK_KEY"                    , BANNER_BOTTOM);

                break;
            #endregion
            // Uses the first case's data so that the properties still return values under an
            // unlisted identifier.
            default:
                print("WARNING: NO ADS DATA");
                agd = new ads_game_data("com.alphabet.puzzleforkidspro",
                    FOR_CHILD_COPPA,
                    "UNITY_ANDROID_GAME_ID_1",
                    "UNITY_IOS_GAME_ID_1",
                    "ADMOB_ANDROID_BANNER_ID_1",
                    "ADMOB_ANDROID_INTERSTITIAL_ID_1",
                    "ADMOB_ANDROID_VIDEO_ID_1",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "APPLOVIN_SDK_KEY"                    , BANNER_TOP);
                break;
        }

        // Logs the chosen record so the identifier match can be checked.
        helper.LOG_EDITOR(agd.ToString());

    }
        
    void Update()
    {
       
    }

    /// <summary>
    /// Reading any of these properties before Awake has run throws a NullReferenceException,
    /// because agd is still null.
    /// </summary>
    public static bool IS_FOR_CHILD_COPPA { get
        {
           
            return agd.IS_FOR_CHILD_COPPA;
        } }

    /// <summary>
    /// For example, with helper.is_ios true this returns unity_ios, and otherwise unity_android.
    /// </summary>
    public static string unity_key {
        get {
          
           return helper.is_ios ? agd.unity_ios : agd.unity_android;
        }
    }

   

    /// <summary>
    /// Returns string.Empty on iOS for every case except the one that supplies iOS ids; the
    /// interstitial and video keys below follow the same rule.
    /// </summary>
    public static string admob_banner_key {
        get {
           
           return helper.is_ios ? agd.admob_ios_banner : agd.admob_android_banner; 
        }
    }
    public static string admob_interstitial_key
    {
        get
        {
            return helper.is_ios ? agd.admob_ios_interstitial : agd.admob_android_interstitial;
        }
    }
    public static string admob_video_key
    {
        get
        {
            return helper.is_ios ? agd.admob_ios_video : agd.admob_android_video;
        }
    }

 

    public static string applovin_key {
        get {
            return agd.applovin_key;
        }
    }

    /// <summary>
    /// True places the AdMob banner at AdPosition.Bottom and also changes the y value that applovin
    /// passes to ShowAd.
    /// </summary>
    public static bool is_banner_bottom {
        get {
            return agd.is_banner_bottom;
        }
    }
}
