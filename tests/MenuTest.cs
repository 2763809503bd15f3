/*
 * Menu tests press on-screen buttons and slider touches through the command driver, then check
 * time scale, volume, car tuning and the PlayerPrefs keys behind each choice. Reloading a track
 * with Scena.Pista inside a test keeps the saved prefs, which is how persistence across starts is
 * checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTest : Prova {
	[Fact]
	public void PausaFermaTempoESuonoContinuaLiRiporta() {
		Verde();
		Fai("press btnMenu");
		// Pause stops time and sound: Time.time does not advance over the following one-second
		// wait.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Disegnato("btnContinue"));
		var t = Time.time;
		Fai("wait 1");
		Assert.Equal(t, Time.time);
		Fai("press btnContinue", "wait 0.5");
		// After continuing, time scale climbs back gradually: partway after 0.5 s, full after four
		// more seconds.
		Assert.InRange(Time.timeScale, 0.001f, 0.99f);
		Assert.Equal(1, AudioListener.volume);
		Fai("wait 4");
		Assert.Equal(1, Time.timeScale);
		Fai("focus 0");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void RicominciaPisteEUscita() {
		Verde();
		Fai("press btnMenu", "press btnRestart");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Actual Time:", G.testo.text);
		Fai("wait 9", "press btnMenu", "press Pista3bt", "wait 0.1");
		Assert.Equal(3, G.PistaNumero);
		Assert.Equal(1, Time.timeScale);
		Fai("wait 9", "press btnMenu", "press btnExit");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void TipoDiControlloECalibrazioneSalvati() {
		Verde();
		Fai("press btnMenu", "press btnChangeContr");
		Assert.True(Attivo("ControllerImg1"));
		Assert.True(Attivo("JoySterzoI"));
		Assert.False(Attivo("JoyFrenoGirosI"));
		Assert.Equal(1, PlayerPrefs.GetInt("TipoControllo"));
		// A tap at 640, 360 dismisses the control picture; a full-width touch on slider 0 then
		// sets the steering calibration near 1.7.
		Fai("tap 640 360");
		Assert.False(Attivo("ControllerImg1"));
		Tocca(0, 0.999f);
		Assert.InRange(PlayerPrefs.GetFloat("CalibSterz"), 1.69f, 1.7f);
		Assert.InRange(Macch.scalaCalib, 1.69f, 1.7f);
		// The calibration survives the track reload from Pista1bt, and the reset writes 1 back.
		Fai("press Pista1bt", "wait 9");
		Assert.InRange(Macch.scalaCalib, 1.69f, 1.7f);
		Fai("press btnMenu", "press btnResetCalib");
		Assert.Equal(1, PlayerPrefs.GetFloat("CalibSterz"));
	}

	[Fact]
	public void PotenzaRaceSportSalvata() {
		Verde(2);
		Assert.Equal(7.6f, Macch.motorPerformancePeak);
		Fai("press btnSport");
		Assert.Equal(5.8f, Macch.motorPerformancePeak);
		Assert.Equal(1, PlayerPrefs.GetInt("Power"));
		Fai("press btnRace");
		Assert.Equal(7.6f, Macch.motorPerformancePeak);
		Assert.True(Disegnato("btnRaceA"));
	}

	[Fact]
	public void PotenzaEQualitaScelteTornanoAllAvvio() {
		Verde();
		Fai("press btnSport", "press btnMenu", "press btnLowQuality");
		Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);
		Assert.Equal(1, PlayerPrefs.GetInt("qualityB"));
		// Filtering is set back on before the reload, so the check reflects the saved qualityB
		// choice.
		QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
		Scena.Pista(3);
		Fai("wait 0.1");
		Assert.Equal(5.8f, Macch.motorPerformancePeak);
		Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);
	}

	[Fact]
	public void SetupTempoFermoEsceApplicandoIlPresetConPenalita() {
		Verde();
		Fai("press btnTextureSetting");
		Assert.Equal(0, Time.timeScale);
		// The track's setup panel draws 11 sliders, one more than the standalone Setup scene, and
		// does not draw the ESP switch while open.
		Assert.Equal(11, Engine.Drawn.Count(c => c.kind == "slider"));
		Assert.False(Disegnato("ESP:btnTextureAIUTIon"));
		Tocca(5, 0.999f);
		Fai("press btnTextureSetSave");
		Assert.InRange(PlayerPrefs.GetFloat("val11"), 1.59f, 1.6f);
		// Saving alone leaves steerMax at 20; exiting applies it, 31.8–32 matching 20 scaled by
		// the saved 1.59–1.6, and adds a 5 s penalty.
		Assert.Equal(20, Macch.steerMax);
		var prima = G.guiTime;
		Fai("press btnTextureSetExit", "wait 0.05");
		Assert.InRange(Macch.steerMax, 31.8f, 32);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Attivo("ImgPenality"));
		Assert.InRange(G.guiTime - prima, 5, 5.2f);
		Fai("press btnTextureSetting", "press btnTextureSet2", "press btnTextureSetExit");
		Assert.Equal(20, Macch.steerMax);
		Assert.Equal(2, PlayerPrefs.GetInt("qualePresetAttivoB"));
		Fai("press btnTextureSetting", "press btnTextureSet1", "press btnTextureSetReset", "press btnTextureSetExit");
		// Reset on preset 1 brings steerMax back to 20 but leaves the saved val11 as it was.
		Assert.Equal(20, Macch.steerMax);
		Assert.InRange(PlayerPrefs.GetFloat("val11"), 1.59f, 1.6f);
	}

	[Fact]
	public void PrimoAvvioScriveIPresetIPrimiSalvatiSiCaricano() {
		Scena.Pista(1);
		Fai("wait 0.1");
		// A first start writes the presets and selects preset 1, whose brake balance 0.8 reaches
		// the car; with preset 2 active and valB11 at 1.5, steerMax becomes 30.
		Assert.Equal(1, PlayerPrefs.GetInt("qualePresetAttivoB"));
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("valC10"));
		Assert.Equal(0.8f, Macch.brakeBalance);
		PlayerPrefs.SetInt("qualePresetAttivoB", 2);
		PlayerPrefs.SetFloat("valB11", 1.5f);
		Scena.Pista(1);
		Fai("wait 0.1");
		Assert.Equal(30, Macch.steerMax);
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("valB11"));
	}

	[Fact]
	public void Preset3PortaIlBaricentroFinoAZero() {
		Verde();
		Fai("press btnTextureSetting", "press btnTextureSet3");
		Tocca(3, 0);
		Fai("press btnTextureSetExit");
		// At zero on slider 3, preset 3 puts the centre of mass at z 0, while preset 1 still
		// leaves 0.341 × 0.4.
		Assert.Equal(0, G.COMcar.localPosition.z);
		Fai("press btnTextureSetting", "press btnTextureSet1");
		Tocca(3, 0);
		Fai("press btnTextureSetExit");
		Assert.Equal(0.341f * 0.4f, G.COMcar.localPosition.z, 4);
	}

	[Theory]
	[InlineData("ESP:", "salvESPval")]
	[InlineData("TC:", "salvTCval")]
	[InlineData("Guida:", "LineaAiutoGuid")]
	public void InterruttoriSalvatiENascostiNelSetup(string p, string chiave) {
		// Acceso reads the state each switch drives: the car's ESP or TC flag, or the guide lines
		// signal.
		bool Acceso() => p == "ESP:" ? G.MacchSett.esp : p == "TC:" ? G.MacchSett.tc : Attivo("Linee");
		Verde();
		Assert.True(Acceso());
		Fai("press " + p + "btnTextureAIUTIon");
		Assert.False(Acceso());
		Assert.Equal(1, PlayerPrefs.GetInt(chiave));
		Scena.Pista(1);
		Fai("wait 0.1");
		Assert.False(Acceso());
		Fai("press btnTextureSetting");
		Assert.False(Disegnato(p + "btnTextureAIUTIoff"));
		Fai("press btnTextureSetExit", "press " + p + "btnTextureAIUTIoff");
		Assert.True(Acceso());
		Assert.Equal(0, PlayerPrefs.GetInt(chiave));
	}

	[Fact]
	public void PannelloDieciSliderNeiLimitiIlQuintoAScatti() {
		Scena.Setup();
		Fai("wait 0.1");
		Assert.Equal(10, Engine.Drawn.Count(c => c.kind == "slider"));
		// Slider 0 spans 0.4 to about 1.6, slider 4 snaps to 0, 1 or 2 (0.25 gives 0, 0.75 gives
		// 1, the far end 2), and slider 9 reaches about 2.
		Tocca(0, 0.999f);
		Assert.InRange(Scena.Pannello.val1, 1.59f, 1.6f);
		Tocca(0, 0);
		Assert.Equal(0.4f, Scena.Pannello.val1);
		Tocca(4, 0.75f);
		Assert.Equal(1, Scena.Pannello.val5);
		Tocca(4, 0.25f);
		Assert.Equal(0, Scena.Pannello.val5);
		Tocca(4, 0.999f);
		Assert.Equal(2, Scena.Pannello.val5);
		Tocca(9, 0.999f);
		Assert.InRange(Scena.Pannello.val10, 1.99f, 2);
	}
}
