using UnityEngine;

/// <summary>
/// A full-screen image: FadeOut turns the screen black, FadeIn clears it again.
/// </summary>
public class ScreenFader : MonoBehaviour
{
	const float fadeTime = 0.5f;

	public void FadeOut()
	{
		LeanTween.alpha(GetComponent<RectTransform>(), 1f, fadeTime);
	}

	public void FadeIn()
	{
		LeanTween.alpha(GetComponent<RectTransform>(), 0f, fadeTime);
	}
}
