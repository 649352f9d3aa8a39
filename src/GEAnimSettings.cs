/*
 * Serializable settings holders for four kinds of animation: scale out, fade, ping-pong scale and
 * ping-pong fade. The classes hold data only and have no methods. Public fields without attributes
 * are edited in the Unity Inspector. Fields marked HideInInspector are hidden there but, being
 * public, are still serialized with the object.
 */
using UnityEngine;
using System;

[Serializable]
public class cScaleOut
{
	public	bool			Enable;
    [HideInInspector]
    public bool Began;
	[HideInInspector]
	public bool Animating;
    [HideInInspector]
    public bool Done;
	public	float 			Delay;
	[HideInInspector]
	public	Vector3 		ScaleBegin = new Vector3( 1f, 1f, 1f );
	public	Vector3 		ScaleEnd = new Vector3( 0f, 0f, 0f );
	public	eEaseType 		EaseType = eEaseType.InBack;
	public	float 			Time = 1f;
    public cSounds Sounds;
}

[Serializable]
public class cFade
{
    public bool Enable;
    [HideInInspector]
    public bool Began;
    [HideInInspector]
    public bool Animating;
    [HideInInspector]
    public bool Done;
    [HideInInspector]
    public float Fade;
    public float Delay;
    public bool FadeChildren;
    public eEaseType EaseType = eEaseType.linear;
    public float Time = 1f;
    public cSounds Sounds;
}

[Serializable]
public class cPingPongScale
{
    public bool Enable;
    [HideInInspector]
    public bool Began;
    [HideInInspector]
    public bool Animating;
    [HideInInspector]
    public bool IsOverriding;
    [HideInInspector]
    public float IsOverridingDelayTimeCount;
    [HideInInspector]
    public bool Done;
    [HideInInspector]
    public Vector3 m_ScaleLast;
    public float Delay;
    /// <summary>
    /// The default range on each axis runs from 1 to 1.05, a five percent swing.
    /// </summary>
    public Vector3 Min = new Vector3(1f, 1f, 1f);
    public Vector3 Max = new Vector3(1.05f, 1.05f, 1.05f);
    public eEaseType EaseType = eEaseType.linear;
    public float Time = 1f;
    public cSoundsForPingPongAnim Sound;
}

[Serializable]
public class cPingPongFade
{
    public bool Enable;
    [HideInInspector]
    public bool Began;
    [HideInInspector]
    public bool Animating;
    [HideInInspector]
    public bool IsOverriding;
    [HideInInspector]
    public float IsOverridingDelayTimeCount;
    [HideInInspector]
    public bool Done;
    [HideInInspector]
    public float m_FadeLast;
    /// <summary>
    /// Min has no initializer, so it defaults to 0. With Max at 1, the default range spans 0 to 1.
    /// </summary>
    public float Min;
    public float Max = 1f;
    public float Delay;
    public bool FadeChildren;
    public eEaseType EaseType = eEaseType.linear;
    public float Time = 1f;
    public cSoundsForPingPongAnim Sound;
}
