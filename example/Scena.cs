// The start's scene builder: makes a track scene, or the tuning panel, in code as the engine would load it, and sets
// every field that the scripts read. Art is a blank placeholder named after its field.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scena {
	/// <summary>
	/// Nuova clears only Gestore and Pannello. The other fields keep the last track's objects until
	/// Pista sets them again.
	/// </summary>
	public static Ago_GestoreGioco Gestore;
	public static Ago_RealTimeGame Online;
	public static AgoAttivBanner Banner;
	public static Ago_carSetting Pannello;
	public static Ago_penality Penalita;
	public static Ago_checkPoint[] Check;
	public static Ago_Lod_AttivDisat[] Gruppi;
	public static GameObject CorpoMacchina;
	// signs, images and on-screen controls, for the start's show
	public static readonly List<GameObject> Segnali = new List<GameObject>();

	static GameObject Oggetto(string nome, Transform padre = null, bool attivo = true) {
		var o = new GameObject(nome);
		o.transform.parent = padre;
		o.SetActive(attivo);
		return o;
	}

	// Fills the fields still empty: art, and plain UI objects (hidden until the game shows them).
	static T Riempi<T>(T c, string prefisso = "") where T : Component {
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(Texture)) f.SetValue(c, new Texture { name = prefisso + f.Name });
			else if (f.FieldType == typeof(GUISkin)) f.SetValue(c, new GUISkin { name = f.Name });
			else if (f.FieldType == typeof(Transform)) f.SetValue(c, Oggetto(f.Name).transform);
			else if (f.FieldType == typeof(TextMesh)) f.SetValue(c, Oggetto(f.Name).AddComponent<TextMesh>());
			else if (f.FieldType == typeof(GameObject)) {
				// GameObjects are created inactive and recorded in Segnali so the show can tell
				// when the game turns them on.
				var o = Oggetto(f.Name, null, false);
				Segnali.Add(o);
				f.SetValue(c, o);
			}
		}
		return c;
	}

	/// <summary>
	/// The loader maps a level index to the next track number: LoadLevel(0) builds track 1 and
	/// LoadLevel(2) builds track 3. Setup installs it too, so a level load from the panel also
	/// opens a track.
	/// </summary>
	static void Nuova() {
		Engine.Clear();
		Segnali.Clear();
		Gestore = null;
		Pannello = null;
		Engine.Loader = n => { Pista(n + 1); Engine.Log($"level {n} loaded: track {n + 1}"); };
	}

	public static void Setup() {
		Nuova();
		Pannello = Riempi(Oggetto("Ago_carSetting").AddComponent<Ago_carSetting>());
	}

	public static void Pista(int numero) {
		Nuova();
		var lod = Oggetto("Ago_LoD_pista").AddComponent<Ago_LoD_pista>();
		// Ten groups, each with three MeshColliders. Checkpoint n is linked to group n below.
		Gruppi = new Ago_Lod_AttivDisat[10];
		for (int i = 0; i < 10; i++) {
			var g = Oggetto("gruppolod" + (i + 1), lod.transform);
			for (int k = 1; k <= 3; k++) Oggetto("collider" + k, g.transform).AddComponent<MeshCollider>();
			Gruppi[i] = g.AddComponent<Ago_Lod_AttivDisat>();
		}
		lod.gruppolod1 = Gruppi[0];
		lod.gruppolod2 = Gruppi[1];
		lod.gruppolod3 = Gruppi[2];
		lod.gruppolod4 = Gruppi[3];
		lod.gruppolod5 = Gruppi[4];
		lod.gruppolod6 = Gruppi[5];
		lod.gruppolod7 = Gruppi[6];
		lod.gruppolod8 = Gruppi[7];
		lod.gruppolod9 = Gruppi[8];
		lod.gruppolod10 = Gruppi[9];

		var macchina = Oggetto("Macchina");
		var rigid = macchina.AddComponent<Rigidbody>();
		var controllo = macchina.AddComponent<CarControl>();
		var visuals = macchina.AddComponent<CarVisuals>();
		var settings = macchina.AddComponent<CarSettings>();
		var suono = macchina.AddComponent<CarSound>();
		var barraF = macchina.AddComponent<CarAntiRollBarF>();
		var barraR = macchina.AddComponent<CarAntiRollBar>();
		// Each wheel is a child of the car object.
		WheelCollider Ruota(string nome) => Oggetto(nome, macchina.transform).AddComponent<WheelCollider>();
		CorpoMacchina = Oggetto("MainBodyPl", macchina.transform);
		// This collider is the one the check and penalty commands hand to the triggers.
		CorpoMacchina.AddComponent<Collider>();
		var camera = Oggetto("Camera");
		camera.transform.localPosition = new Vector3(0, 2, -6);
		var joint = Oggetto("CameraJoint");
		joint.transform.localPosition = new Vector3(0, 1.5f, -4);
		// The joint gets a Rigidbody, which the frame loop moves by its velocity.
		joint.AddComponent<Rigidbody>();

		var leaderboard = Riempi(Oggetto("AgoAttivaLeaderboard").AddComponent<AgoAttivaLeaderboard>());
		Banner = Oggetto("AgoAttivBanner").AddComponent<AgoAttivBanner>();
		// The banner's two ad fields are set by hand, and Riempi is not run on it.
		Banner.bann = Banner.gameObject.AddComponent<AndroidAdMobBanner>();
		Banner.bannInt = Banner.gameObject.AddComponent<AndroidAdMobBannerInterstitial>();
		var esp = Riempi(Oggetto("Ago_btn_ESP").AddComponent<Ago_btn_ESP>(), "ESP:");
		esp.Macchina = settings;
		var tc = Riempi(Oggetto("AGO_btn_TC").AddComponent<AGO_btn_TC>(), "TC:");
		tc.Macchina = settings;

		var g1 = Gestore = Oggetto("Ago_GestoreGioco").AddComponent<Ago_GestoreGioco>();
		// Only track 1 gets a guide button. On the others BtnLineGuid stays null, since Riempi
		// does not fill that type.
		if (numero == 1) g1.BtnLineGuid = Riempi(Oggetto("Ago_btn_aiutGuid").AddComponent<Ago_btn_aiutGuid>(), "Guida:");
		g1.PistaNumero = numero;
		g1.minForzImp = 12;
		g1.Macch = controllo;
		g1.MacchObj = macchina;
		g1.macchinRigid = rigid;
		g1.CameraMac = camera.transform;
		g1.CameraRigid = camera.AddComponent<Rigidbody>();
		g1.CameraJNT = joint.transform;
		// Chained assignment makes both fields refer to the same component.
		g1.MacchVisu = g1.m_CarVisuals = visuals;
		g1.carsuono = g1.MacchSound = suono;
		g1.MacchSett = settings;
		g1.AntRollF = barraF;
		g1.AntRollR = barraR;
		g1.FL = Ruota("FL");
		g1.FR = Ruota("FR");
		g1.RL = Ruota("RL");
		g1.RR = Ruota("RR");
		g1.COMcar = Oggetto("COM", macchina.transform).transform;
		g1.trasfAirb = Oggetto("Airbag", macchina.transform).transform;
		g1.trasfAirb.localScale = new Vector3(0.02f, 0.02f, 0.02f);
		g1.PPartenz1 = Oggetto("PPartenz1").transform;
		g1.PPartenz1.localPosition = new Vector3(-2, 0, -5);
		g1.PPartenz2 = Oggetto("PPartenz2").transform;
		g1.PPartenz2.localPosition = new Vector3(2, 0, -5);
		g1.AgoLodPista = lod;
		lod.AgoGestore = g1;
		visuals.AgoGestore = g1;
		g1.AndrNativ = leaderboard;
		g1.BtnEsp = esp;
		g1.BtnTc = tc;
		// This runs after every hand-set field, so it fills only what is still empty. The next two
		// lines call AddComponent on nero and imgSanguObj, so these must be set by now.
		Riempi(g1);
		// The show prints the alpha of these two colours as the black cover and red overlay.
		g1.nero.AddComponent<GUITexture>().color = Color.black;
		g1.imgSanguObj.AddComponent<GUITexture>().color = Color.red;

		Check = new Ago_checkPoint[10];
		for (int i = 0; i < 10; i++) {
			Check[i] = Oggetto("checkPoint" + (i + 1)).AddComponent<Ago_checkPoint>();
			Check[i].gameObject.AddComponent<Collider>();
			Check[i].Ago_Lod = lod;
			// Numbered 1 to 10, matching gruppolod1 to gruppolod10.
			Check[i].attivoLodN = i + 1;
		}
		Penalita = Oggetto("penality").AddComponent<Ago_penality>();
		Penalita.gameObject.AddComponent<Collider>();
		Penalita.AgoGest = g1;
		Penalita.quantaPenalita = 5;

		Online = Oggetto("Ago_RealTimeGame").AddComponent<Ago_RealTimeGame>();
		Online.MacchCarCnt = controllo;
		Online.MacchCarVis = visuals;
		Online.MacchinaLocale = macchina;
		Online.BannerGest = Banner;
		Online.Gestore = g1;
		// Created inactive and added to Segnali, so the show lists the rival car once the game
		// activates it.
		Online.MacchinaRete = Oggetto("MacchinaRete", null, false);
		Segnali.Add(Online.MacchinaRete);
		Online.ruoteAvantiL = Oggetto("ruoteAvantiL", Online.MacchinaRete.transform).transform;
		Online.ruoteAvantiR = Oggetto("ruoteAvantiR", Online.MacchinaRete.transform).transform;
		Online.ruoteDietroL = Oggetto("ruoteDietroL", Online.MacchinaRete.transform).transform;
		Online.ruoteDietroR = Oggetto("ruoteDietroR", Online.MacchinaRete.transform).transform;
		// Run last, so it leaves the wheel transforms and links set above in place.
		Riempi(Online);
	}
}
