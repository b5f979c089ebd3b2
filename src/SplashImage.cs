/*
 * Plays the splash sound, holds the image for two seconds, then darkens it by 0.01 per frame
 * (about 100 frames) until blue reaches zero, and loads the login scene. A click at any moment
 * skips straight to login.
 */
using UnityEngine;
using System.Collections;

public class SplashImage : MonoBehaviour {
    public AudioClip splashSound;

    IEnumerator Start() {
        AudioManager.Instance.PlaySfx(splashSound);
        yield return new WaitForSeconds(GameConfig.SPLASH_IMAGE_PLAY_TIME);
        
        UISprite splashImage = gameObject.GetComponent<UISprite>();
        float newColorValue = 1.0f;
        while (splashImage.color.b > 0.0f) {
            newColorValue -= 0.01f;
            splashImage.color = new Color(newColorValue, newColorValue, newColorValue);
            yield return null;
        }

        Application.LoadLevel("UserLogin");
    }
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            Application.LoadLevel("UserLogin");
        }
    }
}
