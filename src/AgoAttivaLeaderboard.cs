/*
 * Connects to Google Play and submits scores to leaderboards. Start adds three event listeners on
 * the GooglePlayConnection singleton, connects if not already connected, and then polls the
 * connection state every five seconds into connes. OnGUI shows a reconnect button only while the
 * last poll found no connection and sparisciDaGestore is false. The event handlers only write
 * status text to SA_StatusBar.
 */
using UnityEngine;

public class AgoAttivaLeaderboard : MonoBehaviour
{
    public Texture NoConnect;
    private int connes;
    private float Men2_1a;
    private float Men2_2a;
    private float Men2_3a;
    private float Men2_4a;
    public bool sparisciDaGestore;

// Use this for initialization
    void Start () {
        sparisciDaGestore = false;
        Men2_1a = Screen.width * 0.26f;
        Men2_2a = Screen.height * 0.01f;
        Men2_3a = Screen.width * 0.1f;
        Men2_4a = Screen.height * 0.12f;
        SA_Singleton<GooglePlayConnection>.instance.addEventListener("player_connected", OnPlayerConnected);
        SA_Singleton<GooglePlayConnection>.instance.addEventListener("player_disconnected", OnPlayerDisconnected);
        SA_Singleton<GooglePlayConnection>.instance.addEventListener("connection_result_received", OnConnectionResult);
        if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
            SA_Singleton<GooglePlayConnection>.instance.connect();
        }

        // The first check runs after one second and then every five seconds. Until it runs, connes
        // stays 0, so the button stays hidden even when offline.
        InvokeRepeating("contrConnes", 1, 5);
    }
    void contrConnes() {
        if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
        {
            connes = 1;
        }
        else {
            connes = 0;
        }
    }
    void OnGUI()
    {
        if (connes!=0 && !sparisciDaGestore && GUI.Button(new Rect(Men2_1a, Men2_2a, Men2_3a, Men2_4a), NoConnect))
        {
            SA_Singleton<GooglePlayConnection>.instance.connect();
        }
    }
    public void vediLeaderb()
    {
        SA_Singleton<GooglePlayManager>.instance.showLeaderBoardsUI();
    }
    /// <summary>
    /// Index 0 is a placeholder so that pista can index the array directly. Track numbers 1 to 4
    /// map to real entries, and a pista above 4 throws an index exception.
    /// </summary>
    readonly string[] LEADERBOARD_ID = new string[] { "NONassociato", "LEADERBOARD_ID_1", "LEADERBOARD_ID_2", "LEADERBOARD_ID_3", "LEADERBOARD_ID_4" };
    public void MandaPuntegg(float score, int pista)
    {
        // The score is multiplied by 1000 and truncated toward zero, so 12.3456 is submitted as
        // 12345.
        SA_Singleton<GooglePlayManager>.instance.submitScoreById(LEADERBOARD_ID[pista], (int)(score * 1000));
    }

    //--------------------------------------
    //  EVENTS
    //--------------------------------------

    void OnPlayerDisconnected()
    {
        SA_StatusBar.text = "Player Diconnected";
    }

    void OnPlayerConnected()
    {
        SA_StatusBar.text = "Player Connected";
    }

    void OnConnectionResult(CEvent e)
    {
        // For connection_result_received, e.data carries the result object, and its code is shown
        // in the status text.
        GooglePlayConnectionResult result = e.data as GooglePlayConnectionResult;
        SA_StatusBar.text = "Connection Resul:  " + result.code.ToString();
    }
}
