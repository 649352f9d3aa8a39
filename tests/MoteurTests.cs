/*
 * Tests UIGestion and GEAnim on objects created in the test itself, stepping frames with
 * MonoBehaviour.Frame. The assembly-wide attribute turns off parallel tests because all test
 * classes share static state such as Manager.Instance, Time.timeScale and the console writer that
 * Jeu.Vider swaps.
 */
using AndroidPlugin;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MoteurTests {

	[Fact]
	public void PlayButtonShowsItsLabel () {
		Application.LoadLevel ("Home");
		GameObject bouton = new GameObject ("PlayButton");
		GameObject label = new GameObject ("PlayText");
		label.transform.SetParent (bouton.transform);
		UIGestion ui = bouton.AddComponent<UIGestion> ();
		ui.positionButton = bouton.AddComponent<Button> ();
		ui.modeButton = label.AddComponent<Text> ();
		// A single frame is enough for the hand-built button's label to become PLAY.
		MonoBehaviour.Frame (0.02f);
		Assert.Equal ("PLAY", ui.modeButton.text);
	}

	/// <summary>
	/// Steps 0.02 s frames until the float sum reaches secondes, so 1.6 s takes about 80 frames.
	/// </summary>
	static void Attendre (float secondes) {
		for (float t = 0; t < secondes; t += 0.02f) {
			MonoBehaviour.Frame (0.02f);
		}
	}

	[Fact]
	public void ScaleOutWaitsItsDelayThenPlaysBothWays () {
		GEAnim anim = new GameObject ("Panneau").AddComponent<GEAnim> ();
		anim.m_ScaleOut.Enable = true;
		anim.m_ScaleOut.Delay = 0.5f;
		MonoBehaviour.Frame (0.02f);
		Assert.Equal (0f, anim.transform.localScale.x);
		anim.MoveIn ();
		Attendre (1.6f);
		Assert.Equal (1f, anim.transform.localScale.x, 3);
		anim.MoveOut ();
		// 0.45 s into MoveOut the 0.5 s delay has not run out, so the animation has begun but is
		// not yet animating and the scale is still 1. By 0.65 s it is animating, and a second
		// later it is done at scale 0.
		Attendre (0.45f);
		Assert.Equal (1f, anim.transform.localScale.x, 3);
		Assert.True (anim.m_ScaleOut.Began && !anim.m_ScaleOut.Animating);
		Attendre (0.2f);
		Assert.True (anim.m_ScaleOut.Animating);
		Attendre (1f);
		Assert.True (anim.m_ScaleOut.Done);
		Assert.Equal (0f, anim.transform.localScale.x, 3);
	}

	[Fact]
	public void ScaleLoopStaysWithinMinAndMaxAndReachesBoth () {
		GEAnim anim = new GameObject ("Icone").AddComponent<GEAnim> ();
		anim.m_ScaleLoop.Enable = true;
		float min = 2f, max = 0f;
		// 150 frames of 0.02 s give 3 s of looping, during which the scale must touch both 1 and
		// 1.05.
		for (int i = 0; i < 150; i++) {
			MonoBehaviour.Frame (0.02f);
			min = System.Math.Min (min, anim.transform.localScale.x);
			max = System.Math.Max (max, anim.transform.localScale.x);
		}
		Assert.Equal (1f, min, 3);
		Assert.Equal (1.05f, max, 3);
		// After MoveOut and one frame, the scale must stay frozen for the next 0.5 s.
		anim.MoveOut ();
		MonoBehaviour.Frame (0.02f);
		float arret = anim.transform.localScale.x;
		Attendre (0.5f);
		Assert.Equal (arret, anim.transform.localScale.x);
	}
}
