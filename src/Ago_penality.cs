/*
 * Applies quantaPenalita through AgoGest.Penality whenever an object named MainBodyPl enters this
 * trigger.
 */
using UnityEngine;

public class Ago_penality : MonoBehaviour {
	
	
	public Ago_GestoreGioco AgoGest;
	public float quantaPenalita;
	
	void OnTriggerEnter(Collider car) {	
		if(car.gameObject.name=="MainBodyPl"){
		
		
			AgoGest.Penality(quantaPenalita);
			
		}
	}
	
}
