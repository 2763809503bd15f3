/*
 * Race tests drive a track scene with text commands and read the results from the game manager,
 * the signal objects and PlayerPrefs. Most start past the green light through Verde, and Giro
 * closes a lap by passing checkpoints 2 to 10 and then 1, with an optional wait before each.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GaraTest : Prova {
	[Fact]
	public void SemaforoSbloccaLaMacchinaEFaPartireIlTempoSulVerde() {
		Scena.Pista(1);
		Fai("wait 1");
		Assert.True(Attivo("nero"));
		Assert.InRange(G.nero.guiTexture.color.a, 0.1f, 0.9f);
		// At three seconds the red light still holds the car, so driving at 50 km/h reads 0.
		Fai("wait 2", "drive 50");
		Assert.True(Attivo("SemafRosso"));
		Assert.False(Attivo("SemafVerde"));
		Assert.Equal(0, Macch.VelocitaCar);
		Assert.Equal("Actual Time:", G.testo.text);
		Fai("wait 4", "drive 50");
		Assert.True(Attivo("SemafVerde"));
		Assert.False(Attivo("SemafRosso"));
		Assert.Equal(50, Macch.VelocitaCar, 1);
		Assert.InRange(G.guiTime, 0.1f, 0.5f);
	}

	[Fact]
	public void GiroSalvaIlMiglioreEInviaOgniGiro() {
		Verde();
		Giro();
		var best = PlayerPrefs.GetFloat("BestLapScorePistaC1");
		Assert.True(best > 1);
		// Ten waits of 0.5 s make this lap slower than the first, so the stored best stays.
		Giro("wait 0.5");
		Assert.Equal(best, PlayerPrefs.GetFloat("BestLapScorePistaC1"));
		Fai("wait 0.1");
		// A best of 2.5 s would read "Best:00:02:500": whole seconds in two digits, then the
		// thousandths.
		Assert.Equal($"Best:00:{(int)best:00}:{(int)(best * 1000) % 1000:000}", G.testoRec.text);
		Assert.Matches(@"^00:00:\d{3}$", G.testo.text);
		var punti = GooglePlayManager.instance.scores["LEADERBOARD_ID_1"];
		Assert.Equal(2, punti.Count);
		Assert.Equal((int)(best * 1000), punti[0]);
	}

	/// <summary>
	/// In the second case the restart comes after checkpoints 2 to 4, so the lap since the reset
	/// lacks them and nothing is submitted.
	/// </summary>
	[Theory]
	[InlineData("check 2,check 3,check 5,check 6,check 7,check 8,check 9,check 10,check 1")]
	[InlineData("check 2,check 3,check 4,press btnMenu,press btnRestart,check 5,check 6,check 7,check 8,check 9,check 10,check 1")]
	public void GiroSenzaTuttiICheckpointDallUltimoResetNonConta(string comandi) {
		Verde();
		Fai(comandi.Split(','));
		Assert.Empty(GooglePlayManager.instance.scores);
	}

	[Fact]
	public void IntermedioVerdeSePiuVeloceDelMigliore() {
		Verde();
		Giro("wait 0.5");
		Assert.Equal("intermediate", G.testoInterm.text);
		Fai("wait 0.2", "check 2");
		Assert.Equal(Color.green, G.testoInterm.color);
		Assert.Matches(@"^-?\d\d:\d{3}$", G.testoInterm.text);
	}

	[Fact]
	public void IntermedioRossoSePiuLentoEOltreUnMinutoTooMuch() {
		Verde();
		Giro();
		Fai("wait 3", "check 2");
		Assert.Equal(Color.red, G.testoInterm.color);
		Assert.Matches(@"^00:\d{3}$", G.testoInterm.text);
		Fai("wait 61", "check 3");
		Assert.Equal("Too Much..", G.testoInterm.text);
	}

	/// <summary>
	/// One digit per collider group, counting its enabled MeshColliders: "0003330000" means groups
	/// 3 to 5 have three each.
	/// </summary>
	static string Gruppi => string.Concat(Scena.Gruppi.Select(g => g.gameObject.GetComponentsInChildren<MeshCollider>().Count(c => c.enabled)));

	[Fact]
	public void GruppiDiColliderAttorniAlCheckpoint() {
		Verde();
		Fai("check 2", "check 3", "check 4", "check 5");
		Assert.Equal('1', Gruppi[5]);
		Fai("wait 0.5");
		Assert.Equal("0003330000", Gruppi);
		Fai("check 6", "check 7", "check 8", "check 9", "check 10", "wait 0.5");
		// After checkpoint 10 the groups with colliders on wrap round to 8, 9 and 0.
		Assert.Equal("3000000033", Gruppi);
	}

	[Fact]
	public void ContromanoBandieraNeraMacchinaFermaPoiReset() {
		Verde();
		// Going from 3 back to 2 is wrong way: black flag and the car held, then after 1.6 s a
		// fresh lap.
		Fai("check 2", "check 3", "check 2", "drive 50");
		Assert.True(Attivo("BandieraNera"));
		Assert.Equal(0, Macch.VelocitaCar);
		Fai("wait 1.6");
		Assert.False(Attivo("BandieraNera"));
		Assert.Equal("Actual Time:", G.testo.text);
	}

	[Theory]
	[InlineData("check 10")]
	[InlineData("check 2,check 1")]
	public void DallaLineaAl10ORetroSullaLineaSqualifica(string comandi) {
		Verde();
		Fai(comandi.Split(','));
		Assert.True(Attivo("BandieraNera"));
	}

	[Fact]
	public void PenalitaAggiungeISecondiAlGiro() {
		Verde();
		var prima = G.guiTime;
		Fai("penalty");
		Assert.True(Attivo("ImgPenality"));
		Assert.InRange(G.guiTime - prima, 5, 5.1f);
		Fai("wait 1.6");
		Assert.False(Attivo("ImgPenality"));
	}

	[Fact]
	public void UrtoForteGonfiaAirbagSangueEResetta() {
		Verde();
		Fai("hit 12", "wait 1");
		Assert.True(G.trasfAirb.localScale.x > 0.5f);
		Assert.True(Attivo("imgSanguObj"));
		Assert.True(G.imgSanguObj.guiTexture.color.a > 0.2f);
		Fai("wait 2");
		Assert.False(Attivo("imgSanguObj"));
		Assert.Equal(0.02f, G.trasfAirb.localScale.x, 3);
		Assert.Equal("Actual Time:", G.testo.text);
	}

	[Fact]
	public void UrtoSottoSogliaOSqualificatoNonScoppia() {
		Verde();
		// 11.9 stays under the impact threshold, and once disqualified at checkpoint 10 even 30
		// leaves the airbag at rest.
		Fai("hit 11.9", "wait 0.5");
		Assert.Equal(0.02f, G.trasfAirb.localScale.x, 3);
		Fai("check 10", "hit 30", "wait 0.5");
		Assert.Equal(0.02f, G.trasfAirb.localScale.x, 3);
	}

	[Fact]
	public void LancetteETestoSeguonoLaVelocita() {
		Verde();
		// CarSound in the stubs gives 800 + 120 × 10 × 5 = 6800 rpm at this speed.
		Fai("drive 120");
		Assert.Equal(187.2f, G.LancetVeloc.localEulerAngles.x, 1);
		Assert.Equal("km/h: 120", G.TestoVelo.text);
		Assert.True(G.LancetCntGiri.localEulerAngles.x > 99);
	}
}
