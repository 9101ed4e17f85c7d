/*
 * Hosts one coroutine on an object kept across scene loads, waits for that coroutine to finish,
 * then destroys its own GameObject.
 */
using System;
using System.Collections;
using UnityEngine;

public class CoroutinerInstance : MonoBehaviour
{
	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	public Coroutine ProcessWork(IEnumerator iterationResult)
	{
		return base.StartCoroutine(DestroyWhenComplete(iterationResult));
	}

	public IEnumerator DestroyWhenComplete(IEnumerator iterationResult)
	{
		yield return base.StartCoroutine(iterationResult);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
