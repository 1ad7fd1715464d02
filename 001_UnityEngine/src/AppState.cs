/*
 * Base app state: m_type names it, and Init, Release and Update do nothing here.
 */
using DG.Tweening;
using System.Collections.Concurrent;
using com.unity.mgobe.src.protocol;
using UnityEngine;

public class AppState
{
	public eAppState m_type;

	public virtual void Init()
	{
	}

	public virtual void Release()
	{
	}

	public virtual void Update()
	{
	}
}
