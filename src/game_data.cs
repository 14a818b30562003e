/*
 * A MonoBehaviour that holds Inspector-assigned assets: letter and digit sprite sets, characters,
 * feature icons and sound clips. list_feature_settings combines those sprite sets with prices, the
 * shared lock and check icons, and the selection keys and defaults from constants to build the
 * feature list. In the editor only, Start totals character and feature prices and logs a rough
 * play count derived from them.
 */
using System.Collections.Generic;
using UnityEngine;

public class game_data : MonoBehaviour{
    [Header("--- GAME DATA ---")]
    /*
    * 0: image sprites
    */
    public List<Sprite> numbers_1;
    public List<Sprite> numbers_2;
    public List<Sprite> alphabets_1;
    public List<Sprite> alphabets_2;
    public List<Sprite> alphabets_3;
    public List<character> characters;
    [Header("---  feature settings  ---")]
    public Sprite lock_icon;
    public Sprite check_icon;
    public Sprite life_icon;
    public Sprite unit_icon;
    /*
    * 1: sound
    */
    [Header("---  SOUND  ---")]
    public AudioClip sound_click;
    public AudioClip sound_elements_break;
    public AudioClip sound_complete_puzzle;
    public AudioClip sound_effect_level_complete;
    public AudioClip sound_life_change;
    public List<cheer_obj> list_cheer;
    public List<AudioClip> alphabets_sound;
    public List<AudioClip> numbers_sound;

    [HideInInspector]
    public List<feature_data> list_feature_settings(){
        // Builds a new list on every call, so each caller gets its own feature_data objects. The
        // order is three alphabet entries followed by two number entries, and only the first entry
        // of each group has price 0.
        List<feature_data> list = new List<feature_data>();
        //feature alphabet
        list.Add(new feature_data(
            constants.FEATURE_ALPHABET_DEFAULT,
            alphabets_1,
            0f,//not paid
            lock_icon,
            check_icon,
            constants.FEATURE_ALPHABET_SELECTED,
            constants.FEATURE_ALPHABET_DEFAULT
        ));
        // Paid variants reuse the same selection key and default as the free entry of their group,
        // so one key covers every alphabet set.
        list.Add(new feature_data(
            "ALPHABET 2",
            alphabets_2,
            0.8f,//paid
            lock_icon,
            check_icon,
            constants.FEATURE_ALPHABET_SELECTED,
            constants.FEATURE_ALPHABET_DEFAULT
        ));
        list.Add(new feature_data(
            "ALPHABET 3",
            alphabets_3,
            0.8f,//paid
            lock_icon,
            check_icon,
            constants.FEATURE_ALPHABET_SELECTED,
            constants.FEATURE_ALPHABET_DEFAULT
        ));
        //feature number
        list.Add(new feature_data(
            constants.FEATURE_NUMBER_DEFAULT,
            numbers_1,
            0f,//not paid
            lock_icon,
            check_icon,
            constants.FEATURE_NUMBER_SELECTED,
            constants.FEATURE_NUMBER_DEFAULT
        ));
        list.Add(new feature_data(
           "NUMBER 2",
           numbers_2,
           0.8f,//paid
           lock_icon,
           check_icon,
           constants.FEATURE_NUMBER_SELECTED,
           constants.FEATURE_NUMBER_DEFAULT
       ));
       return list;
    }

    /// <summary>
    /// Runs only when helper.is_editor is true. It sums usd_price over characters and price_usd
    /// over a freshly built feature list, then logs both totals and their sum.
    /// </summary>
    void Start(){
        if (helper.is_editor) {
            float total_character = 0;
            foreach (character ch in characters) {
                total_character += ch.usd_price;
            }
            float total_feature = 0;
            List<feature_data> features = this.list_feature_settings();
            foreach (feature_data fd in features) {
                total_feature += fd.price_usd;
            }
            print(string.Format("FINANCIAL ANALYSIS: character = ${0}, feature = ${1}, total = ${2}",total_character,total_feature, total_character + total_feature));
            // Multiplies the combined dollars by 100 and by 0.7, so a $10 total gives 10 * 100 *
            // 0.7 = 700.
            float user_need_play = (total_character + total_feature)*100*0.7f;
            print("user need complete " + user_need_play + " play");
        }
    }
    void Update(){
    }
}
