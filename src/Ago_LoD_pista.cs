/*
 * Keeps a moving window of three adjacent collider groups active. attivaLod(n) enables groups n-1,
 * n and n+1, wrapping so that 1 and 10 are neighbours, and disables the other seven through each
 * group's AttDisLod. Each switch also reports n to AgoGestore.AttivatoCheck. For n from 2 to 10 it
 * also stores AgoGestore.guiTime in interm[n-1]. attivaLodRest restores the layout of case 1
 * without recording anything.
 */
using UnityEngine;

public class Ago_LoD_pista : MonoBehaviour {
	
	
	
	/// <summary>
	/// Ten groups in track order; every case of attivaLod calls all ten, so each one needs a
	/// reference.
	/// </summary>
	public Ago_Lod_AttivDisat gruppolod1;
	public Ago_Lod_AttivDisat gruppolod2;
	public Ago_Lod_AttivDisat gruppolod3;
	public Ago_Lod_AttivDisat gruppolod4;
	public Ago_Lod_AttivDisat gruppolod5;
	public Ago_Lod_AttivDisat gruppolod6;
	public Ago_Lod_AttivDisat gruppolod7;
	public Ago_Lod_AttivDisat gruppolod8;
	public Ago_Lod_AttivDisat gruppolod9;
	public Ago_Lod_AttivDisat gruppolod10;
	
	public Ago_GestoreGioco AgoGestore;
	/// <summary>
	/// Last value passed to attivaLod, stored even when it matches no case.
	/// </summary>
	public int quale;
	int cacca;	
	
	// Use this for initialization
	void Start ()
	 {
		
	}
	
	// Update is called once per frame
	void Update () {}
	
	/// <summary>
	/// interm[k] holds AgoGestore.guiTime at the moment group k+1 was activated, e.g. crossing into
	/// 4 writes interm[3]; indexes 0, 10 and 11 are not written here.
	/// </summary>
	public float[] interm = new float[12];
	
	
	
	/// <summary>
	/// Same on/off pattern as case 1 (groups 10, 1 and 2 on), but it skips AttivatoCheck, interm
	/// and quale, leaving that state untouched.
	/// </summary>
	public void attivaLodRest(){
		gruppolod4.AttDisLod(false);
		gruppolod5.AttDisLod(false);
		gruppolod6.AttDisLod(false);
		gruppolod7.AttDisLod(false);
		gruppolod8.AttDisLod(false);
		gruppolod9.AttDisLod(false);
		gruppolod10.AttDisLod(true);
		
		gruppolod1.AttDisLod(true);
		gruppolod2.AttDisLod(true);
		gruppolod3.AttDisLod(false);
	}

	/// <summary>
	/// Example: attivaLod(7) stores quale=7, writes guiTime to interm[6], calls AttivatoCheck(7),
	/// turns 6, 7 and 8 on and the rest off. The order of calls inside a case has little effect,
	/// since each group flips its colliders over time on its own coroutine.
	/// </summary>
	public void attivaLod(int LODnum){
				quale=LODnum;
			switch(LODnum)
		{
		case 1:
			
			// Case 1 reports the pass but records no time in interm.
			AgoGestore.AttivatoCheck(LODnum);
			
			gruppolod4.AttDisLod(false);
			gruppolod5.AttDisLod(false);
			gruppolod6.AttDisLod(false);
			gruppolod7.AttDisLod(false);
			gruppolod8.AttDisLod(false);
			gruppolod9.AttDisLod(false);
			gruppolod10.AttDisLod(true);
			gruppolod1.AttDisLod(true);
			gruppolod2.AttDisLod(true);
			gruppolod3.AttDisLod(false);
			
			break;
			
		case 2:
			
			interm[1]=AgoGestore.guiTime;
			AgoGestore.AttivatoCheck(LODnum);
			// Only case 2 clears AgoGestore.AppenFinitGiro, after AttivatoCheck has run.
			AgoGestore.AppenFinitGiro=0;
			
			gruppolod1.AttDisLod(true);
			gruppolod5.AttDisLod(false);
			gruppolod6.AttDisLod(false);
			gruppolod7.AttDisLod(false);
			gruppolod8.AttDisLod(false);
			gruppolod9.AttDisLod(false);
			gruppolod10.AttDisLod(false);
			
			gruppolod2.AttDisLod(true);
			gruppolod3.AttDisLod(true);
			gruppolod4.AttDisLod(false);
			
			break;
			
		case 3:
				
				interm[2]=AgoGestore.guiTime;
			AgoGestore.AttivatoCheck(LODnum);
			
			
				gruppolod1.AttDisLod(false);
				
				
				gruppolod2.AttDisLod(true);
				gruppolod6.AttDisLod(false);
				gruppolod7.AttDisLod(false);
				gruppolod8.AttDisLod(false);
				gruppolod9.AttDisLod(false);
				gruppolod10.AttDisLod(false);
				gruppolod3.AttDisLod(true);
				gruppolod4.AttDisLod(true);
				gruppolod5.AttDisLod(false);
				
			break;
				
		case 4:
				
				interm[3]=AgoGestore.guiTime;
			AgoGestore.AttivatoCheck(LODnum);
			
				gruppolod1.AttDisLod(false);
				gruppolod2.AttDisLod(false);
				gruppolod3.AttDisLod(true);
				gruppolod4.AttDisLod(true);
				
				
				gruppolod5.AttDisLod(true);
				gruppolod6.AttDisLod(false);
				gruppolod7.AttDisLod(false);
				gruppolod8.AttDisLod(false);
				gruppolod9.AttDisLod(false);
				gruppolod10.AttDisLod(false);
				
				
			break;
				
		case 5:
				
				interm[4]=AgoGestore.guiTime;
			AgoGestore.AttivatoCheck(LODnum);
			
				gruppolod1.AttDisLod(false);
				gruppolod2.AttDisLod(false);
				gruppolod3.AttDisLod(false);
				gruppolod4.AttDisLod(true);
				
				gruppolod8.AttDisLod(false);
				gruppolod9.AttDisLod(false);
				gruppolod10.AttDisLod(false);
				gruppolod5.AttDisLod(true);
				gruppolod6.AttDisLod(true);
				gruppolod7.AttDisLod(false);
				
					
				
			break;
				
		case 6:
				interm[5]=AgoGestore.guiTime;
			AgoGestore.AttivatoCheck(LODnum);
			
				gruppolod1.AttDisLod(false);
				gruppolod2.AttDisLod(false);
				gruppolod3.AttDisLod(false);
				gruppolod4.AttDisLod(false);
				
				gruppolod5.AttDisLod(true);
				gruppolod9.AttDisLod(false);
				gruppolod10.AttDisLod(false);
				gruppolod6.AttDisLod(true);
				gruppolod7.AttDisLod(true);
				gruppolod8.AttDisLod(false);
				
				
		
				
			break;
				
		case 7:
			interm[6]=AgoGestore.guiTime;
			AgoGestore.AttivatoCheck(LODnum);
				gruppolod1.AttDisLod(false);
				gruppolod2.AttDisLod(false);
				gruppolod3.AttDisLod(false);
				gruppolod4.AttDisLod(false);
				gruppolod5.AttDisLod(false);
				
				gruppolod6.AttDisLod(true);
				gruppolod10.AttDisLod(false);
				
				gruppolod7.AttDisLod(true);
				gruppolod8.AttDisLod(true);
				gruppolod9.AttDisLod(false);
				
				
			break;
				
		case 8:
			interm[7]=AgoGestore.guiTime;
			AgoGestore.AttivatoCheck(LODnum);
				gruppolod1.AttDisLod(false);
				gruppolod2.AttDisLod(false);
				gruppolod3.AttDisLod(false);
				gruppolod4.AttDisLod(false);
				gruppolod5.AttDisLod(false);
				gruppolod6.AttDisLod(false);
				gruppolod7.AttDisLod(true);
				gruppolod8.AttDisLod(true);
				gruppolod9.AttDisLod(true);
				gruppolod10.AttDisLod(false);
				
			break;
				
		case 9:
			interm[8]=AgoGestore.guiTime;
			AgoGestore.AttivatoCheck(LODnum);
				gruppolod2.AttDisLod(false);
				gruppolod3.AttDisLod(false);
				gruppolod4.AttDisLod(false);
				gruppolod5.AttDisLod(false);
				gruppolod6.AttDisLod(false);
				gruppolod7.AttDisLod(false);
				gruppolod8.AttDisLod(true);
				gruppolod9.AttDisLod(true);
				gruppolod10.AttDisLod(true);
				
				gruppolod1.AttDisLod(false);
				
			
				
			break;
				
		// Wrap-around: with 10 active, group 1 is the following neighbour, so 9, 10 and 1 stay on.
		case 10:
			interm[9]=AgoGestore.guiTime;
			AgoGestore.AttivatoCheck(LODnum);
				
				gruppolod3.AttDisLod(false);
				gruppolod4.AttDisLod(false);
				gruppolod5.AttDisLod(false);
				gruppolod6.AttDisLod(false);
				gruppolod7.AttDisLod(false);
				gruppolod8.AttDisLod(false);
				gruppolod9.AttDisLod(true);
				gruppolod10.AttDisLod(true);
				gruppolod1.AttDisLod(true);
				
				gruppolod2.AttDisLod(false);
				
			break;
				
			
		
		// Values outside 1 to 10 change nothing beyond quale.
		default:
			
			break;
		}
		
	}
}
