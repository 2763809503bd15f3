/*
 * Draws a button at the top right of the screen that switches Macchina.tc off and on and swaps its
 * texture to match. The choice is saved under the PlayerPrefs key salvTCval and applied again in
 * Start.
 */
using UnityEngine;

public class AGO_btn_TC : MonoBehaviour {
    public Texture btnTextureAIUTIon;
    public Texture btnTextureAIUTIoff;
    public Texture textureInUso;

    private int flag;
    private int salvTC;

    private float Men2_1;
    private float Men2_2;
    private float Men2_3;
    private float Men2_4;
	
	// Use this for initialization
	void Start () {
        ispause = false;
        Men2_1 = Screen.width * 0.8f;
        Men2_2 = Screen.height * 0f;
        Men2_3 = Screen.width * 0.1f;
        Men2_4 = Screen.height * 0.1f;
        textureInUso = btnTextureAIUTIon;
        // GetInt returns 0 when the key was never saved, so a first run takes the else branch and
        // sets tc to true.
        salvTC = PlayerPrefs.GetInt("salvTCval");
        if (salvTC == 1)
        {
            LevaTC();
            flag = 1;
        }
        else
        {
            RimettiTC();
            flag = 0;
        }
    }
void LevaTC() {
    textureInUso = btnTextureAIUTIoff;
    Macchina.tc = false;
    
}

void RimettiTC() {
    textureInUso = btnTextureAIUTIon;
    Macchina.tc = true;
}

void OnGUI()
{

    // flag mirrors the saved value: 1 means off texture and tc false. Each click inverts it and
    // saves the new state, and the button is not drawn while ispause is true.
    if (!ispause && GUI.Button(new Rect(Men2_1, Men2_2, Men2_3, Men2_4), textureInUso)) {
        if (flag == 0)
        {
            LevaTC();
            flag = 1;
            PlayerPrefs.SetInt("salvTCval", 1);
        }
        else {
            RimettiTC();
            PlayerPrefs.SetInt("salvTCval", 0);
            flag = 0;

        }
    }


}
public CarSettings Macchina;
    public bool ispause;
}
