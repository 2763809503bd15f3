/*
 * Turns the MeshColliders under this object on or off one at a time, 0.15 s apart, on a coroutine;
 * the list is gathered in Start, so earlier calls toggle nothing.
 */
using UnityEngine;
using System.Collections;

public class Ago_Lod_AttivDisat : MonoBehaviour {
	
	
	Component[] collider;
	 int quantiSono;
	 
	// Use this for initialization
	void Start () {
	
		 collider= gameObject.GetComponentsInChildren<MeshCollider>();
		 
		 quantiSono=collider.Length;
		
	}

	public void AttDisLod(bool Scelta){
		StartCoroutine(AttDisLodLoc2(Scelta));
	}
	
	IEnumerator AttDisLodLoc2(bool Scelta){
		
		
		for(int i=0;i<quantiSono;i++){
		
			collider[i].collider.enabled=Scelta;
		
			yield return new WaitForSeconds (0.15f);
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	
	}
	
	
	
}
