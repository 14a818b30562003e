/*
 * Describes one promoted app by bundle id, name, App Store URL and description, and derives its
 * Play Store link, logo sprite and iOS availability from these.
 */
using UnityEngine;

public class game
{

    public string id_bundle;
    public string name;
    public string app_store_url;
    public string description;



    public game(string id_bundle, string name = "",string app_store_url="", string description = "")
    {
        this.id_bundle = id_bundle;
        this.name = name;
        this.app_store_url = app_store_url;
        this.description = description;

    }

    public string chplay_url
    {
        get
        {
            string url = string.Format("https://play.google.com/store/apps/details?id={0}", id_bundle);
            return url;
        }
    }
    public bool is_ios_not_available
    {
        get
        {
            return string.IsNullOrEmpty(app_store_url);
        }
    }


    string logo_path_resource
    {
        get
        {
            // Resources path of the logo, for example "ads/" followed by the bundle id.
            return string.Format("ads/{0}", this.id_bundle);
        }
    }
    public Sprite logo
    {
        get { return Resources.Load<Sprite>(logo_path_resource); }
    }
   


    /// <summary>
    /// On iOS this opens app_store_url, which is empty for entries whose is_ios_not_available is
    /// true; ads_games removes those entries when running on iOS.
    /// </summary>
    public void go_store()
    {
        string url = helper.is_ios ? app_store_url : chplay_url;

         Application.OpenURL(url);
    }



    /// <summary>
    /// Equality and the hash both use id_bundle alone, which lets ads_games remove entries built
    /// from just an id.
    /// </summary>
    public override int GetHashCode()
    {
        return id_bundle.GetHashCode();
    }
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }
        game c = (game)obj;
        return c.id_bundle.Equals(this.id_bundle);
    }


}
