/*
 * A GUI button at the top, 70% across, shows or hides the Linee object and saves the choice in
 * PlayerPrefs under "LineaAiutoGuid", where 1 means hidden. With no saved key the lines start
 * visible. Nothing is drawn while ispause is true.
 */
using UnityEngine;

public class Ago_btn_aiutGuid : MonoBehaviour {
	
		public Texture btnTextureAIUTIon;
		public Texture btnTextureAIUTIoff;
		public Texture textureInUso;
		
		
		int LineaAGuid;
		/// <summary>
		/// flag tracks the current state so each click flips it: 0 visible, 1 hidden.
		/// </summary>
		int flag;
		
		float Men2_1;
		float Men2_2;
		float Men2_3;
		float Men2_4;
		
		public GameObject Linee;
		
		public bool ispause;
		
	void Start () {
		ispause=false;
		
		Men2_1=Screen.width*0.7f;
		Men2_2=Screen.height*0.0f;
		Men2_3=Screen.width*0.1f;
		Men2_4=Screen.height*0.1f;
		
		textureInUso=btnTextureAIUTIon;
		
		LineaAGuid= PlayerPrefs.GetInt ("LineaAiutoGuid") ;
		
		if(LineaAGuid==1){
			LevaAIUTI();
			flag=1;
		}else{
			RimettiAIUTI();
			flag=0;
		}
		
		
		
	}
	
	
	void LevaAIUTI(){
		textureInUso=btnTextureAIUTIoff;
		
		Linee.SetActive(false);
		
	}
	
	void RimettiAIUTI(){
		textureInUso=btnTextureAIUTIon;
		
		Linee.SetActive(true);
		
	}
	
	
	
	void OnGUI(){
		if(ispause==false){
				if(GUI.Button(new Rect(Men2_1,Men2_2,Men2_3,Men2_4),textureInUso)){
				
				
				
				
					if(flag==0){
						LevaAIUTI();
						flag=1;
						PlayerPrefs.SetInt ("LineaAiutoGuid", 1) ;
						
					}else{
						
						RimettiAIUTI();
						PlayerPrefs.SetInt ("LineaAiutoGuid", 0) ;
						flag=0;
					}
				
				
				}
		}
	}
	
}
