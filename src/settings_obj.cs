/*
 * Runs the settings panel. Start reads sound and music volume from the shared game_controller,
 * fills children matched by exact name with localized text, icons and colours, copies feature data
 * into feature_box children and shows the app version. Sound and music handlers write the new
 * value to the controller and call init_ again to redraw. Save and restore buttons go through the
 * controller's parental gate popup and destroy the panel once the action runs. OnDestroy logs a
 * changed music volume and may ask the controller to play a settings-change key.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public class settings_obj : MonoBehaviour
{
    /// <summary>
    /// Set in Start; every handler reads it, so none should run before Start.
    /// </summary>
    private game_controller gc;

    public Sprite sprite_sound_on;
    public Sprite sprite_sound_off;

    public Sprite sprite_music_on;
    public Sprite sprite_music_off;

    /// <summary>
    /// Paired in order: the i-th child whose name contains feature_box gets list_features[i].
    /// </summary>
    public System.Collections.Generic.List<feature_data> list_features;

    /// <summary>
    /// Walks the children in order and stops once the list is used up; three features and five
    /// feature_box children fill only the first three.
    /// </summary>
    void init_features()
    {
        int i = 0;
        for (int f_loop = 0; f_loop < this.gameObject.transform.childCount; f_loop++)
        {
            if (this.gameObject.transform.GetChild(f_loop).transform.name.Contains("feature_box"))
            {
                feature_box_obj obj = this.gameObject.transform.GetChild(f_loop).transform.gameObject.GetComponent<feature_box_obj>();
                obj.copy(list_features[i]);
                i++;
            }

            if (i >= list_features.Count)
            {
                break;
            }
        }
    }

    public void sound_click()
    {
        gc.sound_click();
    }

    /// <summary>
    /// Flips the controller's sound flag, redraws and logs ON or OFF.
    /// </summary>
    public void sound_toggle()
    {
        gc.sound_click();
        bool sound = !gc.get_sound();

        gc.set_sound(sound);
        init_();

        analytics.UI("settings", "sound", (sound ? "ON" : "OFF"));
    }

    /// <summary>
    /// Stores the music_slider value, pushes it to the controller and redraws; the analytics event
    /// is sent only from OnDestroy.
    /// </summary>
    public void music_change()
    {
        for (int f_loop = 0; f_loop < this.gameObject.transform.childCount; f_loop++)
        {
            if (this.gameObject.transform.GetChild(f_loop).transform.name == "music_slider")
            {
                music_value = this.gameObject.transform.GetChild(f_loop).transform.GetComponent<Slider>().value;
                gc.set_music_volume(music_value);
                init_();
            }
        }
    }

    /// <summary>
    /// Exact float comparison with the volume at Start, so moving the slider back to its start
    /// value logs nothing.
    /// </summary>
    void analytics_music()
    {
        var is_change = !(init_music_value == music_value);
        if (is_change)
        {
            analytics.UI("settings", "music", music_value.ToString());
        }
    }

    /// <summary>
    /// Redraws each named child from the controller's current state; unmatched names are untouched.
    /// Button listeners are cleared before adding, so repeated calls keep one handler each.
    /// </summary>
    private void init_()
    {
        float music_volume = gc.get_music_volume();
        bool sound = gc.get_sound();

        for (int f_loop = 0; f_loop < this.gameObject.transform.childCount; f_loop++)
        {
            if (this.gameObject.transform.GetChild(f_loop).transform.name == "title_txt")
            {
                this.gameObject.transform.GetChild(f_loop).GetComponent<Text>().text = string_localized.settings().ToUpper();
            }

            if (this.gameObject.transform.GetChild(f_loop).transform.name == "sound_btn")
            {
                Sprite sp = sound ? sprite_sound_on : sprite_sound_off;
                this.gameObject.transform.GetChild(f_loop).transform.GetComponent<Image>().sprite = sp;
            }

            if (this.gameObject.transform.GetChild(f_loop).transform.name == "sound_txt")
            {
                this.gameObject.transform.GetChild(f_loop).GetComponent<Text>().text = string_localized.sound().ToUpper();
            }

            if (this.gameObject.transform.GetChild(f_loop).transform.name == "sound_value_txt")
            {
                string on_off = sound ? string_localized.on().ToUpper() : string_localized.off().ToUpper();
                Color color = sound ? Color.green : Color.red;
                this.gameObject.transform.GetChild(f_loop).transform.GetComponent<Text>().text = on_off;
                this.gameObject.transform.GetChild(f_loop).transform.GetComponent<Text>().color = color;
            }

            if (this.gameObject.transform.GetChild(f_loop).transform.name == "music_txt")
            {
                this.gameObject.transform.GetChild(f_loop).GetComponent<Text>().text = string_localized.music().ToUpper();
            }

            // The music icon sits two levels down under Handle Slide Area and shows the off sprite
            // only at volume 0.
            if (this.gameObject.transform.GetChild(f_loop).transform.name == "music_slider")
            {
                this.gameObject.transform.GetChild(f_loop).transform.GetComponent<Slider>().value = music_volume;

                Transform tmp = this.gameObject.transform.GetChild(f_loop);

                for (int i = 0; i < tmp.transform.childCount; i++)
                {
                    if (tmp.transform.GetChild(i).transform.name == "Handle Slide Area")
                    {
                        Transform tmp_2 = tmp.transform.GetChild(i);
                        for (int j = 0; j < tmp_2.transform.childCount; j++)
                        {
                            if (tmp_2.transform.GetChild(j).transform.name == "music_btn")
                            {
                                Sprite sp = (music_volume > 0) ? sprite_music_on : sprite_music_off;
                                tmp_2.transform.GetChild(j).transform.GetComponent<Image>().sprite = sp;
                            }
                        }
                    }
                }

                
            }

            if (this.gameObject.transform.GetChild(f_loop).transform.name == "music_volume_value_txt")
            {
                // Volume 0..1 shown as a percentage: 0.5 gives 50%.
                this.gameObject.transform.GetChild(f_loop).transform.GetComponent<Text>().text = ( music_volume * 100 ) + "%";

                // White at 0, green above 0 up to 0.6, red above 0.6; 0.7 shows red.
                Color color = Color.white;
                if( music_volume > 0 )
                {
                    color = Color.green;
                }

                if( music_volume > 0.6f )
                {
                    color = Color.red;
                }

                this.gameObject.transform.GetChild(f_loop).GetComponent<Text>().color = color;

            }

            if (this.gameObject.transform.GetChild(f_loop).transform.name == "save_game_btn")
            {

                // Needing login gives a gated save action; otherwise the button image is hidden
                // and done_img shows instead.
                if (fb.is_need_login)
                {
                    this.gameObject.transform.GetChild(f_loop).gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    this.gameObject.transform.GetChild(f_loop).gameObject.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        string message = string_localized.go().ToUpper() + ":   " + string_localized.save_data();
                        game_controller.instance().show_parental_gates_popup(message, () =>
                        {
                            save_game.save_game_data();
                            // Destroying the panel runs OnDestroy and its music log.
                            Destroy(this.gameObject);
                            analytics.UI("save_game");
                        });

                    });
                }
                else
                {
                    this.gameObject.transform.GetChild(f_loop).gameObject.GetComponent<Image>().enabled = false;
                }

                helper.get_child(this.gameObject.transform.GetChild(f_loop).gameObject, "Text").GetComponent<Text>().text = string_localized.save_data();
                helper.get_child(this.gameObject.transform.GetChild(f_loop).gameObject, "done_img").SetActive(fb.is_need_login == false);

            }

            if (this.gameObject.transform.GetChild(f_loop).transform.name == "restore_btn")
            {
                this.gameObject.transform.GetChild(f_loop).gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                this.gameObject.transform.GetChild(f_loop).gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    string message = string_localized.go().ToUpper() + ":   " + string_localized.recover_the_purchase();
                    game_controller.instance().show_parental_gates_popup(message, () =>
                    {
                        restore.work();
                        Destroy(this.gameObject);
                        analytics.UI("restore_purchase");
                    });

                });

                helper.get_child(this.gameObject.transform.GetChild(f_loop).gameObject, "Text").GetComponent<Text>().text = string_localized.recover_the_purchase();
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // gc is fetched before init_, which reads it; the opening volume is kept as the baseline
        // for analytics_music.
        gc = game_controller.instance();

        init_music_value = gc.get_music_volume();
        music_value = init_music_value;

        init_();

        init_features();

        // update info
        for (int f_loop = 0; f_loop < this.gameObject.transform.childCount; f_loop++)
        {
            if (this.gameObject.transform.GetChild(f_loop).transform.name == "info_txt")
            {
                // App version followed by count_interstitial in brackets.
                this.gameObject.transform.GetChild(f_loop).GetComponent<Text>().text = "v" + Application.version + " (" + (count_interstitial) + ")";
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Not serialized, so Unity neither shows nor saves them; is_changed and is_reload gate
    /// OnDestroy and count_interstitial is read in Start.
    /// </summary>
    [System.NonSerialized]
    public bool is_changed = false;
    [System.NonSerialized]
    public bool is_reload = false;
    [System.NonSerialized]
    public int count_interstitial = 0;

    /// <summary>
    /// Latest slider value, compared with the volume at opening.
    /// </summary>
    private float music_value = 0;
    private float init_music_value = 0;

    /// <summary>
    /// Requests play("refer_change_settings") only when a game is playing, is_changed is set and
    /// is_reload is not; the music log runs in every case.
    /// </summary>
    void OnDestroy()
    {
        game_controller gc = game_controller.instance();

        if (gc != null )
        {
            if( gc.is_play() )
            {
                if( is_changed)
                {
                    if( is_reload == false )
                    {
                        gc.play("refer_change_settings");
                    }
                }
            }
        }

        analytics_music(); // gc change object but not call event update/fixupdate/render

    }

}
