// Stand-in for the UI animation asset that src/GEAnimSettings.cs configures. It plays the scale-out
// and the fade (MoveOut forward, MoveIn backward) and the two ping-pong loops, on unscaled time.
using System;
using UnityEngine;
using UnityEngine.UI;

public enum eEaseType { linear, InBack }

[Serializable]
public class cSounds {
}

[Serializable]
public class cSoundsForPingPongAnim {
}

public class GEAnim : MonoBehaviour {
	public cScaleOut m_ScaleOut = new cScaleOut ();
	public cFade m_Fade = new cFade ();
	public cPingPongScale m_ScaleLoop = new cPingPongScale ();
	public cPingPongFade m_FadeLoop = new cPingPongFade ();
	private bool sorti;	// vrai apres MoveOut, faux apres MoveIn
	private float tempsScale, tempsFade, tempsScaleLoop, tempsFadeLoop;

	// un objet dont l'animation de sortie est active commence cache
	void Awake () {
		sorti = m_ScaleOut.Enable || m_Fade.Enable;
		if (m_ScaleOut.Enable) {
			transform.localScale = m_ScaleOut.ScaleEnd;
			m_ScaleOut.Done = true;
		}
		if (m_Fade.Enable) {
			m_Fade.Fade = 0f;
			Alpha (0f, m_Fade.FadeChildren);
			m_Fade.Done = true;
		}
	}

	public void MoveOut () {
		Jouer (true);
	}

	public void MoveIn () {
		Jouer (false);
	}

	private void Jouer (bool sortie) {
		sorti = sortie;
		tempsScale = tempsFade = tempsScaleLoop = tempsFadeLoop = 0f;
		m_ScaleOut.Began = m_ScaleOut.Enable;
		m_Fade.Began = m_Fade.Enable;
		m_ScaleOut.Animating = m_ScaleOut.Done = m_Fade.Animating = m_Fade.Done = false;
		m_ScaleLoop.Began = m_ScaleLoop.Animating = m_FadeLoop.Began = m_FadeLoop.Animating = false;
	}

	void Update () {
		float dt = Time.unscaledDeltaTime;
		if (m_ScaleOut.Began && !m_ScaleOut.Done) {
			float e = Avancer (ref tempsScale, dt, m_ScaleOut.Delay, m_ScaleOut.Time, m_ScaleOut.EaseType, ref m_ScaleOut.Animating, ref m_ScaleOut.Done);
			transform.localScale = Lerp (m_ScaleOut.ScaleBegin, m_ScaleOut.ScaleEnd, e);
		}
		if (m_Fade.Began && !m_Fade.Done) {
			m_Fade.Fade = 1f - Avancer (ref tempsFade, dt, m_Fade.Delay, m_Fade.Time, m_Fade.EaseType, ref m_Fade.Animating, ref m_Fade.Done);
			Alpha (m_Fade.Fade, m_Fade.FadeChildren);
		}
		// les boucles tournent quand l'objet est entre
		if (sorti || (m_ScaleOut.Began && !m_ScaleOut.Done) || (m_Fade.Began && !m_Fade.Done)) {
			return;
		}
		if (m_ScaleLoop.Enable) {
			m_ScaleLoop.Began = true;
			float p = Boucle (ref tempsScaleLoop, dt, m_ScaleLoop.Delay, m_ScaleLoop.Time, m_ScaleLoop.EaseType, ref m_ScaleLoop.Animating);
			transform.localScale = m_ScaleLoop.m_ScaleLast = Lerp (m_ScaleLoop.Min, m_ScaleLoop.Max, p);
		}
		if (m_FadeLoop.Enable) {
			m_FadeLoop.Began = true;
			float p = Boucle (ref tempsFadeLoop, dt, m_FadeLoop.Delay, m_FadeLoop.Time, m_FadeLoop.EaseType, ref m_FadeLoop.Animating);
			m_FadeLoop.m_FadeLast = m_FadeLoop.Min + (m_FadeLoop.Max - m_FadeLoop.Min) * p;
			Alpha (m_FadeLoop.m_FadeLast, m_FadeLoop.FadeChildren);
		}
	}

	// renvoie la position sur la courbe, 0 pour entre et 1 pour sorti
	private float Avancer (ref float temps, float dt, float delay, float duree, eEaseType ease, ref bool animating, ref bool done) {
		temps += dt;
		float p = Math.Clamp ((temps - delay) / duree, 0f, 1f);
		animating = temps > delay && p < 1f;
		done = p >= 1f;
		return Ease (ease, sorti ? p : 1f - p);
	}

	// va de Min a Max en un Time, puis revient
	private float Boucle (ref float temps, float dt, float delay, float duree, eEaseType ease, ref bool animating) {
		temps += dt;
		animating = temps > delay;
		float p = Math.Max (0f, temps - delay) / duree % 2f;
		return Ease (ease, p > 1f ? 2f - p : p);
	}

	private static float Ease (eEaseType ease, float p) {
		const float depassement = 1.70158f;
		return ease == eEaseType.InBack ? (depassement + 1f) * p * p * p - depassement * p * p : p;
	}

	private static Vector3 Lerp (Vector3 a, Vector3 b, float e) {
		return new Vector3 (a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.z + (b.z - a.z) * e);
	}

	private void Alpha (float a, bool enfants) {
		foreach (Graphic g in enfants ? GetComponentsInChildren<Graphic> () : new[] { GetComponent<Graphic> () }) {
			if (g != null) {
				g.color = new Color (g.color.r, g.color.g, g.color.b, a);
			}
		}
	}
}
