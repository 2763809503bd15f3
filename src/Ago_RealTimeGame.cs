/*
 * Runs a two-player online race through GooglePlayRTM. The inviting side (numeroMacchina 2) starts
 * once the room is active; the accepting side (numeroMacchina 1) starts on the first packet it
 * receives. Each side then sends its pose, steering, wheel spin and best time in a
 * self-rescheduling loop, and Update eases MacchinaRete toward the latest received pose. After 300
 * s the best times are compared, a result shows for 3 s and a new round begins. A participant
 * leaving or a focus change ends the session through StaccaGiocoOnl.
 */
using UnityEngine;
using System.Collections;

public class Ago_RealTimeGame : MonoBehaviour {

	float sterzo;
	float GiriRuot;
	
	Quaternion quatern;
	float distQuad;
	float Bas;
	private float Alt;
	
	float StartT;
	
	/// <summary>
	/// SIpuoGiocare: 0 idle, 1 after opening the invite box, 2 match running, 4 tearing down;
	/// SmettiOnlin=1 makes the next scheduled send end the match instead.
	/// </summary>
	int  SIpuoGiocare, SmettiOnlin;
	public CarControl MacchCarCnt; 
	public CarVisuals MacchCarVis;
	
	Vector3 NuovaPos;
	
	public Texture textuTst;
	public Texture textuTst2;
	public Texture textuTst3;
	
	int uno=1;
	
	public GameObject MacchinaRete;
	public GameObject MacchinaLocale;
	
	public Transform ruoteDietroL;
	public Transform ruoteDietroR;
	public Transform ruoteAvantiL;
	public Transform ruoteAvantiR;
	
	public AgoAttivBanner BannerGest;
	public Ago_GestoreGioco Gestore;
	
	public GameObject scrit;
	
	
	/// <summary>
	/// finitoTempo switches sends to reliable and slower once 300 s pass; finitoTempoR, set 0.8 s
	/// later, lets VediChiHaVinto decide the result.
	/// </summary>
	int finitoTempo=0;
	int finitoTempoR=0;
	
	/// <summary>
	/// Fm stops finito starting twice per round; chiV stops the result being decided twice.
	/// </summary>
	int Fm=0;
	int chiV=0;
	public GameObject HaiVinto;
	public GameObject HaiPerso;
	public GameObject Haipareg;
	
	
	int zer;
	float Men2_1a;
	float Men2_2a;
	float Men2_3a;
	float Men2_4a;
	int Aa=0;
	
	int RandCr;
	int numeroMacchina;
	
	int garaAvviata=0;
	
	bool mesgMand;
	
	// Use this for initialization
	void Start () {
		
		RandCr=Random.Range(0,25000);
	
		// Both buttons are 15% of screen width and height, placed 26% across and 1% down; on a
		// 1000 px wide screen the second starts at 260+150*1.1 = 425 px.
		Men2_1a=Screen.width*0.26f;
		Men2_2a=Screen.height*0.01f;
		Men2_3a=Screen.width*0.15f;
		Men2_4a=Screen.height*0.15f;
	
		
	GooglePlayRTM.instance.addEventListener( "data_recieved", OnGCDataReceived);
		
	}
	
	
	void LeaveRoom(){
		GooglePlayRTM.instance.LeaveRoom();
		Aa=0;
		garaAvviata=0;
	}
		
	void findMatch(){
		GooglePlayRTM.instance.FindMatch(1, 1, 0);
	}
	
	
	
	void FixedUpdate () {
	
		// Only the inviting side starts here, once, and only after the room turns active.
		if(numeroMacchina==2 && SmettiOnlin!=1 && garaAvviata!=1){
		if(GooglePlayRTM.instance.currentRoom.status== GP_RTM_RoomStatus.ROOM_STATUS_ACTIVE){
			//true quindi avvia
			garaAvviata=1;
			Gestore.partOnline=1;
			SmettiOnlin=0;
			// First send; each SendHello schedules the next, so this one call keeps the stream
			// going.
			StartCoroutine(mandaAtempo());
			
			finitoTempoR=0;
			finitoTempo=0;
			
			BannerGest.fermaBanner();
			settaNumEAvvia(RandCr);
			
		SIpuoGiocare=2;
		
		}//if room ACTIVE
		}//if==2
	
	if(GooglePlayRTM.instance.currentRoom.partisipants.Count>1){
		
		
		for(int i=0;i< GooglePlayRTM.instance.currentRoom.partisipants.Count;i++){
		// A participant who leaves ends the match for both sides; state 4 means it is already ending.
		if(	GooglePlayRTM.instance.currentRoom.partisipants[i].status==GP_RTM_ParticipantStatus.STATUS_LEFT && SIpuoGiocare!=4){
			StartCoroutine(StaccaGiocoOnl());
			
			}
		}
		
		// The 300 s clock is held at zero until a match is running.
		if(SIpuoGiocare!=2){
			StartT=Time.time;
		}
	// E.g. a match started at t=10 s ends its round on the first tick past t=310 s.
	if(Time.time-StartT>300f && Fm!=1){
		Fm=1;
		StartCoroutine(finito());
		
		}
	}
		
	}
	
	
	void SendHello() {
		
		// Field order must match the read order in OnGCDataReceived: position, rotation, steer,
		// wheel spin, best time.
		UnitySerializer serializer = new UnitySerializer();
		serializer.Serialize(MacchinaLocale.transform.position);
		serializer.Serialize(MacchinaLocale.transform.rotation);
		serializer.Serialize(MacchCarCnt.steerInput);
		serializer.Serialize(MacchCarVis.wheelDataAngularVe);
		serializer.Serialize(Gestore.MigliorTempoMatch);
		
		var data = serializer.ByteArray;
		
		// During play, unreliable packets go out every 0.18 s; after the round ends, reliable ones
		// go out every 0.38 s.
		if(finitoTempo!=1){
			GooglePlayRTM.instance.SendDataToAll(data, GP_RTM_PackageType.UNRELIABLE);
			StartCoroutine(mandaAtempo());
		}else{
			
			GooglePlayRTM.instance.SendDataToAll(data, GP_RTM_PackageType.RELIABLE);
			StartCoroutine(mandaAtempoLento());
		}
	}
	
	void OnGCDataReceived(  CEvent e  ) {
		
		GP_RTM_Network_Package package =  e.data as GP_RTM_Network_Package;
		UnitySerializer deserializer = new UnitySerializer(package.buffer);
		
		Vector3 vectPos = deserializer.DeserializeVector3();
		Quaternion quater = deserializer.DeserializeQuaternion();
		float steerMn = deserializer.DeserializeFloat();
		float numGir= deserializer.DeserializeFloat();
		
		float migliorTempOp= deserializer.DeserializeFloat();//ricevo il migliore tempo avversario
		
		muoviCubo(vectPos,quater,steerMn,numGir);
		VediChiHaVinto(migliorTempOp);
		
		// The accepting side starts its send loop on the first packet it receives.
		if(numeroMacchina==1){//chi è 1 gioca solo dopo aver ricevuto 
			
			// The guard lets only the first packet start the loop and the match; later packets
			// only refresh the pose.
			if(SIpuoGiocare!=2){StartCoroutine(mandaAtempoLento()); settaNumEAvvia(RandCr); BannerGest.fermaBanner();}
			SIpuoGiocare=2;
			}
	}
	
	
	
	void settaNumEAvvia(int randA){
		
		Gestore.numeroGiocOnl=	numeroMacchina;
		Gestore.resettaPubl();
		
		StartT=Time.time;
		StartCoroutine(accendiScrit());
		MacchinaRete.SetActive(true);
		Gestore.partOnline=1;
	}
	
	void VediChiHaVinto(float migliorTempOp){
		
		
		// Decides once per round, after finitoTempoR is set, and the lower time wins. Times under
		// 3 s count as no lap (99999). E.g. local 2.5 and opponent 80 gives 99999 > 80, so
		// HaiPerso shows; if both are under 3 s, it is a tie.
		if(chiV!=1 && finitoTempoR==1){
		chiV=1;
		StartT=Time.time;
		
			if(Gestore.MigliorTempoMatch<3f){
				Gestore.MigliorTempoMatch=99999f;
			}
		
		if(migliorTempOp<3f){
			migliorTempOp=99999f;
		}
		
		if(migliorTempOp==Gestore.MigliorTempoMatch){
			Haipareg.SetActive(true);
		}
		
		if(migliorTempOp >Gestore.MigliorTempoMatch){
			HaiVinto.SetActive(true);
		}
		
		if(migliorTempOp <Gestore.MigliorTempoMatch){
			HaiPerso.SetActive(true);
		}
		
		StartCoroutine(SpegniCartelloRisult());
					
			}
		
		
	}
	
	IEnumerator SpegniCartelloRisult(){
		
		yield return new WaitForSeconds(3.0f);
		HaiPerso.SetActive(false);
		HaiVinto.SetActive(false);
		Haipareg.SetActive(false);
		
		
		finitoTempoR=0;
		finitoTempo=0;
		// Clearing the best time and flags and restarting StartT begins the next 300 s round.
		Gestore.MigliorTempoMatch=0f;
		Fm=0;
		chiV=0;
		
		Gestore.resettaPubl();
		StartT=Time.time;
	}
	
	IEnumerator mandaAtempoLento(){
		
		yield return new WaitForSeconds(0.38f);
		
		
		if(SmettiOnlin!=1){
			SendHello();
		}
		if(SmettiOnlin==1){
			
			StartCoroutine(StaccaGiocoOnl());
			
			}
		
	}
	IEnumerator mandaAtempo(){
		
		yield return new WaitForSeconds(0.18f);
		
		
		if(SmettiOnlin!=1){
			SendHello();
		}
		if(SmettiOnlin==1){
			StartCoroutine(StaccaGiocoOnl());
			
			}
		
	}
	
	
	
	void muoviCubo(Vector3 vectPos, Quaternion quater, float steerMn, float numGir) {
		
		NuovaPos=vectPos;
		quatern=quater;


		// Front wheels are steered by steerMn*50 degrees around y, e.g. 0.4 gives 20°, keeping
		// their own x and z angles.
		Vector3 rot = new Vector3(ruoteAvantiL.localEulerAngles.x, steerMn*50f, ruoteAvantiL.localEulerAngles.z);
			ruoteAvantiL.localEulerAngles = rot;
			ruoteAvantiR.localEulerAngles = rot;
			
	GiriRuot=	numGir;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		distQuad=(NuovaPos-MacchinaRete.transform.position).sqrMagnitude;
		Vector3 PosIntermedia;
// Beyond 1 unit (squared distance > 1), the car covers 3*deltaTime of the gap per frame, and
// 6*deltaTime when closer; at 50 fps that is 6% or 12%.
if(distQuad>1){
		
		PosIntermedia=MacchinaRete.transform.position +(NuovaPos-MacchinaRete.transform.position)*Time.deltaTime *3f ;//3f massimo velocità sposto
		
	}else{
		
		PosIntermedia=MacchinaRete.transform.position +(NuovaPos-MacchinaRete.transform.position)*Time.deltaTime *6f ;//6f massimo velocità sposto
		
	}
		
		MacchinaRete.transform.position=PosIntermedia;
		
		ruoteAvantiL.Rotate(new Vector3( GiriRuot, 0, 0));
		ruoteAvantiR.Rotate(new Vector3( GiriRuot, 0, 0));
		
		ruoteDietroL.Rotate(new Vector3( GiriRuot, 0, 0));
		ruoteDietroR.Rotate(new Vector3( GiriRuot, 0, 0));
		
		MacchinaRete.transform.rotation=Quaternion.Slerp(MacchinaRete.transform.rotation,quatern, Time.deltaTime *12f );
	
	}
	
	/// <summary>
	/// SIpuoGiocare becomes 4 before the first yield, so the participant loop in the same
	/// FixedUpdate does not start a second teardown.
	/// </summary>
	IEnumerator StaccaGiocoOnl(){
		Aa=0;
		garaAvviata=0;
		numeroMacchina=0;
		garaAvviata=0;
		SIpuoGiocare=4;
		SmettiOnlin=1;
	
		LeaveRoom();
		yield return new WaitForSeconds(2f);
		SIpuoGiocare=0;//quando spengo cosi spengo anche una seconda volta se chiudo il gioco, ma guardo in OnApplicationFocus
		//4 o 0 non fa differenza importante che non si 1 e 2
		LeaveRoom();
		SmettiOnlin=0;
		
		finitoTempoR=0;
				finitoTempo=0;
				Gestore.MigliorTempoMatch=0f;
				Fm=0;
				chiV=0;
				mesgMand=false;
				
				BannerGest.ripartiBanner();
				
				yield return new WaitForSeconds(0.2f);
		Gestore.partOnline=0;
		Gestore.resettaPubl();
	}
	
	
	
	/// <summary>
	/// Runs on both gaining and losing focus, since focusStatus is not read. A running match is
	/// ended, a pending invitation is left, and round state is cleared either way.
	/// </summary>
	void OnApplicationFocus(bool focusStatus) {
		  
     Aa=0;
		
		if(SIpuoGiocare==2){//partita in corso
			
			SIpuoGiocare=4;//messo 4 per non vederlo in FixedUpdate
			
			StartCoroutine(StaccaGiocoOnl());
		
		}
		
		
		if(SIpuoGiocare==1){//stava facendo matching
			LeaveRoom();
			SIpuoGiocare=0;//lo riporto passivo
			SmettiOnlin=0;
			
			}
		
// in ogni caso spenge i valori a meno di 2
		
			
				finitoTempoR=0;
				finitoTempo=0;
				Gestore.MigliorTempoMatch=0f;
				Fm=0;
				chiV=0;
				
			
					Gestore.partOnline=0;
		
		if(SIpuoGiocare==2){
		Gestore.resettaPubl();
		}
		
    }

	
	IEnumerator accendiScrit(){

		yield return new WaitForSeconds(2.0f);
		
		scrit.SetActive(true);
		
		yield return new WaitForSeconds(3.0f);
		
		scrit.SetActive(false);
	}
	
	
	
	IEnumerator finito(){//secondi durata
		finitoTempo=1;//rimane il secondo giro ancora in lento
		yield return new WaitForSeconds(0.8f);
		finitoTempoR=1;//passa in magg velocità durante il secondo giro, in tempo rea parte dopo giro sicuramentre quindi va bene
		
		
		
	}

	
	
	void lasciaStanz(){
		LeaveRoom();
	}
	
	
	
	//inizio menu connessione online--------------------------------
	
	
	void OnGUI() {
		
		
		
		// Inviting side: numeroMacchina 2 makes FixedUpdate start the match when the room turns
		// active.
		if (GUI.Button(new Rect(Men2_1a,Men2_2a,Men2_3a,Men2_4a),textuTst)) {
			//cerca giocatore
		LeaveRoom();
		Aa=0;
		mesgMand=false;
			numeroMacchina=2;
		GooglePlayRTM.instance.OpenInvitationBoxUI (1,1);
			SIpuoGiocare=1;
			
		}
		
		
		
		
		
		
		
		// Accepting side: numeroMacchina 1 waits for the first packet in OnGCDataReceived to
		// start.
		if (GUI.Button(new Rect(Men2_1a+Men2_3a*1.1f,Men2_2a,Men2_3a,Men2_4a),textuTst2)) {
		
			//cerca giocatore
				LeaveRoom();
				Aa=0;
				mesgMand=false;
			numeroMacchina=1;
			
			
		GooglePlayRTM.instance.OpenInvitationInBoxUI ();
			}
			
			
			
			
		}
		
		
	
		
	
}
