using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;

/// <summary>
/// Sends play logs to the game's server as form posts, without waiting for the answer.
/// </summary>
public class NetworkManager : MonoBehaviour
{
    private static NetworkManager instance = null;
    static readonly HttpClient client = new HttpClient();

    public string serverUrl;

    public static NetworkManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void SendPlayLog(string page, LogType log)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        form["orderCombination"] = log.orderCombination;
        form["orderLength"] = log.orderLength.ToString();
        form["patterns"] = log.patterns.ToString();
        form["playTime"] = log.playTime.ToString(CultureInfo.InvariantCulture);
        form["successOrNot"] = log.successOrNot.ToString();

        client.PostAsync(serverUrl + page, new FormUrlEncodedContent(form)).ContinueWith(task => {
            Debug.Log(task.IsFaulted ? "Play log not sent: " + task.Exception.GetBaseException().Message : "Play log sent: " + task.Result.StatusCode);
        });
    }
}
