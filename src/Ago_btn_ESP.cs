/*
 * A top-right GUI button toggles the esp setting of Macchina and stores the choice in PlayerPrefs
 * under "salvESPval", where 1 means off. A missing key reads as 0, so esp starts on. The button is
 * not drawn while ispause is true.
 */
using UnityEngine;

public class Ago_btn_ESP : MonoBehaviour {

	public Texture btnTextureAIUTIon;
	public Texture btnTextureAIUTIoff;
	public Texture textureInUso;
	
	
	
	/// <summary>
	/// flag mirrors the saved value: 1 after LevaESP, 0 after RimettiESP, so each click flips it.
	/// </summary>
	int flag;
	
	int salvESP;
	
	float Men2_1;
	float Men2_2;
	float Men2_3;
	float Men2_4;
		public CarSettings Macchina;
		
		public bool ispause;
	void Start () {
		ispause=false;
		
		Men2_1=Screen.width*0.9f;
		Men2_2=Screen.height*0.0f;
		Men2_3=Screen.width*0.1f;
		Men2_4=Screen.height*0.1f;
		
		textureInUso=btnTextureAIUTIon;
		
		salvESP= PlayerPrefs.GetInt ("salvESPval") ;
		
		if(salvESP==1){
			LevaESP();
			flag=1;
		}else{
			RimettiESP();
			flag=0;
		}
	}
		void LevaESP(){
	
			textureInUso=btnTextureAIUTIoff;
			Macchina.esp=false;
		}
	
		void RimettiESP(){
		
			textureInUso=btnTextureAIUTIon;
			Macchina.esp=true;
		}
	
	
	
	void OnGUI(){
		if(ispause==false){
			if(GUI.Button(new Rect(Men2_1,Men2_2,Men2_3,Men2_4),textureInUso)){
			
				if(flag==0){
					LevaESP();
					flag=1;
					PlayerPrefs.SetInt ("salvESPval", 1) ;
					
				}else{
					
					RimettiESP();
					PlayerPrefs.SetInt ("salvESPval", 0) ;
					flag=0;
				}
			
			
			}
	}
	}
	
}
