/*
 * Clears the GUIText on this object time_disable seconds after it becomes non-empty. flag_disable
 * stops a second timer from starting while one waits, so text changed during the wait is cleared
 * when the first timer ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class empty_global_text : MonoBehaviour
{
	public int time_disable;

	private GUIText global_text;

	private bool flag_disable;

	public empty_global_text()
	{
		time_disable = 3;
	}

	public virtual void Start()
	{
		global_text = (GUIText)gameObject.GetComponent("GUIText");
	}

	public virtual void Update()
	{
		if (global_text.text != string.Empty && !flag_disable)
		{
			flag_disable = true;
			StartCoroutine(disable_text());
		}
	}

	public virtual IEnumerator disable_text()
	{
		yield return new WaitForSeconds(time_disable);
		global_text.text = string.Empty;
		flag_disable = false;
	}
}
