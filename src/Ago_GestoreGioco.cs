/*
 * Runs one timed session on a track: it puts the car and cameras back to a stored pose, runs the
 * SemafRosso/SemafVerde start sequence, times laps, checks the checkpoint order reported through
 * AttivatoCheck, and draws an immediate-mode GUI for pause, quality, power, control type, steering
 * calibration and three car setup presets. Start reads PlayerPrefs, sizes each GUI rectangle from
 * the screen, applies the stored preset and launches resetta, which ends in Partenza and the
 * start-light coroutines that set startTime and flagPartito. Update turns startTime into the
 * running lap time while flagPartito is 1, and FinitoGiro, Penality and the pause code all act
 * through startTime, guiTime and Time.timeScale. Scoppia, bandieraNeraF and the Restart button all
 * end in a new resetta, so a crash, a Squalificato case or a restart all take the same reset path.
 * Best lap, split times, presets and options are kept in PlayerPrefs under keys built in Start.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// All session state lives in fields shared by the coroutines, Update and OnGUI; most int fields
/// are 0/1 flags, so a maintainer must check every place a flag is set before changing one.
/// </summary>
public class Ago_GestoreGioco : MonoBehaviour {

	//POST PAUSA
	float Men2_1a;
	/// <summary>
	/// The Men2_* fields are pause-menu rectangles computed once in Start as fractions of
	/// Screen.width and Screen.height; the digit 1 to 4 is x, y, width, height, and the letter
	/// picks the control.
	/// </summary>
	float Men2_2a;
	float Men2_3a;
	float Men2_4a;
	float Men2_1b;
	float Men2_2b;
	float Men2_3b;
	float Men2_4b;
	float Men2_1c;
	float Men2_2c;
	float Men2_3c;
	float Men2_4c;
	float Men2_1d;
	float Men2_2d;
	float Men2_3d;
	float Men2_4d;
	float Men2_1e;
	float Men2_2e;
	float Men2_3e;
	float Men2_4e;
	float Men2_1f;
	float Men2_2f;
	float Men2_3f;
	float Men2_4f;
	float Men2_1g;
	float Men2_2g;
	float Men2_3g;
	float Men2_4g;
	float Men2_1h;
	float Men2_2h;
	float Men2_3h;
	float Men2_4h;
	float Men2_1i;
	float Men2_2i;
	float Men2_3i;
	float Men2_4i;
	float Men2_1l;
	float Men2_2l;
	float Men2_3l;
	float Men2_4l;
	float Men2_1m;
	float Men2_2m;
	float Men2_3m;
	float Men2_4m;
	/// <summary>
	/// Set to 1 while PlayPostContin ramps time back up; while it is 1, OnGUI draws neither the
	/// setting button nor the Power and menu buttons.
	/// </summary>
	int controlAcceldopCont;
	/// <summary>
	/// When 1 and the session is not online, OnGUI replaces the HUD with an invisible full-screen
	/// button; tapping it hides the controller images and sets this back to 0, and AttSemafVerde
	/// also clears it.
	/// </summary>
	int togliGui = 0;
	

	//slide
	float hSliderValue;
	/// <summary>
	/// Raw calibration read from "CalibSterz"; 0, which GetFloat returns when the key is missing,
	/// is turned into 1 for hSliderValue.
	/// </summary>
	float hSliderValueS;
	/// <summary>
	/// True while the pause menu is shown; it is set together with Time.timeScale = 0 and cleared
	/// by Restart, Continue and the track buttons.
	/// </summary>
	bool  isPaused = false;

	//TEXTURES
	public Texture btnMenu;
	public Texture btnRestart;
	public Texture btnContinue;
	public Texture btnChangeContr;
	public Texture btnLeaderboard;
	public Texture btnExit;
	public Texture btnResetCalib;
	public Texture btnGarage;
	public Texture Pista1bt;
	public Texture Pista2bt;
	public Texture Pista3bt;
	public Texture btnPista4Altre;
	
	//RIMANDI
	public CarControl Macch;
	public GameObject ControllerImg0;
	public GameObject ControllerImg1;
	public GameObject JoySterzoI;
	public GameObject JoyFrenoI;
	public GameObject JoyFrenoGirosI;
	public GameObject JoyAccelI;
	public GameObject nero;
	public GameObject ImgPenality;
	
	//GRAPHIC PERFORMANCE
	int 	quality;
	
	//POST GAME
	public void Penality(float penality)
	{
		// Moving startTime back makes guiTime = Time.time - startTime larger by the same amount;
		// with 30 s on the clock, Penality(5) shows 35 s from the next Update on.
		startTime = startTime - penality;
		StartCoroutine(NascondiPenality());
		ImgPenality.SetActive(true);
	}
	/// <summary>
	/// Hides ImgPenality again 1.5 s of scaled time after Penality showed it.
	/// </summary>
	IEnumerator NascondiPenality(){
		yield return new WaitForSeconds(1.5f);
		ImgPenality.SetActive(false);
	}
	
	//RESET SITUAZIONE
	Vector3 posMac;
	/// <summary>
	/// Pose of the car and both cameras captured once in Start; every resetta writes these same
	/// values back, so later moves of the car never change where a reset lands.
	/// </summary>
	Vector3 posCam;
	Vector3 posJNT;
	Quaternion rotMac;
	Quaternion rotCam;
	Quaternion rotJNT;
	public Transform CameraMac;
	public Transform CameraJNT;
	public GameObject BlackFlg;
	Transform PuntoPartenza;
	public Rigidbody macchinRigid;
	public Rigidbody CameraRigid;
	public CarVisuals MacchVisu;
	public Ago_LoD_pista AgoLodPista;
	public Transform PPartenz1; //online
	public Transform PPartenz2; //online
	public GameObject MacchObj; //online
	/// <summary>
	/// 1 marks an online session; then numeroGiocOnl 1 uses PPartenz1 as the start point and any
	/// other value uses PPartenz2.
	/// </summary>
	public int 	partOnline;
	public int numeroGiocOnl;
	
	//SCOPPIO
	public float minForzImp; //forza minima impatto, ma ci pensa il CarVisual auto
	int 	scoppiato = 0; // 0 = 1 = scoppiato
	public Transform  trasfAirb;
	public CarVisuals	m_CarVisuals;
	public GameObject	imgSanguObj;
	int	squalif; //0 x ex squalif 1 x squalificato
	
	//velocimetro
	public CarSound     carsuono;
	float CntGiri;
	public Transform LancetVeloc;
	public Transform LancetCntGiri;
	/// <summary>
	/// Scratch angle reused by Update for both needles in the same frame.
	/// </summary>
	float gradi;
	float Veloc;
	

	
	//TEMPO
	public int PistaNumero;
	public GameObject SemafRosso;
	public GameObject SemafVerde;
	public TextMesh testo;
	public TextMesh testoRec;
	public TextMesh testoInterm;
	public TextMesh TestoVelo;
	/// <summary>
	/// Time.time at the green light or at the last finished lap; Penality moves it back to add
	/// time.
	/// </summary>
	float	startTime;
	string 	textTime;
	public float	guiTime;
	public string				BestLapScorePistaStr;
	/// <summary>
	/// Becomes 1 at the green light and is cleared at each resetta and Partenza; Update only
	/// refreshes the timer and speed texts while it is 1.
	/// </summary>
	public int  flagPartito = 0;
	/// <summary>
	/// chkPrima is the last checkpoint index passed to AttivatoCheck, and conteg counts the calls
	/// in which the index went up by exactly one.
	/// </summary>
	public int 	chkPrima = 1;
	public int 	conteg = 0;
	float BestLap;
	/// <summary>
	/// Slots 1 to 9 hold the split times of the saved best lap; AttivatoCheck reads slot chkLOD-1,
	/// so checkpoints 2 to 10 compare against slots 1 to 9.
	/// </summary>
	float[] IntermSave = new float[11];
	float DiffInterm;
	string Interm2Str;
	string Interm3Str;
	string Interm4Str;
	string Interm5Str;
	string Interm6Str;
	string Interm7Str;
	string Interm8Str;
	string Interm9Str;
	string Interm10Str;
	/// <summary>
	/// Public; the shown code only ever sets it to 1. AttivatoCheck finishes a lap only when it is
	/// not 1, and treats checkpoint 10 while it is 1 as a Squalificato case.
	/// </summary>
	public int 	AppenFinitGiro = 1; // 1 = finito giro, non puo tornare a 0
	int 	Squalificato = 0; // 0 no  1 = squaliufg
	string	BestLapSt;
	public GameObject BandieraNera;

	public AgoAttivaLeaderboard AndrNativ;
	/// <summary>
	/// Fastest lap of the current online match; Partenza zeroes it, and 0 counts as no lap yet.
	/// </summary>
	public float  MigliorTempoMatch;
	
	/// <summary>
	/// True from Start or resetta until 2 s after the green light; while true, OnGUI hides the
	/// Power buttons and the menu button.
	/// </summary>
	bool Semaforo = false;
	
	/// <summary>
	/// 0 or 1 from "Power"; 0 gives motorPerformancePeak 6.6 (7.6 on tracks 2 and 3) and 1 gives
	/// 5.8, both in Start and in the OnGUI buttons.
	/// </summary>
	int Power = 0;
	public Texture btnLowQuality;
	public Texture btnMedQuality;
	public Texture btnLowQualityA;
	public Texture btnMedQualityA;
	public Texture btnRace;
	public Texture btnRaceA;
	public Texture btnSport;
	public Texture btnSportA;
	
	//SETTING CALIBRATION
	float a1;
	/// <summary>
	/// Rectangles of the preset sliders, built in Start from screen fractions; the letter groups
	/// one row, with 1 to 4 as x, y, width, height.
	/// </summary>
	float a2;
	float a3;
	float a4;
	float b1;
	float b2;
	float b3;
	float b4;
	float c1;
	float c2;
	float c3;
	float c4;
	float d1;
	float d2;
	float d3;
	float d4;
	float e1;
	float e2;
	float e3;
	float e4;
	
	/// <summary>
	/// x of the right-hand slider column; that column reuses the y and size values of rows a to e.
	/// </summary>
	float Dd;

	float n1;
	float n2;
	float n3;
	float n4;
	
	/// <summary>
	/// Alternate y values used only by the left-hand c and d sliders, so those sit higher than the
	/// right-hand c and d sliders.
	/// </summary>
	float c2n;
	float d2n;
	
	public Texture btnTextureSetting;
	public Texture btnTextureSetExit;
	public Texture btnTextureSetReset;
	public Texture btnTextureSet1;
	public Texture btnTextureSet1A;
	public Texture btnTextureSet2;
	public Texture btnTextureSet2A;
	public Texture btnTextureSet3;
	public Texture btnTextureSet3A;
	public Texture btnTextureSetSave;
	public GameObject ImgSetting;
	public Ago_btn_ESP BtnEsp;
	public AGO_btn_TC  BtnTc;
	public Ago_btn_aiutGuid  BtnLineGuid;
	
	/// <summary>
	/// Tst* is the rectangle of the setting button on the HUD.
	/// </summary>
	float Tst1;
	float Tst2;
	float Tst3;
	float Tst4;
	float ExTst1;
	float ExTst2;
	float ExTst3;
	float ExTst4;
	/// <summary>
	/// SetPres* is the top row of the settings screen; buttons sit at SetPres1 plus a multiple of
	/// SetPresDist, e.g. Save at 0.26 + 4.8 × 0.109 ≈ 0.78 of the screen width.
	/// </summary>
	float SetPres1;
	float SetPres2;
	float SetPres3;
	float SetPres4;
	float SetPresDist;
		
	int flag = 0;
	//SKIN SETTING
	public GUISkin skin;
	/// <summary>
	/// val* is preset 1, valB* preset 2 and valC* preset 3; these field initializers only last
	/// until GestioneGarageStart overwrites them by reset or by load.
	/// </summary>
	float val1 = 1; //molla front F
	float val2 = 1; //molla front R
	float val3 = 1; //escurs
	float val4 = 1; //com
	float val5 = 1; //AmtiSquat
	float val6 = 1.3f; //barraPigFr
	float val7 = 1.3f; //barrapigR
	float val8 = 1; //part CarAer dif
	float val9 = 1; //tracrtion Axle
	float val10 = 1f; //BrakeBalance
	float val11 = 1f; //steerMair
	
	float valB1 = 1; //molla front F
	float valB2 = 1; //molla front R
	float valB3 = 1; //escurs
	float valB4 = 1; //com
	float valB5 = 1; //AmtiSquat
	float valB6 = 1.3f; //barraPigFr
	float valB7 = 1.3f; //barrapigR
	float valB8 = 1; //part CarAer dif
	float valB9 = 1; //tracrtion Axle
	float valB10 = 1f; //BrakeBalance
	float valB11 = 1f; //steerMair
	
	float valC1 = 1; //molla front F
	float valC2 = 1; //molla front R
	float valC3 = 1; //escurs
	float valC4 = 1; //com
	float valC5 = 1; //AmtiSquat
	float valC6 = 1.3f; //barraPigFr
	float valC7 = 1.3f; //barrapigR
	float valC8 = 1; //part CarAer dif
	float valC9 = 1; //tracrtion Axle
	float valC10 = 1f; //BrakeBalance
	float valC11 = 1f; //steerMair

	/// <summary>
	/// 0 in PlayerPrefs means no preset was ever saved; otherwise 1 to 3 picks the preset that
	/// ApplicaPreset, the sliders and salvaPreset act on.
	/// </summary>
	int 					qualePresetAttivo;
	public WheelCollider 	FL;
	public WheelCollider 	FR;
	public WheelCollider 	RL;
	public WheelCollider 	RR;
	public Transform 		COMcar;
	public CarSettings 		MacchSett;
	public CarAntiRollBarF 	AntRollF;
	public CarAntiRollBar 	AntRollR;
	public CarSound 		MacchSound;
	
	/// <summary>
	/// True while the preset editor is open; OnGUI then draws only that editor, and
	/// OnApplicationFocus leaves the pause state alone.
	/// </summary>
	bool 	Settings = false;
	
	/// <summary>
	/// The order matters: the car must get the track number before the Power switch reads
	/// PistaNumero, and the pose must be captured before resetta first writes it back.
	/// </summary>
	void Start () {

		Macch.numeroPista = PistaNumero;
		
		//QUALITY SETTING
		quality = PlayerPrefs.GetInt("qualityB");
		
		//POWER SETTING
		Power = PlayerPrefs.GetInt("Power");
		
		// GetInt returns 0 for a missing key, so a first run gets the ForceEnable branch; any
		// value other than 0 or 1 leaves QualitySettings as they were.
		switch (quality) {
		case 0:
			QualitySettings.antiAliasing = 0;
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			break;
		case 1:
			QualitySettings.antiAliasing = 0;
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			break;
		default:
			break;
		}
		
		// A missing "Power" key reads 0, so a first run on track 2 or 3 gets 7.6; values other
		// than 0 or 1 leave the car's own motorPerformancePeak.
		switch (Power) {
		case 0:
			Macch.motorPerformancePeak = 6.6f;
			if(PistaNumero == 2 || PistaNumero == 3){
				Macch.motorPerformancePeak = 7.6f;
			}
			break;
		case 1:
			Macch.motorPerformancePeak = 5.8f;
			break;
		default:
			break;
		}
		
		//INIZIALIZE GARAGE
		GestioneGarageStart();

		//MENU ON PAUSE 
		Men2_1a = Screen.width * 0.01f;
		// Example at 1280×720: the menu button is at (12.8, 7.2) and measures 128×86.4; the other
		// menu rows all share width 0.333 of the screen, stepping 0.14 of the height.
		Men2_2a = Screen.height * 0.01f;
		Men2_3a = Screen.width * 0.1f;
		Men2_4a = Screen.height * 0.12f;
		
		Men2_1b = Screen.width * 0.02f;
		Men2_2b = Screen.height * 0.12f;
		Men2_3b = Screen.width * 0.96f;
		Men2_4b = Screen.height * 0.86f;

		Men2_1c = Screen.width * 0.333f;
		Men2_2c = Screen.height * 0.15f;
		Men2_3c = Screen.width * 0.333f;
		Men2_4c = Screen.height * 0.12f;
		
		Men2_1d = Screen.width * 0.333f;
		Men2_2d = Screen.height * 0.29f;
		Men2_3d = Screen.width * 0.333f;
		Men2_4d = Screen.height * 0.12f;
		
		Men2_1e = Screen.width * 0.333f;
		Men2_2e = Screen.height * 0.43f;
		Men2_3e = Screen.width * 0.333f;
		Men2_4e = Screen.height * 0.12f;
		
		Men2_1f = Screen.width * 0.333f;
		Men2_2f = Screen.height * 0.57f;
		Men2_3f = Screen.width * 0.333f;
		Men2_4f = Screen.height * 0.12f;
		
		Men2_1g = Screen.width * 0.333f;
		Men2_2g = Screen.height * 0.71f;
		Men2_3g = Screen.width * 0.333f;
		Men2_4g = Screen.height * 0.12f;
		
		Men2_1h = Screen.width * 0.333f;
		Men2_2h = Screen.height * 0.85f;
		Men2_3h = Screen.width * 0.333f;
		Men2_4h = Screen.height * 0.12f;
		
		Men2_1i = Screen.width * 0.333f;
		Men2_2i = Screen.height * 0.9f;
		Men2_3i = Screen.width * 0.333f;
		Men2_4i = Screen.height * 0.08f;
		
		Men2_1l = Screen.width * 0.682f;
		Men2_2l = Screen.height * 0.15f;
		Men2_3l = Screen.width * 0.28f;
		Men2_4l = Screen.height * 0.8f;
		
		Men2_1m = Screen.width * 0.04f;
		Men2_2m = Screen.height * 0.15f;
		Men2_3m = Screen.width * 0.28f;
		Men2_4m = Screen.height * 0.8f;
		
		//VOLUME
		AudioListener.volume = 1f;
		
		//CALIBRATION
		hSliderValueS = PlayerPrefs.GetFloat("CalibSterz");
		// E.g. a stored 0.5 gives scalaCalib 0.5, while a never-saved key gives 1.
		if (hSliderValueS == 0) { hSliderValue = 1;}
		else
		{ hSliderValue = hSliderValueS;}
		Macch.scalaCalib = hSliderValue;
		
		// Also hides nero; resetta turns it back on right after.
		settaTipoContr();
		
		//TIMER
		Semaforo = true;

		//TEMPI
		posMac = Macch.transform.position;
		// Camera values are local, so they are restored relative to their parents and not in world
		// space.
		rotMac = Macch.transform.rotation;
		posCam = CameraMac.localPosition;
		rotCam = CameraMac.localRotation;
		posJNT = CameraJNT.localPosition;
		rotJNT = CameraJNT.localRotation;
		
		// With PistaNumero 2 the keys are "BestLapScorePistaC2" and "IntermedPis2-2" through
		// "IntermedPis2-10", so each track keeps its own best lap and splits.
		BestLapScorePistaStr = string.Format ("BestLapScorePistaC{0}", PistaNumero);
		Interm2Str = string.Format ("IntermedPis{0}-2", PistaNumero);
		Interm3Str = string.Format ("IntermedPis{0}-3", PistaNumero);
		Interm4Str = string.Format ("IntermedPis{0}-4", PistaNumero);
		Interm5Str = string.Format ("IntermedPis{0}-5", PistaNumero);
		Interm6Str = string.Format ("IntermedPis{0}-6", PistaNumero);
		Interm7Str = string.Format ("IntermedPis{0}-7", PistaNumero);
		Interm8Str = string.Format ("IntermedPis{0}-8", PistaNumero);
		Interm9Str = string.Format ("IntermedPis{0}-9", PistaNumero);
		Interm10Str = string.Format ("IntermedPis{0}-10", PistaNumero);

		// Settings layout, e.g. at 720 px high row a sits at y 140.4 and row e at 676.8, each
		// slider 0.25 of the width wide and 57.6 px tall.
		a1 = Screen.width * 0.22f;
		a2 = Screen.height * 0.195f;
		a3 = Screen.width * 0.25f;
		a4 = Screen.height * 0.08f;
		
		b1 = Screen.width * 0.22f;
		b2 = Screen.height * 0.287f;
		b3 = Screen.width * 0.25f;
		b4 = Screen.height * 0.08f;
		
		c1 = Screen.width * 0.22f;
		c2 = Screen.height * 0.515f;
		c2n = Screen.height * 0.455f;
		c3 = Screen.width * 0.25f;
		c4 = Screen.height * 0.08f;
		
		d1 = Screen.width * 0.22f;
		d2 = Screen.height * 0.715f;
		d2n = Screen.height * 0.6f;
		d3 = Screen.width * 0.25f;
		d4 = Screen.height * 0.08f;
		
		n1 = Screen.width * 0.22f;
		n2 = Screen.height * 0.75f;
		n3 = Screen.width * 0.25f;
		n4 = Screen.height * 0.08f;
		
		e1 = Screen.width * 0.22f;
		e2 = Screen.height * 0.94f;
		e3 = Screen.width * 0.25f;
		e4 = Screen.height * 0.08f;
		
		// Start of the right-hand column: 0.73 × 1280 = 934.4 px at that width.
		Dd = Screen.width * 0.73f;

		Tst1 = Screen.width * 0.12f;
		Tst2 = Screen.height * 0.01f;
		Tst3 = Screen.width * 0.1f;
		Tst4 = Screen.height * 0.12f;
		
		ExTst1 = Screen.width * 0.01f;
		ExTst2 = Screen.height * 0.01f;
		ExTst3 = Screen.width * 0.1f;
		ExTst4 = Screen.height * 0.08f;
		
		SetPres1 = Screen.width * 0.26f;
		SetPres2 = Screen.height * 0.01f;
		SetPres3 = Screen.width * 0.1f;
		SetPres4 = Screen.height * 0.08f;
		SetPresDist =  Screen.width * 0.109f;
		
		// The first start uses the same path as every later reset.
		StartCoroutine(resetta());

	}
	/// <summary>
	/// Full reset: clears timing and checkpoint state, locks the car, puts it and the cameras back
	/// to the stored pose, fades nero out and then calls Partenza for a new start sequence.
	/// </summary>
	IEnumerator resetta(){

		// Muted during the reset; the volume returns to 1 only at the end, after Partenza.
		AudioListener.volume = 0f;
		ImgPenality.SetActive(false);

		Semaforo = true;
		
		//scritte top
		testo.text = "Actual Time:";
		testoRec.text = "BestLap";
		testoInterm.color = Color.black;
		testoInterm.text = "intermediate";
		TestoVelo.text = "Km/h";
		
		//fa di nuovo partire il timer al resetta  
		flagPartito = 0;
		
		//ritorna a LOD x macchina , ok per loop
		AgoLodPista.attivaLodRest();
		
		//serve per bloccar mac al resetta
		Macch.blocca();
		// The car stays locked until AttSemafVerde calls Macch.Sblocca.
		MacchVisu.bloccaVisual();	
		
		// Clearing Squalificato here lets AttivatoCheck and Scoppia act again after a
		// bandieraNeraF reset.
		AgoLodPista.quale = 1;   
		Squalificato = 0;
		
		BandieraNera.SetActive(false);
		
		// Starts the session as if a lap had just ended, so the first pass of checkpoint 1 cannot
		// count as a finished lap.
		AppenFinitGiro = 1;
		
		//resetta check point false
		chkPrima = 1;
		
		conteg = 0;
		
		// nero starts fully opaque so the jump back to the start is hidden; the loop below fades
		// it out.
		nero.guiTexture.color = new Color(nero.guiTexture.color.r,nero.guiTexture.color.g,nero.guiTexture.color.b, 1);
		nero.SetActive(true);
		
		// Clears scoppiato, so a crash during the next run can start Scoppia again.
		DeScoppia();

		// Velocities go to zero before the transforms move so the bodies do not keep their old
		// motion at the new pose.
		macchinRigid.GetComponent<Rigidbody>().velocity = Vector3.zero;
		macchinRigid.angularVelocity = Vector3.zero;
		macchinRigid.velocity = Vector3.zero;
		CameraRigid.angularVelocity = Vector3.zero;
		CameraRigid.velocity = Vector3.zero;
		
		Macch.transform.position = posMac;
		Macch.transform.rotation = rotMac;    
		
		CameraMac.localPosition = posCam;
		CameraMac.localRotation = rotCam;

		CameraJNT.localPosition = posJNT;
		CameraJNT.localRotation = rotJNT;
		
		// After this wait the same stop and pose are written again, so any motion the physics step
		// gave the bodies during the wait is removed before the fade.
		yield return new WaitForSeconds (0.3f);		
		
		macchinRigid.angularVelocity = Vector3.zero;
		macchinRigid.velocity = Vector3.zero;
		CameraRigid.angularVelocity = Vector3.zero;
		CameraRigid.velocity = Vector3.zero;
		
		Macch.transform.position = posMac;
		Macch.transform.rotation = rotMac;    
		
		CameraMac.localPosition = posCam;
		CameraMac.localRotation = rotCam;

		CameraJNT.localPosition = posJNT;
		CameraJNT.localRotation = rotJNT;
		// 100 steps of 0.01 alpha with a 0.01 s wait each: about one second at time scale 1,
		// longer at low frame rates since each wait lasts at least one frame.
		for (int i = 0; i < 100 ; i++)
		{
			nero.guiTexture.color = new Color(nero.guiTexture.color.r,nero.guiTexture.color.g,nero.guiTexture.color.b, 1 - i*0.01f);
			yield return new WaitForSeconds (0.01f);
		}
		// Online, the car object is moved to the start point picked by numeroGiocOnl after the
		// fade, on top of the stored pose.
		if (partOnline ==1) {
		if (numeroGiocOnl==1)
			{MacchObj.transform.localPosition = PPartenz1.localPosition;}
		else
			{MacchObj.transform.localPosition = PPartenz2.localPosition;}}
		
		// Starts the SemafRosso/SemafVerde sequence; the timer only runs once that sequence sets
		// flagPartito.
		Partenza();
		
		AudioListener.volume = 1f;
		
	}
	
	//PAUSE DEL GIOCO 
	void OnApplicationFocus(bool focusStatus) {
		// Losing focus freezes time and mutes, as the menu button does; while Settings is open
		// time is already 0, so nothing is changed.
		if(!focusStatus && !Settings){
			isPaused = true;
			Time.timeScale = 0;
			AudioListener.volume = 0f;
		}
	}
	
	//FUNZIONE PAUSE MA IN POSTAPAUSE
	IEnumerator PlayPostContin(){
		// Ramps Time.timeScale up by 0.01 per step. WaitForSeconds counts scaled time, so from 0
		// the first wait of 0.004 s takes about 0.4 s of real time at scale 0.01, and the whole
		// ramp takes roughly 2 s.
		controlAcceldopCont = 1;
		for (int i = 0; i < 100 ; i++)
		{
			if (isPaused == false)
			{
				// Steps stop once the scale reaches 1, and the loop ends after 100 iterations at
				// most.
				if (Time.timeScale < 1)
				{
					Time.timeScale += 0.01f;
					yield return new WaitForSeconds (0.004f);
				}
			}
		}
		// Float steps of 0.01 need not add up to exactly 1, so the scale is set to 1 outright.
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.1f);
		// The HUD buttons only come back 0.1 s after the ramp ends.
		controlAcceldopCont = 0;
	}

	/// <summary>
	/// A missing "TipoControllo" key reads 0; values other than 0 or 1 leave both TipoControl and
	/// the joystick images as they were.
	/// </summary>
	void settaTipoContr(){
		
		// Called from Start and from the change-control button.
		nero.SetActive(false);
		
		if(PlayerPrefs.GetInt("TipoControllo") == 0){
			Macch.TipoControl = 0;
			JoyFrenoGirosI.SetActive(true);
			JoyFrenoI.SetActive(false);
			JoyAccelI.SetActive(true);
			JoySterzoI.SetActive(false);
		}
		if(PlayerPrefs.GetInt("TipoControllo") == 1){
			Macch.TipoControl = 1;
			JoyFrenoGirosI.SetActive(false);
			JoyFrenoI.SetActive(true);
			JoyAccelI.SetActive(true);
			JoySterzoI.SetActive(true);
		}
	}
	
	void Partenza(){
		
		// Zeroed on every start so each restart begins a new online match record.
		MigliorTempoMatch = 0; //lo setto a 0 x quando riast.
		
		//Carica Itermedi
		CaricaIntermedi();
		
		//Carica BestLap
		BestLap = PlayerPrefs.GetFloat(BestLapScorePistaStr);
		
		// Reloads splits and best lap first, so a lap saved before this reset becomes the new
		// reference.
		flagPartito = 0;
		StartCoroutine(AttRitSemafRosso());
	}
	
	/// <summary>
	/// Shows BandieraNera for 1.5 s, then runs the full reset; called from each Squalificato rule
	/// in AttivatoCheck.
	/// </summary>
	IEnumerator bandieraNeraF(){
		BandieraNera.SetActive(true);
		yield return new WaitForSeconds (1.5f) ;
		BandieraNera.SetActive(false);
		StartCoroutine(resetta());
	}
	
		/// <summary>
		/// Public way for other scripts to start the same reset coroutine.
		/// </summary>
		public void resettaPubl(){
			
			StartCoroutine(resetta());
		}
	
		/// <summary>
		/// First step of the start sequence: SemafRosso appears 0.8 s after Partenza.
		/// </summary>
		IEnumerator AttRitSemafRosso(){
			
			yield return new WaitForSeconds (0.8f) ;
			SemafRosso.SetActive(true);
			
			StartCoroutine(AttSemafVerde());
			
		}
		/// <summary>
		/// SemafVerde appears 4 s after SemafRosso, so the timer starts about 4.8 s after Partenza;
		/// the HUD buttons come back 2 s after that.
		/// </summary>
		IEnumerator AttSemafVerde(){
			
			yield return new WaitForSeconds (4f) ;
			SemafVerde.SetActive(true);
			togliGui = 0;
			SemafRosso.SetActive(false);
			// Lap time is measured from this moment; flagPartito lets Update show it and Sblocca
			// releases the car.
			startTime = Time.time;
			flagPartito = 1;
			Macch.Sblocca();
			yield return new WaitForSeconds (2f) ;
			SemafVerde.SetActive(false);
			Semaforo=false;
		}
		/// <summary>
		/// Called with the index of the checkpoint just passed. All rules compare against chkPrima,
		/// the previous index, before it is updated below. A clean lap 1→2→…→10 raises conteg nine
		/// times, so passing 1 after 10 with conteg 9 finishes the lap.
		/// </summary>
		public void AttivatoCheck(int chkLOD)
		{
		    if (Squalificato != 1 && scoppiato != 1)
		    {  
		    	// A finished lap also requires AppenFinitGiro to be something other than 1.
		    	if (chkLOD == 1 && chkPrima == 10 && AppenFinitGiro != 1 && conteg == 9)
				{
					FinitoGiro();
				}
		    
				// Reaching checkpoint 10 while AppenFinitGiro is 1 sets Squalificato.
				if (chkLOD == 10 && AppenFinitGiro == 1)
				{
					Squalificato = 1;
					Macch.squalificato();
					StartCoroutine(bandieraNeraF());
				}
		    
				// Repeating or going back to an index at or below the previous one sets
				// Squalificato, e.g. 5 after 6; index 1 is exempt because it is the lap boundary.
				if (chkLOD <= chkPrima && chkLOD != 1)
				{
					Squalificato = 1;
					Macch.squalificato();
					StartCoroutine(bandieraNeraF());
				}
		    
				// Passing 1 straight after 2 means the car crossed back over the line, so
				// Squalificato is set.
				if (chkLOD == 1 && chkPrima == 2)
				{
					Squalificato = 1;
					Macch.squalificato();
					StartCoroutine(bandieraNeraF());
				}
				//CHK COUNT
				if (chkLOD == chkPrima + 1)
				{
					// Counts only steps of exactly +1; skipping an index leaves conteg below 9, so
					// the lap cannot finish.
					conteg = conteg + 1;
				}
			}
			// Updated even when Squalificato or scoppiato is set, so the order check restarts from
			// the latest checkpoint.
			chkPrima = chkLOD;
			
			//TIME
			if (IntermSave[1] != 0 && chkLOD != 1)
			{
				// Only runs once a best lap with splits has been saved (slot 1 nonzero). The
				// difference is this lap's split minus the saved one, so a negative value means
				// faster, e.g. 20.5 − 21.0 = −0.5.
				DiffInterm = AgoLodPista.interm[chkLOD-1] - IntermSave[chkLOD-1];
				ScriviIntermedi (DiffInterm);
			}
		}
		
		/// <summary>
		/// Closes a lap: resets the checkpoint state, compares guiTime from the latest Update with
		/// the stored best, and sends the time through AndrNativ.MandaPuntegg in both modes.
		/// </summary>
		void FinitoGiro(){
			
			conteg = 0;
			AppenFinitGiro = 1;
			chkPrima = 1;
			conteg = 0;
			
			if (partOnline!=1)
			{
				// BestLap 0 means no time stored, since GetFloat returns 0 for a missing key; a
				// new best saves the time and all splits.
				if (guiTime < BestLap || BestLap == 0)
				{
					BestLap = guiTime;
					salvaTempoEinterm();
				}
				AndrNativ.MandaPuntegg(guiTime, PistaNumero);
			}
			
			else
			{
				if (guiTime < MigliorTempoMatch || MigliorTempoMatch == 0)
				{
					MigliorTempoMatch = guiTime;			
				}
				
				if (guiTime < BestLap || BestLap == 0)
				{
					BestLap = guiTime;
					salvaTempoEinterm();
				}
				AndrNativ.MandaPuntegg(guiTime, PistaNumero);
			}
			
			// The next lap is timed from this moment, so laps follow each other without a gap.
			startTime = Time.time;
		}
		
		void salvaTempoEinterm(){
			
			// Key "IntermedPisN-k" holds AgoLodPista.interm[k-1]; slot 0 of interm is not stored.
			PlayerPrefs.SetFloat(BestLapScorePistaStr, guiTime);
            PlayerPrefs.SetFloat(Interm2Str, AgoLodPista.interm[1]);
			PlayerPrefs.SetFloat(Interm3Str, AgoLodPista.interm[2]);
			PlayerPrefs.SetFloat(Interm4Str, AgoLodPista.interm[3]);
			PlayerPrefs.SetFloat(Interm5Str, AgoLodPista.interm[4]);
			PlayerPrefs.SetFloat(Interm6Str, AgoLodPista.interm[5]);
			PlayerPrefs.SetFloat(Interm7Str, AgoLodPista.interm[6]);
			PlayerPrefs.SetFloat(Interm8Str, AgoLodPista.interm[7]);
			PlayerPrefs.SetFloat(Interm9Str, AgoLodPista.interm[8]);
			PlayerPrefs.SetFloat(Interm10Str, AgoLodPista.interm[9]);
		// Reloading at once makes the next lap compare against the lap just saved.
		CaricaIntermedi();
		}
		
		/// <summary>
		/// Missing keys read 0; a 0 in slot 1 turns off the split display in AttivatoCheck.
		/// </summary>
		void CaricaIntermedi(){
			IntermSave[1] = PlayerPrefs.GetFloat(Interm2Str);
			IntermSave[2] = PlayerPrefs.GetFloat(Interm3Str);
			IntermSave[3] = PlayerPrefs.GetFloat(Interm4Str);
			IntermSave[4] = PlayerPrefs.GetFloat(Interm5Str);
			IntermSave[5] = PlayerPrefs.GetFloat(Interm6Str);
			IntermSave[6] = PlayerPrefs.GetFloat(Interm7Str);
			IntermSave[7] = PlayerPrefs.GetFloat(Interm8Str);
			IntermSave[8] = PlayerPrefs.GetFloat(Interm9Str);
			IntermSave[9] = PlayerPrefs.GetFloat(Interm10Str);
		}
		
		/// <summary>
		/// Shows a split difference: green when 0 or faster, red when slower. Example: 1.25 gives
		/// secs 1, milliseconds 250 and "01:250"; −0.5 gives secs 0, milliseconds −500 shown as
		/// "00:500".
		/// </summary>
		void ScriviIntermedi(float intermedio){
			if (intermedio <= 0)
			{
				testoInterm.color = Color.green;
			}
			else
			{
				testoInterm.color = Color.red;
			}
			
			// The cast applies before the division, so 75.3 gives 75 / 60 = 1; negative values
			// always give 0 or less, so they always take the first branch.
			int mins = (int)intermedio / 60;
			if (mins < 1)
			{
				int secs = (int)intermedio % 60;
				int milisecs = (int)((intermedio * 1000) % 1000);
				
				// Only the milliseconds pass through Mathf.Abs, so −1.25 is shown as "-01:250".
				testoInterm.text = string.Format ("{0:00}:{1:000}", secs, Mathf.Abs(milisecs));
			}
			else
			{
				// One minute or more behind shows a fixed text instead of a time.
				testoInterm.color = Color.red;
				testoInterm.text = "Too Much..";
			}
		}
		
		void Update(){
			
			//velocimetro
			CntGiri = carsuono.engineRPM; 
			// Rev needle angle: 79 plus rpm / 40, e.g. 4000 rpm gives 179 degrees.
			gradi = 79+CntGiri/40;
			LancetCntGiri.localEulerAngles = new Vector3(gradi, 90, 0);
			// Speed needle angle: 90 plus 0.81 per km/h, e.g. 100 km/h gives 171 degrees.
			gradi = 90 + Macch.VelocitaCar	*0.81f;
			LancetVeloc.localEulerAngles = new Vector3(gradi, 90 , 0);

			if (flagPartito == 1)
			{
			TestoVelo.text = string.Format ("km/h: {0:0}", Macch.VelocitaCar);
			// Because Penality moves startTime, any added seconds appear directly in this value.
			guiTime = Time.time - startTime;
			int mins = (int)guiTime / 60;
			int secs = (int)guiTime % 60;
			// Example: 75.432 s gives mins 1 and secs 15, and the milliseconds about 432 (float
			// rounding can give 431), shown as "01:15:432".
			int milisecs = (int)((guiTime * 1000) % 1000);
			testo.text = string.Format ("{0:00}:{1:00}:{2:000}", mins, secs, milisecs);
			
			// With no stored best lap this shows "Best:00:00:000".
			mins = (int)BestLap / 60;
			secs = (int)BestLap % 60;
			milisecs = (int)((BestLap * 1000) % 1000);
			BestLapSt = string.Format ("Best:{0:00}:{1:00}:{2:000}", mins, secs, milisecs);
			testoRec.text = BestLapSt;
			}
		}
	
	//SCOPPIO
	public void Scoppia(){
		// Runs once per run: scoppiato stays 1 until DeScoppia in the next resetta, and nothing
		// starts while Squalificato is 1.
		if (scoppiato == 0 && Squalificato != 1)
		{
			scoppiato = 1;
			StartCoroutine(AnimScoppia());
		}
	}
	/// <summary>
	/// Grows trasfAirb by 0.06 per axis for 20 steps (+1.2 in total), then shrinks it by 0.02 per
	/// axis for 20 steps (−0.4); AnimSangue runs alongside from step 11 of the growth.
	/// </summary>
	IEnumerator AnimScoppia()
	{
		for (int i = 0; i < 20 ;i++)
		{
			trasfAirb.localScale = new Vector3(trasfAirb.localScale.x + 0.06f, trasfAirb.localScale.y + 0.06f, trasfAirb.localScale.z + 0.06f);
			// The red overlay coroutine is started once, on iteration 11.
			if (i == 11)
			{
				imgSanguObj.guiTexture.color = new Color(imgSanguObj.guiTexture.color.r,imgSanguObj.guiTexture.color.g,imgSanguObj.guiTexture.color.b, 0);
				imgSanguObj.SetActive(true);
				StartCoroutine(AnimSangue());
			}
			yield return new WaitForSeconds (0.01f);
		}
		// Shrinking phase: 20 waits of 0.02 s, about 0.4 s at time scale 1.
		for (int i = 0; i < 20 ;i++)
		{
			trasfAirb.localScale = new Vector3(trasfAirb.localScale.x - 0.02f, trasfAirb.localScale.y - 0.02f, trasfAirb.localScale.z - 0.02f);
			if (i > 30)
			{
				imgSanguObj.guiTexture.color = new Color(imgSanguObj.guiTexture.color.r,imgSanguObj.guiTexture.color.g,imgSanguObj.guiTexture.color.b, 0);
				imgSanguObj.SetActive(true);
			}
			yield return new WaitForSeconds (0.02f);
		}
	}
	/// <summary>
	/// Raises the imgSanguObj alpha 0.02 per 0.02 s step to 0.98, about 1 s, then sets trasfAirb to
	/// scale 0.02 and triggers a full reset.
	/// </summary>
	IEnumerator AnimSangue()
	{
		//faccio sparire roba
		for (int i = 0; i < 50 ;i++)
		{
			imgSanguObj.guiTexture.color = new Color(imgSanguObj.guiTexture.color.r,imgSanguObj.guiTexture.color.g,imgSanguObj.guiTexture.color.b, 0 + i*0.02f);
			yield return new WaitForSeconds (0.02f);
		}
		//faccio sgonfiare airbag
		trasfAirb.localScale = new Vector3(0.02f, 0.02f, 0.02f);
		// Half a second at the small scale before nero covers the screen and the reset begins.
		yield return new WaitForSeconds (0.5f);	
		nero.SetActive(true);
		imgSanguObj.SetActive(false);
		// So every Scoppia ends in the same reset as Restart.
		StartCoroutine(resetta());
	}
	/// <summary>
	/// Undoes the Scoppia state: clears scoppiato, zeroes localImpactVelocity on m_CarVisuals and
	/// hides imgSanguObj with alpha 0 for the next AnimSangue.
	/// </summary>
	public void DeScoppia(){
		scoppiato = 0;	
		m_CarVisuals.localImpactVelocity = new Vector3(0, 0, 0);
			imgSanguObj.SetActive(false);
			imgSanguObj.guiTexture.color = new Color(imgSanguObj.guiTexture.color.r,imgSanguObj.guiTexture.color.g,imgSanguObj.guiTexture.color.b, 0);
	}
	
	void GestioneGarageStart(){
		qualePresetAttivo = PlayerPrefs.GetInt("qualePresetAttivoB");
		// On first run the key is missing and reads 0: resetPreset case 0 writes defaults for all
		// three presets, and salvaPreset then makes preset 1 active and applies it.
		if (qualePresetAttivo == 0){
			resetPreset();
		}
		else
		{
			caricaPreset();
		}
	}
	
	/// <summary>
	/// Copies the active preset's values onto the car, wheels and sound; qualePresetAttivo outside
	/// 1 to 3 changes nothing. The three cases are identical apart from which set of fields they
	/// read.
	/// </summary>
	void ApplicaPreset(){
		switch (qualePresetAttivo){
		case 1: //applica SETTIN1
		// E.g. val11 at 1.2 gives steerMax 24; the slider range 0.4 to 1.6 spans 8 to 32.
		Macch.steerMax = 20*val11;
		Macch.scalaCopetTenutaFront = val1;
		Macch.scalaCopetTenutaRear = val2;
		
		// Same travel on all four wheels: 0.2 × val3, so 0.2 to 1.8 on the slider gives 0.04 to
		// 0.36.
		FL.suspensionDistance = 0.2f*val3;
		FR.suspensionDistance = 0.2f*val3;
		RL.suspensionDistance = 0.2f*val3;
		RR.suspensionDistance = 0.2f*val3;
		
		// Only the z of COMcar changes: 0.341 × val4, e.g. 1.6 gives about 0.546.
		COMcar.localPosition = new Vector3(COMcar.localPosition.x, COMcar.localPosition.y, 0.341f*val4);
		
		// Slider values are already whole numbers from OnGUI; the cast also truncates loaded
		// values.
		MacchSett.mainStabilizerMode = (int)val5;
		MacchSett.stabilizerMode = (int)val5;
		
		// Front and rear bars scale different bases: 16000 and 10000, so 1.3 gives 20800 and
		// 13000.
		AntRollF.AntiRoll = 16000f*val6;
		AntRollR.AntiRoll = 10000f*val7;
		
		// val8 picks one of three fixed sets of airDrag, frictionDrag and transmissionRatio; any
		// other value keeps the car's current ones.
		switch ((int)val8) {
		case 0:
			Macch.airDrag = 1.4f;
			Macch.frictionDrag = 60;  
			MacchSound.transmissionRatio = 9f;
			break;
		case 1:
			Macch.airDrag = 2.8f;
			Macch.frictionDrag = 6f;  
			MacchSound.transmissionRatio = 10f;
			break;
		case 2:
			Macch.airDrag = 3.9f;
			Macch.frictionDrag = 0f;
			MacchSound.transmissionRatio = 11f;
			break;
		default:
			break;
		}
		
		MacchSett.tractionAxle = (int)val9;
		
		Macch.brakeBalance = val10;
		break;
		// Same mapping as preset 1, read from the valB fields.
		case 2: //applica SETTIN2
			Macch.steerMax = 20*valB11;
			Macch.scalaCopetTenutaFront = valB1;
			Macch.scalaCopetTenutaRear = valB2;
			
			FL.suspensionDistance = 0.2f*valB3;
			FR.suspensionDistance = 0.2f*valB3;
			RL.suspensionDistance = 0.2f*valB3;
			RR.suspensionDistance = 0.2f*valB3;
			
			COMcar.localPosition = new Vector3(COMcar.localPosition.x, COMcar.localPosition.y, 0.341f*valB4);
			
			MacchSett.mainStabilizerMode = (int)valB5;
			MacchSett.stabilizerMode = (int)valB5;
			
			AntRollF.AntiRoll = 16000f*valB6;
			AntRollR.AntiRoll = 10000f*valB7;
			
			switch ((int)valB8) {
				case 0:
					Macch.airDrag = 1.4f;
					Macch.frictionDrag = 60;  
					MacchSound.transmissionRatio = 9f;
					break;
				case 1:
					Macch.airDrag = 2.8f;
					Macch.frictionDrag = 6f;  
					MacchSound.transmissionRatio = 10f;
					break;
				case 2:
					Macch.airDrag = 3.9f;
					Macch.frictionDrag = 0f;
					MacchSound.transmissionRatio = 11f;
					break;
				default:
					break;
			}
			
			MacchSett.tractionAxle = (int)valB9;
			
			Macch.brakeBalance = valB10;
		break;
		// Same mapping as preset 1, read from the valC fields.
		case 3: //applica SETTIN3
			Macch.steerMax = 20*valC11;
			Macch.scalaCopetTenutaFront = valC1;
			Macch.scalaCopetTenutaRear = valC2;
			
			FL.suspensionDistance = 0.2f*valC3;
			FR.suspensionDistance = 0.2f*valC3;
			RL.suspensionDistance = 0.2f*valC3;
			RR.suspensionDistance = 0.2f*valC3;
			
			COMcar.localPosition = new Vector3(COMcar.localPosition.x, COMcar.localPosition.y, 0.341f*valC4);
			
			MacchSett.mainStabilizerMode = (int)valC5;
			MacchSett.stabilizerMode = (int)valC5;
			
			AntRollF.AntiRoll = 16000f*valC6;
			AntRollR.AntiRoll = 10000f*valC7;
			
			switch ((int)valC8) {
				case 0:
					Macch.airDrag = 1.4f;
					Macch.frictionDrag = 60;  
					MacchSound.transmissionRatio = 9f;
					break;
				case 1:
					Macch.airDrag = 2.8f;
					Macch.frictionDrag = 6f;  
					MacchSound.transmissionRatio = 10f;
					break;
				case 2:
					Macch.airDrag = 3.9f;
					Macch.frictionDrag = 0f;
					MacchSound.transmissionRatio = 11f;
					break;
				default:
					break;
			}
			
			MacchSett.tractionAxle = (int)valC9;
			
			Macch.brakeBalance = valC10;
		break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Case 0 resets all three presets and saves them; cases 1 to 3 reset only that preset in
	/// memory, so nothing is stored until Save and nothing reaches the car until the settings
	/// close.
	/// </summary>
	void resetPreset(){
		switch (qualePresetAttivo){
		// Defaults here are 1 for the anti-roll scales and 0.8 for brake balance, not the 1.3 and
		// 1 of the field initializers.
		case 0: //resetta i 3 preset a valori standard
			val1 = 1;
			val2 = 1;
			val3 = 1;
			val4 = 1;
			val5 = 1;
			val6 = 1;
			val7 = 1;
			val8 = 1;
			val9 = 1;
			val10 = 0.8f;
			val11 = 1;
			
			valB1 = 1;
			valB2 = 1;
			valB3 = 1;
			valB4 = 1;
			valB5 = 1;
			valB6 = 1;
			valB7 = 1;
			valB8 = 1;
			valB9 = 1;
			valB10 = 0.8f;
			valB11 = 1;
			
			valC1 = 1;
			valC2 = 1;
			valC3 = 1;
			valC4 = 1;
			valC5 = 1;
			valC6 = 1;
			valC7 = 1;
			valC8 = 1;
			valC9 = 1;
			valC10 = 0.8f;
			valC11 = 1;
			
			salvaPreset();
		break;
		case 1:
			val1 = 1;
			val2 = 1;
			val3 = 1;
			val4 = 1;
			val5 = 1;
			val6 = 1;
			val7 = 1;
			val8 = 1;
			val9 = 1;
			val10 = 0.8f;
			val11 = 1;
		break;
		case 2:
			valB1 = 1;
			valB2 = 1;
			valB3 = 1;
			valB4 = 1;
			valB5 = 1;
			valB6 = 1;
			valB7 = 1;
			valB8 = 1;
			valB9 = 1;
			valB10 = 0.8f;
			valB11 = 1;
		break;
		case 3:
			valC1 = 1;
			valC2 = 1;
			valC3 = 1;
			valC4 = 1;
			valC5 = 1;
			valC6 = 1;
			valC7 = 1;
			valC8 = 1;
			valC9 = 1;
			valC10 = 0.8f;
			valC11 = 1;
		break;
		default:
		break;
		}
	}
	
	/// <summary>
	/// Case 0 is the first-run path: it stores all 33 values, makes preset 1 active and applies it;
	/// cases 1 to 3 store only the active preset and apply nothing.
	/// </summary>
	void salvaPreset(){
		switch (qualePresetAttivo){
		case 0: //salva preset base
			PlayerPrefs.SetFloat("val1", val1);
			PlayerPrefs.SetFloat("val2", val2);
			PlayerPrefs.SetFloat("val3", val3);
			PlayerPrefs.SetFloat("val4", val4);
			PlayerPrefs.SetFloat("val5", val5);
			PlayerPrefs.SetFloat("val6", val6);
			PlayerPrefs.SetFloat("val7", val7);
			PlayerPrefs.SetFloat("val8", val8);
			PlayerPrefs.SetFloat("val9", val9);
			PlayerPrefs.SetFloat("val10", val10);
			PlayerPrefs.SetFloat("val11", val11);
			
			PlayerPrefs.SetFloat("valB1", valB1);
			PlayerPrefs.SetFloat("valB2", valB2);
			PlayerPrefs.SetFloat("valB3", valB3);
			PlayerPrefs.SetFloat("valB4", valB4);
			PlayerPrefs.SetFloat("valB5", valB5);
			PlayerPrefs.SetFloat("valB6", valB6);
			PlayerPrefs.SetFloat("valB7", valB7);
			PlayerPrefs.SetFloat("valB8", valB8);
			PlayerPrefs.SetFloat("valB9", valB9);
			PlayerPrefs.SetFloat("valB10", valB10);
			PlayerPrefs.SetFloat("valB11", valB11);
			
			PlayerPrefs.SetFloat("valC1", valC1);
			PlayerPrefs.SetFloat("valC2", valC2);
			PlayerPrefs.SetFloat("valC3", valC3);
			PlayerPrefs.SetFloat("valC4", valC4);
			PlayerPrefs.SetFloat("valC5", valC5);
			PlayerPrefs.SetFloat("valC6", valC6);
			PlayerPrefs.SetFloat("valC7", valC7);
			PlayerPrefs.SetFloat("valC8", valC8);
			PlayerPrefs.SetFloat("valC9", valC9);
			PlayerPrefs.SetFloat("valC10", valC10);
			PlayerPrefs.SetFloat("valC11", valC11);
			
			// From here on GestioneGarageStart takes the load branch, because the stored index is
			// no longer 0.
			qualePresetAttivo = 1;
			
			PlayerPrefs.SetInt("qualePresetAttivoB", qualePresetAttivo);
						
			ApplicaPreset();
		break;
		
		case 1: //salva preset1
			PlayerPrefs.SetFloat("val1", val1);
			PlayerPrefs.SetFloat("val2", val2);
			PlayerPrefs.SetFloat("val3", val3);
			PlayerPrefs.SetFloat("val4", val4);
			PlayerPrefs.SetFloat("val5", val5);
			PlayerPrefs.SetFloat("val6", val6);
			PlayerPrefs.SetFloat("val7", val7);
			PlayerPrefs.SetFloat("val8", val8);
			PlayerPrefs.SetFloat("val9", val9);
			PlayerPrefs.SetFloat("val10", val10);
			PlayerPrefs.SetFloat("val11", val11);
			break;
		case 2: //salva preset2
			PlayerPrefs.SetFloat("valB1", valB1);
			PlayerPrefs.SetFloat("valB2", valB2);
			PlayerPrefs.SetFloat("valB3", valB3);
			PlayerPrefs.SetFloat("valB4", valB4);
			PlayerPrefs.SetFloat("valB5", valB5);
			PlayerPrefs.SetFloat("valB6", valB6);
			PlayerPrefs.SetFloat("valB7", valB7);
			PlayerPrefs.SetFloat("valB8", valB8);
			PlayerPrefs.SetFloat("valB9", valB9);
			PlayerPrefs.SetFloat("valB10", valB10);
			PlayerPrefs.SetFloat("valB11", valB11);
			break;
		case 3: //salva preset3
			PlayerPrefs.SetFloat("valC1", valC1);
			PlayerPrefs.SetFloat("valC2", valC2);
			PlayerPrefs.SetFloat("valC3", valC3);
			PlayerPrefs.SetFloat("valC4", valC4);
			PlayerPrefs.SetFloat("valC5", valC5);
			PlayerPrefs.SetFloat("valC6", valC6);
			PlayerPrefs.SetFloat("valC7", valC7);
			PlayerPrefs.SetFloat("valC8", valC8);
			PlayerPrefs.SetFloat("valC9", valC9);
			PlayerPrefs.SetFloat("valC10", valC10);
			PlayerPrefs.SetFloat("valC11", valC11);
		break;
			default:
		break;
		}
	}
	
	/// <summary>
	/// Loads all three presets, not only the active one, so switching tabs in the editor shows
	/// stored values; only the active one is applied.
	/// </summary>
	void caricaPreset(){
		val1 = PlayerPrefs.GetFloat("val1");
		val2 = PlayerPrefs.GetFloat("val2");
		val3 = PlayerPrefs.GetFloat("val3");
		val4 = PlayerPrefs.GetFloat("val4");
		val5 = PlayerPrefs.GetFloat("val5");
		val6 = PlayerPrefs.GetFloat("val6");
		val7 = PlayerPrefs.GetFloat("val7");
		val8 = PlayerPrefs.GetFloat("val8");
		val9 = PlayerPrefs.GetFloat("val9");
		val10 = PlayerPrefs.GetFloat("val10");
		val11 = PlayerPrefs.GetFloat("val11");
		
		valB1 = PlayerPrefs.GetFloat("valB1");
		valB2 = PlayerPrefs.GetFloat("valB2");
		valB3 = PlayerPrefs.GetFloat("valB3");
		valB4 = PlayerPrefs.GetFloat("valB4");
		valB5 = PlayerPrefs.GetFloat("valB5");
		valB6 = PlayerPrefs.GetFloat("valB6");
		valB7 = PlayerPrefs.GetFloat("valB7");
		valB8 = PlayerPrefs.GetFloat("valB8");
		valB9 = PlayerPrefs.GetFloat("valB9");
		valB10 = PlayerPrefs.GetFloat("valB10");
		valB11 = PlayerPrefs.GetFloat("valB11");
		
		valC1 = PlayerPrefs.GetFloat("valC1");
		valC2 = PlayerPrefs.GetFloat("valC2");
		valC3 = PlayerPrefs.GetFloat("valC3");
		valC4 = PlayerPrefs.GetFloat("valC4");
		valC5 = PlayerPrefs.GetFloat("valC5");
		valC6 = PlayerPrefs.GetFloat("valC6");
		valC7 = PlayerPrefs.GetFloat("valC7");
		valC8 = PlayerPrefs.GetFloat("valC8");
		valC9 = PlayerPrefs.GetFloat("valC9");
		valC10 = PlayerPrefs.GetFloat("valC10");
		valC11 = PlayerPrefs.GetFloat("valC11");
		
		ApplicaPreset();
	}
	
	/// <summary>
	/// Three modes: with Settings open only the preset editor is drawn; otherwise, while togliGui
	/// is 1 offline, only the invisible tap-catcher; otherwise the HUD buttons or, when isPaused,
	/// the pause menu.
	/// </summary>
	void OnGUI() {
		
		//SETTING --------------------
		if(Settings == false)
		{
		//GUI NORMALE SENZA MENU' --------------
		//primo menu' ---------------
			//Se pressione tasto menu'
			if(togliGui != 1 || partOnline == 1)
			{
				// Online sessions skip the tap-catcher and always get the HUD.
				if (isPaused == false)
				{
					// HUD buttons stay hidden until PlayPostContin has finished.
					if ( controlAcceldopCont != 1) 
					{ 
			
						// Opening the editor freezes time and mutes; ESP, TC and, on track 1 only,
						// the line-guide buttons get ispause so they stop acting.
						if (GUI.Button(new Rect(Tst1, Tst2, Tst3, Tst4), btnTextureSetting))
						{
							
							AndrNativ.sparisciDaGestore = true;
							
							ImgSetting.SetActive(true);
							Settings = true;
							BtnEsp.ispause = true;
							BtnTc.ispause = true;
							// BtnLineGuid is only touched on track 1.
							if (PistaNumero == 1){BtnLineGuid.ispause = true;}
							Time.timeScale =  0;
							AudioListener.volume = 0f;
						}
			
						// The Power and menu buttons only appear after the start sequence ends.
						if (Semaforo == false)
						{
							// Both cases draw the same two buttons; only the textures differ, the
							// one ending in A marking the current choice. At 1280 px wide they sit
							// at x 665.6 and 499.2.
							switch (Power){
							case 0:
								if (GUI.Button(new Rect(Men2_3a*4*1.3f, 0, Men2_3a*0.8f, Men2_4a*0.8f), btnRaceA))
								{
									Power = 0;
									PlayerPrefs.SetInt("Power", 0);
									Macch.motorPerformancePeak = 6.6f;
									if(PistaNumero == 2 || PistaNumero == 3){
										Macch.motorPerformancePeak = 7.6f;
									}
								}
								if (GUI.Button(new Rect(Men2_3a*3f*1.3f, 0, Men2_3a*0.8f, Men2_4a*0.8f), btnSport))
								{
									Power = 1;
									PlayerPrefs.SetInt("Power", 1);
									Macch.motorPerformancePeak = 5.8f;
								}
								break;
							case 1:
								if (GUI.Button(new Rect(Men2_3a*4*1.3f, 0, Men2_3a*0.8f, Men2_4a*0.8f), btnRace))
								{
									Power = 0;
									PlayerPrefs.SetInt("Power", 0);
									Macch.motorPerformancePeak = 6.6f;
									if(PistaNumero == 2 || PistaNumero == 3){
										Macch.motorPerformancePeak = 7.6f;
									}
								}
								if (GUI.Button(new Rect(Men2_3a*3f*1.3f, 0, Men2_3a*0.8f, Men2_4a*0.8f), btnSportA))
								{
									Power = 1;
									PlayerPrefs.SetInt("Power", 1);
									Macch.motorPerformancePeak = 5.8f;
								}
								break;
							default:
								break;
							}
										
							// Pausing here freezes time at once; Continue brings it back through
							// the ramp.
							if (GUI.Button(new Rect(Men2_1a, Men2_2a, Men2_3a, Men2_4a), btnMenu))
							{
								Time.timeScale =  0;																	
								isPaused = true;
								AudioListener.volume = 0f;
							}
						}
					}
				}
		//secondo menu' ------------------
				else
				{
					// Pause menu; the quality buttons reuse the Power button x positions at the
					// menu button's y.
					GUI.Box(new Rect(Men2_1b, Men2_2b, Men2_3b, Men2_4b), string.Empty);
					// Each choice is applied at once and stored under "qualityB", the key Start
					// reads.
					switch (quality) {
					case 0:
						if (GUI.Button(new Rect(Men2_3a*3f*1.3f, Men2_2a, Men2_3a, Men2_4a), btnLowQuality))
						{
							QualitySettings.antiAliasing = 0;
							QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
							quality = 1;
							PlayerPrefs.SetInt("qualityB", 1);
						}
						if (GUI.Button(new Rect(Men2_3a*4f*1.3f, Men2_2a, Men2_3a, Men2_4a), btnMedQualityA))
						{
							QualitySettings.antiAliasing = 0;
							QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
							quality = 0;
							PlayerPrefs.SetInt("qualityB", 0);
						}
						break;
					case 1:
						if (GUI.Button(new Rect(Men2_3a*3f*1.3f, Men2_2a, Men2_3a, Men2_4a), btnLowQualityA))
						{
							QualitySettings.antiAliasing = 0;
							QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
							quality = 1;
							PlayerPrefs.SetInt("qualityB", 1);
						}
						if (GUI.Button(new Rect(Men2_3a*4f*1.3f, Men2_2a, Men2_3a, Men2_4a), btnMedQuality))
						{
							QualitySettings.antiAliasing = 0;
							QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
							quality = 0;
							PlayerPrefs.SetInt("qualityB", 0);
						}
						break;
					default:
						break;
					}
					// Restart returns time to 1 at once with no ramp, and sets togliGui so the HUD
					// waits for a tap.
					if (GUI.Button(new Rect(Men2_1c, Men2_2c, Men2_3c, Men2_4c), btnRestart))
					{
						//resetta posizione
						StartCoroutine(resetta());
						togliGui = 1;
						Time.timeScale =  1;
						isPaused = false;
						AudioListener.volume = 1f;
					}
					// Time.timeScale stays 0 here; PlayPostContin raises it.
					if (GUI.Button(new Rect(Men2_1d, Men2_2d, Men2_3d, Men2_4d), btnContinue))
					{
						isPaused = false; 
						StartCoroutine(PlayPostContin());
						AudioListener.volume = 1f;
					}
					// Toggles TipoControl between 0 and 1 (any value of 1 or more goes to 0),
					// shows the matching image until the next tap, then stores the choice and
					// reapplies it through settaTipoContr.
					if (GUI.Button(new Rect(Men2_1e, Men2_2e, Men2_3e, Men2_4e),btnChangeContr))
					{
						if(Macch.TipoControl < 1){
							Macch.TipoControl = Macch.TipoControl + 1;
							ControllerImg1.SetActive(true);
							togliGui = 1;
						}
						else{
							Macch.TipoControl = 0;
							ControllerImg0.SetActive(true);
							togliGui = 1;
						}
						PlayerPrefs.SetInt("TipoControllo", Macch.TipoControl);
						settaTipoContr();
					}
					
					
					// Drawn as a box, so the garage image takes no clicks.
					GUI.Box(new Rect(Men2_1l, Men2_2l, Men2_3l, Men2_4l), btnGarage);
					
					// The four track buttons split Men2_4m into equal quarters, e.g. 144 px each
					// at 720 px high, and load scenes 0 to 3 by build index.
					if (GUI.Button(new Rect(Men2_1m, Men2_2m, Men2_3m, Men2_4m/4), Pista1bt))
					{	
						// Time.timeScale is global and outlives the scene load, so it is set back
						// to 1 before loading.
						Time.timeScale =  1;
						isPaused = false;
						Application.LoadLevel(0);
					}
					if (GUI.Button(new Rect(Men2_1m, Men2_2m + Men2_4m/4, Men2_3m, Men2_4m/4), Pista2bt))
					{	
						Time.timeScale =  1;
						isPaused = false;
						Application.LoadLevel(1);
					}
					if (GUI.Button(new Rect(Men2_1m, Men2_2m + Men2_4m/4 + Men2_4m/4, Men2_3m, Men2_4m/4), Pista3bt))
					{	
						Time.timeScale =  1;
						isPaused = false;
						Application.LoadLevel(2);
					}
					if (GUI.Button(new Rect(Men2_1m, Men2_2m + Men2_4m/4 + Men2_4m/4 + Men2_4m/4, Men2_3m, Men2_4m/4), btnPista4Altre))
					{	
						Time.timeScale =  1;
						isPaused = false;
						Application.LoadLevel(3);
					}
					
					// Only calls AndrNativ.vediLeaderb; the menu stays open.
					if (GUI.Button(new Rect(Men2_1f, Men2_2f, Men2_3f, Men2_4f), btnLeaderboard))
					{
						AndrNativ.vediLeaderb();
					}
					if (GUI.Button(new Rect(Men2_1g, Men2_2g, Men2_3g, Men2_4g), btnExit))
					{
						Application.Quit();
					}
					
					//calibrazione
					if(GUI.Button(new Rect(Men2_1i, Men2_2i, Men2_3i, Men2_4i), btnResetCalib))
					{
						// Resets the calibration to 1; the slider below then picks up the new
						// value.
						hSliderValue = 1;
					}
					// Range 0.3 to 1.7; the value is written to PlayerPrefs and to the car on
					// every OnGUI call while the menu is shown.
					hSliderValue = GUI.HorizontalSlider(new Rect(Men2_1h, Men2_2h, Men2_3h, Men2_4h), hSliderValue, 0.3f, 1.7f);
					PlayerPrefs.SetFloat("CalibSterz", hSliderValue);
					Macch.scalaCalib = hSliderValue;
				}
			}
		//TOCOCH ---
			else
			{
				// Alpha 0 makes the full-screen button invisible while it still takes the tap.
				Color Cl = GUI.color;
				Cl.a = 0f;
				GUI.color = Cl;
				// Any tap anywhere hides both controller images and brings back the HUD.
				if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty))
				{
					ControllerImg0.SetActive(false);
					ControllerImg1.SetActive(false);
					togliGui = 0;
					Cl.a = 1f;
				}
			}
		}
		else
		{
			// Closing the editor applies the active preset, restarts time at 1 with no ramp, and
			// adds 5 seconds to the lap through Penality.
			if(GUI.Button(new Rect(SetPres1 + SetPresDist*5.8f, SetPres2, SetPres3, SetPres4), btnTextureSetExit)){
				ImgSetting.SetActive(false);
				AndrNativ.sparisciDaGestore = false;
				Settings = false;
				BtnEsp.ispause = false;
				BtnTc.ispause = false;
				if (PistaNumero == 1){BtnLineGuid.ispause = false;}
				// Slider edits and tab changes reach the car only here.
				ApplicaPreset();
				Time.timeScale =  1;
				controlAcceldopCont = 0;
				AudioListener.volume = 1f;
				// Time added as the price of changing the setup while driving.
				Penality(5);
				
			}
			// Resets only the active preset, in memory.
			if(GUI.Button(new Rect(SetPres1, SetPres2, SetPres3, SetPres4), btnTextureSetReset))
			{
				resetPreset();
			}
			// Switching tabs only changes and stores qualePresetAttivo; the sliders then show that
			// preset, and the car changes only when the editor closes.
			switch (qualePresetAttivo) {
						case 1:
				if(GUI.Button(new Rect(SetPres1 + SetPresDist*1.4f, SetPres2, SetPres3, SetPres4), btnTextureSet1A)){
					qualePresetAttivo = 1;
					PlayerPrefs.SetInt("qualePresetAttivoB", qualePresetAttivo);
				}
				if(GUI.Button(new Rect(SetPres1 + SetPresDist*2.4f, SetPres2, SetPres3, SetPres4), btnTextureSet2)){
					qualePresetAttivo = 2;
					PlayerPrefs.SetInt("qualePresetAttivoB", qualePresetAttivo);
				}
				if(GUI.Button(new Rect(SetPres1 + SetPresDist*3.4f, SetPres2, SetPres3, SetPres4), btnTextureSet3)){
					qualePresetAttivo = 3;
					PlayerPrefs.SetInt("qualePresetAttivoB", qualePresetAttivo);
				}
							break;
						case 2:
				if(GUI.Button(new Rect(SetPres1 + SetPresDist*1.4f, SetPres2, SetPres3, SetPres4), btnTextureSet1)){
					qualePresetAttivo = 1;
					PlayerPrefs.SetInt("qualePresetAttivoB", qualePresetAttivo);
				}
				if(GUI.Button(new Rect(SetPres1 + SetPresDist*2.4f, SetPres2, SetPres3, SetPres4), btnTextureSet2A)){
					qualePresetAttivo = 2;
					PlayerPrefs.SetInt("qualePresetAttivoB", qualePresetAttivo);
				}
				if(GUI.Button(new Rect(SetPres1 + SetPresDist*3.4f, SetPres2, SetPres3, SetPres4), btnTextureSet3)){
					qualePresetAttivo = 3;
					PlayerPrefs.SetInt("qualePresetAttivoB", qualePresetAttivo);
				}
							break;
						case 3:
				if(GUI.Button(new Rect(SetPres1 + SetPresDist*1.4f, SetPres2, SetPres3, SetPres4), btnTextureSet1)){
					qualePresetAttivo = 1;
					PlayerPrefs.SetInt("qualePresetAttivoB", qualePresetAttivo);
				}
				if(GUI.Button(new Rect(SetPres1 + SetPresDist*2.4f, SetPres2, SetPres3, SetPres4), btnTextureSet2)){
					qualePresetAttivo = 2;
					PlayerPrefs.SetInt("qualePresetAttivoB", qualePresetAttivo);
				}
				if(GUI.Button(new Rect(SetPres1 + SetPresDist*3.4f, SetPres2, SetPres3, SetPres4), btnTextureSet3A)){
					qualePresetAttivo = 3;
					PlayerPrefs.SetInt("qualePresetAttivoB", qualePresetAttivo);
				}
							break;
						default:
							break;
			}
			// Stores the active preset's values; it does not apply them.
			if(GUI.Button(new Rect(SetPres1 + SetPresDist*4.8f, SetPres2, SetPres3, SetPres4), btnTextureSetSave))
			{
				salvaPreset();
			}
			// The int casts on three-step sliders truncate, so 1.9 becomes 1 and 2 is reached only
			// at the right end.
			switch (qualePresetAttivo){
			case 1:		
			//SETTING1 sliders
			GUI.skin = skin;
				
			// Left column from top: val1 and val2 at 0.8 to 1.2, val3, val4, val11, and the
			// three-step val5 at the bottom.
			val1 = GUI.HorizontalSlider(new Rect(a1, a2, a3, a4), val1, 0.8f, 1.2f,
			                              "Slider1", "Slider1Thumb");
			val2 = GUI.HorizontalSlider(new Rect(b1, b2, b3, b4), val2, 0.8f, 1.2f,
			                              "Slider1", "Slider1Thumb");
			
			val3 = GUI.HorizontalSlider(new Rect(c1, c2n, c3, c4), val3, 0.2f, 1.8f,
			                              "Slider1", "Slider1Thumb");
			
			val4 = GUI.HorizontalSlider(new Rect(d1, d2n, d3, d4), val4, 0.4f, 1.6f,
			                              "Slider1", "Slider1Thumb");
			
			// e2 × 0.98 lifts this slider a little above the right column's row e.
			val5 = (int)GUI.HorizontalSlider(new Rect(e1, e2*0.98f, e3, e4), val5, 0, 2,
			                                   "Slider2", "Slider2Thumb");

			val11 = GUI.HorizontalSlider(new Rect(n1, n2, n3, n4), val11, 0.4f, 1.6f,
			                              "Slider1", "Slider1Thumb");

			// Right column: val6 and val7 at 0.4 to 1.6, three-step val8 and val9, and val10 from
			// 0 to 1 feeding brakeBalance directly.
			val6 = GUI.HorizontalSlider(new Rect(Dd, a2, a3, a4), val6, 0.4f, 1.6f,
			                              "Slider1", "Slider1Thumb");
			
			val7 = GUI.HorizontalSlider(new Rect(Dd, b2, b3, b4), val7, 0.4f, 1.6f,
			                              "Slider1", "Slider1Thumb");
			
			val8 = (int)GUI.HorizontalSlider(new Rect(Dd, c2, c3, c4), val8, 0, 2,
			                                 "Slider2", "Slider2Thumb");
			
			val9 = (int)GUI.HorizontalSlider(new Rect(Dd, d2, d3, d4), val9, 0, 2,
			                                 "Slider2", "Slider2Thumb");
			
			val10 = GUI.HorizontalSlider(new Rect(Dd, e2, e3, e4), val10, 0f, 1f,
			                              "Slider1", "Slider1Thumb");
			break;
				
			// Same layout and ranges as preset 1, for the valB fields.
			case 2:		
				//SETTING2 sliders
				GUI.skin = skin;
					
				valB1 = GUI.HorizontalSlider(new Rect(a1, a2, a3, a4), valB1, 0.8f, 1.2f,
				                              "Slider1", "Slider1Thumb");
				valB2 = GUI.HorizontalSlider(new Rect(b1, b2, b3, b4), valB2, 0.8f, 1.2f,
				                              "Slider1", "Slider1Thumb");
				
				valB3 = GUI.HorizontalSlider(new Rect(c1, c2n, c3, c4), valB3, 0.2f, 1.8f,
				                              "Slider1", "Slider1Thumb");
				
				valB4 = GUI.HorizontalSlider(new Rect(d1, d2n, d3, d4), valB4, 0.4f, 1.6f,
				                              "Slider1", "Slider1Thumb");
				
				valB5 = (int)GUI.HorizontalSlider(new Rect(e1, e2*0.98f, e3, e4), valB5, 0, 2,
				                                   "Slider2", "Slider2Thumb");
				
				valB11 = GUI.HorizontalSlider(new Rect(n1, n2, n3, n4), valB11, 0.4f, 1.6f,
				                              "Slider1", "Slider1Thumb");
				
				valB6 = GUI.HorizontalSlider(new Rect(Dd, a2, a3, a4), valB6, 0.4f, 1.6f,
				                              "Slider1", "Slider1Thumb");
				
				valB7 = GUI.HorizontalSlider(new Rect(Dd, b2, b3, b4), valB7, 0.4f, 1.6f,
				                              "Slider1", "Slider1Thumb");
				
				valB8 = (int)GUI.HorizontalSlider(new Rect(Dd, c2, c3, c4), valB8, 0, 2,
				                                   "Slider2", "Slider2Thumb");
				
				valB9 = (int)GUI.HorizontalSlider(new Rect(Dd, d2, d3, d4), valB9, 0, 2,
				                                   "Slider2", "Slider2Thumb");
				
				valB10 = GUI.HorizontalSlider(new Rect(Dd, e2, e3, e4), valB10, 0f, 1f,
				                              "Slider1", "Slider1Thumb");
				break;
			case 3:		
				//SETTING3 sliders
				GUI.skin = skin;
					
				valC1 = GUI.HorizontalSlider(new Rect(a1, a2, a3, a4), valC1, 0.8f, 1.2f,
				                              "Slider1", "Slider1Thumb");
				valC2 = GUI.HorizontalSlider(new Rect(b1, b2, b3, b4), valC2, 0.8f, 1.2f,
				                              "Slider1", "Slider1Thumb");
				
				valC3 = GUI.HorizontalSlider(new Rect(c1, c2n, c3, c4), valC3, 0.2f, 1.8f,
				                              "Slider1", "Slider1Thumb");
				
				// Unlike presets 1 and 2, preset 3's COM slider runs 0 to 2, so COMcar z can go
				// from 0 to 0.682.
				valC4 = GUI.HorizontalSlider(new Rect(d1, d2n, d3, d4), valC4, 0f, 2f,
				                              "Slider1", "Slider1Thumb");
				
				valC5 = (int)GUI.HorizontalSlider(new Rect(e1, e2*0.98f, e3, e4), valC5, 0, 2,
				                                   "Slider2", "Slider2Thumb");
				
				valC11 = GUI.HorizontalSlider(new Rect(n1, n2, n3, n4), valC11, 0.4f, 1.6f,
				                              "Slider1", "Slider1Thumb");
				
				valC6 = GUI.HorizontalSlider(new Rect(Dd, a2, a3, a4), valC6, 0.4f, 1.6f,
				                              "Slider1", "Slider1Thumb");
				
				valC7 = GUI.HorizontalSlider(new Rect(Dd, b2, b3, b4), valC7, 0.4f, 1.6f,
				                              "Slider1", "Slider1Thumb");
				
				valC8 = (int)GUI.HorizontalSlider(new Rect(Dd, c2, c3, c4), valC8, 0, 2,
				                                   "Slider2", "Slider2Thumb");
				
				valC9 = (int)GUI.HorizontalSlider(new Rect(Dd, d2, d3, d4), valC9, 0, 2,
				                                   "Slider2", "Slider2Thumb");
				
				valC10 = GUI.HorizontalSlider(new Rect(Dd, e2, e3, e4), valC10, 0f, 1f,
				                              "Slider1", "Slider1Thumb");
				break;
			default:
					break;
			}
			}
	}
}
