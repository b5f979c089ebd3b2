/*
 * Calls Login every five seconds until it returns true, then loads the main menu.
 */
using UnityEngine;
using System.Collections;

public class UserLogin : MonoBehaviour {
    IEnumerator Start() {
        Debug.Log("Start login");
        while (!UserManager.Instance.Login()) {
            Debug.Log("Try login");
            yield return new WaitForSeconds(GameConfig.LOGIN_RETRY_TIME);
        }
        Debug.Log("Login Done");
        Application.LoadLevel("MainMenu");
    }
}
