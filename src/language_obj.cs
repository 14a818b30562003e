/*
 * Holds a language's unity_id, name and country_code, set together by the constructor.
 */
using UnityEngine;

public class  language_obj : MonoBehaviour
{

	public string unity_id;
	public string name;
	public string country_code;

	public language_obj (string unity_id, string name, string country_code)
	{
		this.unity_id = unity_id;
		this.name = name;
		this.country_code = country_code;
	}
}
