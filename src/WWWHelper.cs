using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs web requests as coroutines and reports each answer through the OnHttpRequest event, with
/// the id the caller gave, so one handler can tell the answers apart. A singleton that makes its
/// own "WWWHelper" object, kept across scene loads. These machines have no network, so every
/// answer comes with www.error set.
/// </summary>
public class WWWHelper : MonoBehaviour
{
	public delegate void HttpRequestDelegate(int id, WWW www);
	public event HttpRequestDelegate OnHttpRequest;

	private static WWWHelper instance;

	public static WWWHelper Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject obj_Helper = new GameObject("WWWHelper");
				DontDestroyOnLoad(obj_Helper);
				instance = obj_Helper.AddComponent<WWWHelper>();
			}
			return instance;
		}
	}

	public void get(int id, string url)
	{
		StartCoroutine(Request(id, new WWW(url)));
	}

	public void post(int id, string url, Dictionary<string, string> formData)
	{
		WWWForm form = new WWWForm();
		foreach (KeyValuePair<string, string> field in formData)
		{
			form.AddField(field.Key, field.Value);
		}
		StartCoroutine(Request(id, new WWW(url, form)));
	}

	// The event is raised once per request, failed ones included.
	IEnumerator Request(int id, WWW www)
	{
		yield return www;

		if (OnHttpRequest != null)
		{
			OnHttpRequest(id, www);
		}
		www.Dispose();
	}
}
