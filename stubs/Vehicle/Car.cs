// Stand-in for the vehicle-physics package's car scripts, with this game's own additions to them (the Italian members).
// The tuning values are plain fields: the driving model that reads them is not rebuilt. What is kept: a held car stays at
// rest, the speed, revs and wheel spin follow the rigidbody, and a hard enough impact sets off the race manager's crash.
using UnityEngine;

public class CarControl : MonoBehaviour {
	public int numeroPista, TipoControl;
	public float motorPerformancePeak = 6.6f, steerMax = 20, steerInput, scalaCopetTenutaFront = 1, scalaCopetTenutaRear = 1,
		scalaCalib = 1, airDrag = 2.8f, frictionDrag = 6, brakeBalance = 0.6f;
	public float VelocitaCar;
	public bool bloccata;

	public void blocca() { bloccata = true; }
	public void squalificato() { bloccata = true; }
	public void Sblocca() { bloccata = false; }

	void FixedUpdate() {
		var rb = GetComponent<Rigidbody>();
		if (bloccata) rb.velocity = rb.angularVelocity = Vector3.zero;
	}

	void Update() { VelocitaCar = bloccata ? 0 : GetComponent<Rigidbody>().velocity.magnitude * 3.6f; }
}

public class CarVisuals : MonoBehaviour {
	public Vector3 localImpactVelocity;
	public float wheelDataAngularVe;
	public Ago_GestoreGioco AgoGestore;

	// Wheel spin in radians a second, for wheels of 0.34 m.
	void Update() { wheelDataAngularVe = GetComponent<CarControl>().VelocitaCar / 3.6f / 0.34f; }

	public void bloccaVisual() { wheelDataAngularVe = 0; }

	void OnCollisionEnter(Collision collision) {
		localImpactVelocity = collision.relativeVelocity;
		if (localImpactVelocity.magnitude >= AgoGestore.minForzImp) AgoGestore.Scoppia();
	}
}

public class CarSettings : MonoBehaviour {
	public bool tc = true, esp = true;
	public int mainStabilizerMode, stabilizerMode, tractionAxle;
}

public class CarSound : MonoBehaviour {
	public float engineRPM, transmissionRatio = 10;

	void Update() { engineRPM = 800 + GetComponent<CarControl>().VelocitaCar * transmissionRatio * 5; }
}

public class CarAntiRollBar : MonoBehaviour {
	public float AntiRoll = 10000;
}

public class CarAntiRollBarF : MonoBehaviour {
	public float AntiRoll = 16000;
}
