/*
 * Animates a UI element each time it is enabled: it fades alpha from 1 to 0 over 2 seconds after a
 * 1-second delay while sliding to YAxisEndVal. When the slide ends, the anchored position is reset
 * to (XAxisVal, YAxisStartVal) and the object deactivates, so the next enable replays from the
 * start.
 */
using UnityEngine;

    public class LeanTweenMove : MonoBehaviour
    {
        RectTransform mainButton;
        public float YAxisStartVal;
        public float YAxisEndVal;
        public float XAxisVal;

    void Awake()
    {
        mainButton = GetComponent<RectTransform>();
    }


    // Use this for initialization
    void Start()
        {

        }

        void OnEnable()
        {
            LeanTween.alpha(mainButton, 0f, 2f).setFrom(1f).setDelay(1f).setEase(LeanTweenType.easeOutQuad);
        
            // The slide finishes at 2.6s, before the 3-second fade ends, so deactivation cuts the
            // fade short.
            LeanTween.moveY(gameObject.GetComponent<RectTransform>(), YAxisEndVal, 2f).setEase(LeanTweenType.easeOutQuad).setDelay(.6f).setOnComplete(HideObject);
        }

        void OnDisable()
        {
        }


        // Update is called once per frame
        void Update()
        {

        }

        void HideObject()
        {
            // Restoring the start position here is what lets the next OnEnable replay the same
            // slide.
            gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(XAxisVal, YAxisStartVal);
            gameObject.SetActive(false);
        }

    }
