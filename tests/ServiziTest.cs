using UnityEngine;
using Xunit;

public class ServiziTest : Prova {
	static AndroidAdMobBanner Banner => Scena.Banner.bann;

	[Fact]
	public void BannerOgni150sEPubblicitaAPienoSchermoACadenzaCrescente() {
		Scena.Pista(1);
		// In total time the banner appears between 149 and 151 s and hides within 20 s;
		// interstitials are counted by 231, 491, 781 and between 1099 and 1101 s.
		Fai("wait 149");
		Assert.False(Banner.showing);
		Fai("wait 2");
		Assert.True(Banner.showing);
		Fai("wait 20");
		Assert.False(Banner.showing);
		Fai("wait 60");
		Assert.Equal(1, Scena.Banner.bannInt.shown);
		Fai("wait 90");
		Assert.True(Banner.showing);
		Fai("wait 170");
		Assert.Equal(2, Scena.Banner.bannInt.shown);
		Fai("wait 290");
		Assert.Equal(3, Scena.Banner.bannInt.shown);
		Fai("wait 318");
		Assert.Equal(3, Scena.Banner.bannInt.shown);
		Fai("wait 2");
		Assert.Equal(4, Scena.Banner.bannInt.shown);
	}

	[Fact]
	public void AccessoAllAvvioERiconnessioneSoloDaDisconnesso() {
		Scena.Pista(1);
		Fai("wait 1.1");
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.False(Disegnato("NoConnect"));
		// With the network down the reconnect button appears, except inside the setup panel;
		// pressing it fails until the network is back.
		Fai("network 0", "wait 5");
		Assert.Equal("Player Diconnected", SA_StatusBar.text);
		Assert.True(Disegnato("NoConnect"));
		Fai("press btnTextureSetting");
		Assert.False(Disegnato("NoConnect"));
		Fai("press btnTextureSetExit", "press NoConnect");
		Assert.Equal("Connection Resul:  NETWORK_ERROR", SA_StatusBar.text);
		Fai("network 1", "press NoConnect");
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.Equal("Connection Resul:  SUCCESS", SA_StatusBar.text);
		Fai("wait 5");
		Assert.False(Disegnato("NoConnect"));
	}

	[Fact]
	public void ClassificheDalMenuConIlGiroInMillesimiSullaPista() {
		Verde(3);
		Giro();
		var best = PlayerPrefs.GetFloat("BestLapScorePistaC3");
		Fai("press btnMenu", "press btnLeaderboard");
		// The console output captured by Prova must carry the track's leaderboard and the best lap
		// in milliseconds.
		Assert.Contains($"leaderboards shown: LEADERBOARD_ID_3 {(int)(best * 1000)}", Uscita.ToString());
	}

	[Fact]
	public void InvitoAvviaLaGaraOnlineRoundERitiroRiportanoLePubblicita() {
		Verde();
		Fai("press textuTst", "wait 3");
		Assert.True(Attivo("MacchinaRete"));
		Assert.Equal(G.PPartenz2.localPosition, Macch.transform.position);
		var inviati = GooglePlayRTM.instance.sent;
		Fai("rival 10 0 20 0.5 3 70", "wait 1");
		// In one second after a rival packet, 4 to 8 packets go out and the rival car moves past z
		// 10.
		Assert.InRange(GooglePlayRTM.instance.sent - inviati, 4, 8);
		Assert.True(Scena.Online.MacchinaRete.transform.position.z > 10);
		Fai("wait 150");
		// No banner during the online race; after leaving, the room closes and banners return 150
		// s later.
		Assert.False(Banner.showing);
		Fai("wait 150", "rival 10 0 20 0.5 3 70");
		Assert.True(Attivo("HaiPerso"));
		Fai("wait 3.1");
		Assert.False(Attivo("HaiPerso"));
		Fai("leave", "wait 3");
		Assert.Equal(GP_RTM_RoomStatus.ROOM_STATUS_INACTIVE, GooglePlayRTM.instance.currentRoom.status);
		Assert.Equal(0, G.partOnline);
		Fai("wait 150");
		Assert.True(Banner.showing);
	}

	[Fact]
	public void RitiroPrestoRipartePubblicitaSenzaICicliDiPrima() {
		Verde();
		// Leaving early restarts the ad timing from the leave: banner at about 153 s, no
		// interstitial 70 s later.
		Fai("press textuTst", "wait 10", "leave", "wait 132");
		Assert.False(Banner.showing);
		Fai("wait 21");
		Assert.True(Banner.showing);
		Fai("wait 70");
		Assert.Equal(0, Scena.Banner.bannInt.shown);
	}

	[Fact]
	public void InvitoAccettatoPartePostoUnoAlPrimoPacchetto() {
		Verde();
		Fai("press textuTst2", "wait 1");
		// On an accepted invite the rival car stays hidden until the first packet, and this player
		// starts from the first position.
		Assert.False(Attivo("MacchinaRete"));
		Fai("rival 1 0 5 0 0 0", "wait 3");
		Assert.True(Attivo("MacchinaRete"));
		Assert.Equal(G.PPartenz1.localPosition, Macch.transform.position);
		var inviati = GooglePlayRTM.instance.sent;
		Fai("rival 1 0 5 0 0 0", "rival 1 0 5 0 0 0", "rival 1 0 5 0 0 0", "wait 1");
		Assert.InRange(GooglePlayRTM.instance.sent - inviati, 4, 7);
	}

	/// <summary>
	/// Only the last rival value varies: against 70 with no own lap the player loses, 2 counts as
	/// no time and gives a draw, and a lap of about 4 s then wins.
	/// </summary>
	[Theory]
	[InlineData(false, 70, "HaiPerso")]
	[InlineData(false, 2, "Haipareg")]
	[InlineData(true, 2, "HaiVinto")]
	public void MigliorGiroPiuBassoVinceSottoTreSecondiNonConta(bool giro, float rivale, string cartello) {
		Verde();
		Fai("press textuTst", "wait 7");
		if (giro) Giro("wait 0.4");
		Fai("wait 300", $"rival 0 0 0 0 0 {rivale}");
		Assert.True(Attivo(cartello));
	}

	[Fact]
	public void PersoIlFocusLaGaraOnlineFinisce() {
		Verde();
		Fai("press textuTst", "wait 3", "focus 0");
		Assert.Equal(GP_RTM_RoomStatus.ROOM_STATUS_INACTIVE, GooglePlayRTM.instance.currentRoom.status);
		Fai("focus 1", "press btnContinue", "wait 8");
		// After the focus loss ends the room, continuing brings the car back to the origin within
		// 8 s.
		Assert.Equal(Vector3.zero, Macch.transform.position);
	}

	[Fact]
	public void PersoIlFocusMentreCercaUnNuovoInvitoAvviaLaGara() {
		Verde();
		Fai("press textuTst", "focus 0", "focus 1", "press btnContinue", "wait 2", "press textuTst", "wait 3");
		Assert.True(Attivo("MacchinaRete"));
	}
}
