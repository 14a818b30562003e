/*
 * Holds an operation's outcome as a success flag and message; the constructor defaults to failure
 * with an empty message.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using UnityEngine.EventSystems;

public class result
{
    public bool is_success = false;
    public string message = "";


    public result( bool is_success = false, string message = "")
    {
        this.is_success = is_success;
        this.message = message;
    }


}
