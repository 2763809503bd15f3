/*
 * Draws ten horizontal sliders in two columns of five and writes each slider's value to a public
 * field, val1 to val10, on every OnGUI pass. Other components can read these fields. The positions
 * are computed once in Start as fractions of the screen size. Eight sliders use the range 0.4 to
 * 1.6, and val5 and val10 use 0 to 2.
 */
using UnityEngine;

public class Ago_carSetting : MonoBehaviour
{
public float val1 = 1;
public float val2 = 1;
public float val3 = 1;
public float val4 = 1;
public float val5 = 1;
public float val6 = 1;
public float val7 = 1;
public float val8 = 1;
public float val9 = 1;
public float val10 = 1;
public float a1;
public float a2;
public float a3;
public float a4;
public float b1;
public float b2;
public float b3;
public float b4;
public float c1;
public float c2;
public float c3;
public float c4;
public float d1;
public float d2;
public float d3;
public float d4;
public float e1;
public float e2;
public float e3;
public float e4;
public float Dd;
public Texture btnTextureAIUTIon;
private float Tst1;
private float Tst2;
private float Tst3;
private float Tst4;
private int flag;
public GUISkin skin;
	
    void Start () {
        // Each letter group holds the x, y, width and height of one left-column row. The right
        // column reuses the y, width and height values, with x taken from Dd (73% of the width).
        // On a 1920x1080 screen, row a sits at x 422.4 and y 167.4 and measures 480 by 86.4.
        a1 = Screen.width * 0.22f;
        a2 = Screen.height * 0.155f;
        a3 = Screen.width * 0.25f;
        a4 = Screen.height * 0.08f;
        b1 = Screen.width * 0.22f;
        b2 = Screen.height * 0.247f;
         b3 = Screen.width * 0.25f;
        b4 = Screen.height * 0.08f;
        c1 = Screen.width * 0.22f;
        c2 = Screen.height * 0.475f;
        c3 = Screen.width * 0.25f;
        c4 = Screen.height * 0.08f;
        d1 = Screen.width * 0.22f;
        d2 = Screen.height * 0.675f;
        d3 = Screen.width * 0.25f;
        d4 = Screen.height * 0.08f;
        e1 = Screen.width * 0.22f;
        e2 = Screen.height * 0.9f;
        e3 = Screen.width * 0.25f;
        e4 = Screen.height * 0.08f;
        Dd = Screen.width * 0.73f;
        Tst1 = Screen.width * 0.01f;
        Tst2 = Screen.height * 0.01f;
        Tst3 = Screen.width * 0.1f;
        Tst4 = Screen.height * 0.12f;
    }
    
    
    private void OnGUI()
    {
        // Setting the skin on every pass lets the style names Slider1, Slider1Thumb, Slider2 and
        // Slider2Thumb be looked up in it.
        GUI.skin = skin;

        // Each slider receives its own field and stores the returned value, so the value carries
        // over between frames. The initial value 1 starts the knob at mid-range.
        val1 = GUI.HorizontalSlider(new Rect(a1, a2, a3, a4), val1, 0.4f, 1.6f,
            "Slider1","Slider1Thumb"
            );
        val2 = GUI.HorizontalSlider(new Rect(b1, b2, b3, b4), val2, 0.4f, 1.6f,
            "Slider1", "Slider1Thumb"
            );
        val3 = GUI.HorizontalSlider(new Rect(c1, c2, c3, c4), val3, 0.4f, 1.6f,
            "Slider1", "Slider1Thumb"
            );
        val4 = GUI.HorizontalSlider(new Rect(d1, d2, d3, d4), val4, 0.4f, 1.6f, 
            "Slider1","Slider1Thumb"
            );
        // The int cast truncates, so val5 only ever holds 0, 1 or 2. Dragging to 1.9 stores 1, and
        // only the far right end gives 2.
        val5 = (int)GUI.HorizontalSlider(new Rect(e1, e2, e3, e4), val5, 0, 2,
            "Slider2", 
            "Slider2Thumb"
            );
        val6 = GUI.HorizontalSlider(new Rect(Dd, a2, a3, a4), val6, 0.4f, 1.6f,
            "Slider1", "Slider1Thumb"
            );
        val7 = GUI.HorizontalSlider(new Rect(Dd, b2, b3, b4), val7, 0.4f, 1.6f,
            "Slider1", "Slider1Thumb"
            );
        val8 = GUI.HorizontalSlider(new Rect(Dd, c2, c3, c4), val8, 0.4f, 1.6f,
            "Slider1", "Slider1Thumb"
            );
        val9 = GUI.HorizontalSlider(new Rect(Dd, d2, d3, d4), val9, 0.4f, 1.6f,
            "Slider1", "Slider1Thumb"
            );
        // This slider has the same range as val5, but it is not cast and uses the Slider1 styles,
        // so val10 can take any value from 0 to 2.
        val10 = GUI.HorizontalSlider(new Rect(Dd, e2, e3, e4), val10, 0, 2,
            "Slider1", "Slider1Thumb"
            );
    }
}
