/*
 * Rotates a more-games promotion through a fixed list of other apps, filling a panel's logo, name,
 * description and store button and sending a click through a parental gate to the store. The
 * static list is built in the static constructor and pruned by update_list, which removes ids
 * stored as installed (saved in PlayerPrefs as one '|'-joined string), entries with no App Store
 * URL when running on iOS, and the running app itself. begin_async prunes with the stored ids,
 * then adds a temporary instance to the game controller; its Start fetches the installed list from
 * the server once per run, and the callback stores it, prunes again and destroys that instance.
 * Panels call refresh to show the next entry, and the rotation index persists across runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;




public class ads_games : MonoBehaviour {

    /// <summary>
    /// Index of the next entry to show; refresh wraps it back to 0 when it is past the end, which
    /// also covers a list that has shrunk.
    /// </summary>
    static int index_selected
    {
        get { return PlayerPrefs.GetInt("index_selected_ads", 0); }
        set { PlayerPrefs.SetInt("index_selected_ads", value); }
    }

    /// <summary>
    /// Entries are removed through game.Equals, which compares only id_bundle, so a game built from
    /// an id alone removes the matching entry.
    /// </summary>
    public static List<game> list;
    /// <summary>
    /// Set before the click listener is added; the listener reads it when clicked, so it acts on
    /// the entry shown by the latest refresh.
    /// </summary>
    game game_selected;
    
    /// <summary>
    /// Set once the server reply has been handled, whether it succeeded or failed; later instances
    /// then skip the request.
    /// </summary>
    static bool is_check_with_server=false;

    const string INSTALLED_GAMES_FIELD = "INSTALLED_GAMES_FIELD";


    /// <summary>
    /// For example, a stored "a|b" reads as ["a","b"], and a missing or empty value reads as an
    /// empty list rather than [""].
    /// </summary>
    public static List<string> LIST_INSTALLED_GAMES_ID
    {
        get         {

            string s = PlayerPrefs.GetString(INSTALLED_GAMES_FIELD, string.Empty);
            if (string.IsNullOrEmpty(s))
            {
                return new List<string>();
            }


            return new List<string>(s.Split('|'));
        }
        set         {
           
            PlayerPrefs.SetString(INSTALLED_GAMES_FIELD, string.Join("|",value.ToArray()));
        }
    }

    /// <summary>
    /// Ids that are not in the list are ignored by Remove, but they are still logged.
    /// </summary>
    public static void update_list()
    {
        foreach (string x in LIST_INSTALLED_GAMES_ID)
        {
            game g = new game(x);
            list.Remove(g);
            MonoBehaviour.print("UPDATE ADS LIST- REMOVE: " + x);
        }

    

        if (helper.is_ios)
        {
            // Matches are collected first, because removing from list while iterating over it with
            // foreach would throw.
            List<game> remove = new List<game>();
            foreach (game g in list)
            {
                if (g.is_ios_not_available)
                {
                    remove.Add(g);
                }
            }

            foreach (game x in remove)
            {
                list.Remove(x);
            }

        }
        //NOT INSTALL
        list.Remove(new game(Application.identifier));

    }

    /// <summary>
    /// For example, on iOS with language_selected "en" this loads "ads/ios_app_store/en" from
    /// Resources, and it gives null if no sprite is there.
    /// </summary>
    public static Sprite store_btn_localized
    {
        get
        {

            string os = helper.is_ios ? "ios_app_store" : "android_chplay";
            string language = string_localized.language_selected;

            return Resources.Load<Sprite>(string.Format("ads/{0}/{1}", os,language));
        }
    }

  

    /// <summary>
    /// A roll of 1 to 5 picks a fixed localized line; any other value keeps the game's own
    /// description.
    /// </summary>
    string description_support(string description_main)
    {
        string s = string.Empty;
        switch (helper.random(1, 10))
        {
            case 1:

                s = string_localized.new_game_play__absolutely_addictive_();
                break;
            case 2:
                s = string_localized.my_god__you_re_so_lucky_();
                break;
            case 3:
                s = string_localized.come_and_grab_sweets_();
                break;
            case 4:
                s = string_localized.come_and_catch_me_();
                break;
            case 5:
                s = string_localized.come_catch_it___();
                break;

            default:
                s = description_main;
                break;
        }
        return s;
    }

    public void refresh()
    {
        // With nothing to promote, an object named ads_panel removes itself and any other is left
        // as it is.
        if (list.Count == 0 )
        {
            if ( name.Equals("ads_panel"))
            {
                Destroy(gameObject);
                print("NO ADS AVAILABLE");
            }
            return;
        }

       

        // For example, if the list shrinks to 3 entries while the stored index is 5, the rotation
        // restarts at 0.
        if (index_selected > list.Count - 1)
        {
            index_selected = 0;
        }
        game_selected = list[index_selected];

        // The index is advanced after the pick, so the next refresh, even in a later run, shows
        // the following entry.
        index_selected++;

        // Children are matched by exact name; other children are ignored, and any of these four
        // that is missing leaves its field unchanged.
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            if (transform.GetChild(i).name == "logo_img")
            {
                transform.GetChild(i).GetComponent<Image>().sprite = game_selected.logo;
            }
            if (transform.GetChild(i).name == "name_txt")
            {
                transform.GetChild(i).GetComponent<Text>().text = game_selected.name;
            }
            if (transform.GetChild(i).name == "description_txt")
            {
                transform.GetChild(i).GetComponent<Text>().text = description_support(game_selected.description);
            }
            if (transform.GetChild(i).name == "store_btn")
            {
                transform.GetChild(i).GetComponent<Image>().sprite = store_btn_localized;
            }

        }


        // Earlier listeners are cleared so repeated refreshes don't stack several store openings
        // on one click.
        gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            string s = string_localized.get().ToUpper() + ":   " + game_selected.name;


            // The store link and the marketing event run only from the parental gate's callback.
            game_controller.instance().show_parental_gates_popup(s, () =>
            {
                game_selected.go_store();
                analytics.MARKETING(game_selected.id_bundle, string.Empty, string.Empty);
            });
        });
    }

    /// <summary>
    /// Starts the server request as its own coroutine and yields once; all the work happens in the
    /// callback.
    /// </summary>
    IEnumerator get_list_installed_games()
    {
        print("BEGIN get_list_installed_games SYNC");
        string url_more = "api/installed_games";

        Dictionary<string, string> list_params = new Dictionary<string, string>();

        StartCoroutine(server_v1.request(url_more, list_params, (request_result rr) =>
        {
            if (rr.is_success)
            {
                helper.LOG_EDITOR(rr.data);
                api_result ar = JsonUtility.FromJson<api_result>(rr.data);

                if (ar.is_success)
                {
                    // The payload is base64 text of '|'-joined ids, and it replaces the stored
                    // list completely before the list is pruned again.
                    string s_data = helper.decode64(ar.data);
                    LIST_INSTALLED_GAMES_ID = new List<string>(s_data.Split('|'));
                    update_list();
                }
                else
                {
                    print("DATA FAILURE");
                    analytics.BUG("get_list_installed_games", "api_result", "failure_AR");
                }
            }
            else
            {
                if (helper.is_editor)
                {
                    helper.LOG_EDITOR("get_list_installed_games FAILURE " + rr.data);
                }

                analytics.BUG("get_list_installed_games", "request_result", "failure_RR");
            }

            // Runs on success and on failure alike, so a failed fetch is not retried during this
            // run.
            is_check_with_server = true;
            Destroy(game_controller.instance().gameObject.GetComponent<ads_games>());

        }));

        yield return null;
    }    

    /// <summary>
    /// The order of these entries sets the rotation order before any pruning.
    /// </summary>
    static ads_games()
    {



        list = new List<game>();

        list.Add(new game("com.alphabet.princess", "Alphabet Princess ABC", string.Empty, "Good game for baby/kids to learn the alphabet. Learning ABC with fun puzzles"));
        list.Add(new game("com.mega.two", "Racing Climb Mountain", string.Empty, "Race & climb the mountain! One of the craziest & most fun climb hill games."));
        list.Add(new game("com.alphabet.puzzleforkidspro", "Alphabet Puzzle For Kids PRO ABC", string.Empty, "Good game for baby/kids to learn the alphabet. Learning ABC with fun puzzles"));
        list.Add(new game("com.alphabet.puzzleanimals", "Alphabet Puzzle Animals ABC", "https://itunes.apple.com/us/app/alphabet-puzzle-animals/id1293770783", "Good game for baby/kids to learn the alphabet. Learning ABC with fun puzzles"));
        list.Add(new game("com.alphabet.puzzleseaanimals", "Alphabet Puzzle Sea Animals ABC", string.Empty, "Good game for baby/kids to learn the alphabet. Learning ABC with fun puzzles"));
        list.Add(new game("com.alphabet.puzzledinosaur", "Alphabet Puzzle Dinosaur ABC", string.Empty, "Good game for baby/kids to learn the alphabet. Learning ABC with fun puzzles"));
        list.Add(new game("com.mega.four", "Special Forces vs Zombies", string.Empty, "This is new type of defense games. Be careful!! It is very addicted!!"));
        list.Add(new game("com.mega.one", "Facing Zombie", string.Empty, "The Apocalypse Zombie Slider"));
        list.Add(new game("com.mega.three", "Super Basketball 3D", string.Empty, "Dribble, shoot, score, WIN! Grab the ball and take on the world with BASKETBALL STARS."));
        
       

        

        is_check_with_server = false;
      
    }

    /// <summary>
    /// Pruning with the stored ids first makes list usable before the server answers.
    /// </summary>
    public static void begin_async() {
        update_list();

        game_controller gc = game_controller.instance();
        gc.gameObject.AddComponent<ads_games>();
    }
    void Start()
    {
        if (!is_check_with_server)
        {
            StartCoroutine(get_list_installed_games());
        }
        else
        {
            print("LIST_INSTALLED_GAMES UP TO DATE");
        }
    }

}
