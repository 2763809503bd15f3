using UnityEngine;

/// <summary>
/// Trigger at each track checkpoint that switches the active collider groups.
/// </summary>
public class Ago_checkPoint : MonoBehaviour {
	
	public Ago_LoD_pista Ago_Lod;//aggiorno i lod
	public int attivoLodN;
	
	void OnTriggerEnter(Collider car) {	
		// Only the object named exactly "MainBodyPl" counts, so other colliders passing through do
		// nothing.
		if(car.gameObject.name=="MainBodyPl"){
		Ago_Lod.attivaLod(attivoLodN);//attivolodN=quale derivato
			
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
