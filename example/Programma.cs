// The start: `dotnet run --project example -- SCENE` (1..4 or setup) loads that scene and runs it on the commands typed
// on standard input, one a line, until quit or the end of input. PlayerPrefs are kept in playerprefs.txt.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Comandi {
	/// <summary>
	/// A relative path, so the file is looked up in the working directory; it is read once before
	/// the scene is built and written once after the command loop.
	/// </summary>
	const string FilePrefs = "playerprefs.txt";

	/// <summary>
	/// A bad argument exits with code 2 before the prefs are loaded. An exception that Esegui does
	/// not catch leaves Main before the final Save, so those prefs are not written.
	/// </summary>
	static void Main(string[] args) {
		var scena = args.Length > 0 ? args[0] : "";
		// Only "setup" or a whole number from 1 to 4 passes; for example "5", "2.0" or no argument
		// prints the usage line.
		if (scena != "setup" && !(int.TryParse(scena, out var n) && n >= 1 && n <= 4)) {
			Console.WriteLine("usage: dotnet run --project example -- 1|2|3|4|setup");
			Environment.Exit(2);
		}
		PlayerPrefs.Load(FilePrefs);
		if (scena == "setup") Scena.Setup();
		else Scena.Pista(int.Parse(scena));
		Engine.Log("scene " + scena + " loaded");
		string riga;
		while (!Engine.Quit && (riga = Console.ReadLine()) != null && riga.Trim() != "quit") Esegui(riga);
		PlayerPrefs.Save(FilePrefs);
	}

	/// <summary>
	/// The invariant culture makes "2.5" parse on any locale. An index past the last word throws
	/// IndexOutOfRangeException, which Esegui reports as a missing number.
	/// </summary>
	static float Numero(string[] p, int i) =>
		float.TryParse(p[i], NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : throw new FormatException("bad number: " + p[i]);

	// One command; every one that acts is followed by the frame it happens in.
	public static void Esegui(string riga) {
		// Runs of spaces give no empty words, but tabs are not separators.
		var p = riga.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		try {
			// Only Pista sets Gestore, and Nuova clears it, so it is null in the setup scene.
			var suPista = Scena.Gestore != null;
			var macchina = suPista ? Scena.Gestore.Macch : null;
			switch (p[0]) {
			case "wait":
				// Seconds become frames at 60 a second, rounded: "wait 1.5" runs 90 frames and
				// "wait 0.005" runs none. There is no extra frame after it.
				for (int f = (int)Math.Round(Numero(p, 1) * 60); f > 0 && !Engine.Quit; f--) Engine.Frame();
				return;
			case "tap":
				Engine.Touch(Numero(p, 1), Numero(p, 2));
				break;
			case "press":
				// The label is everything after the command word, so labels with spaces match. A
				// bare "press" gives an empty name. The label is looked up in the controls drawn
				// by the last frame.
				var nome = riga.Trim().Substring(5).Trim();
				var c = Engine.Drawn.FirstOrDefault(d => d.label == nome);
				if (c == null) { Console.WriteLine("no control " + nome + " on screen"); return; }
				// The touch lands on the control's centre and is handled in the frame that
				// follows.
				Engine.Touch(c.rect.x + c.rect.width / 2, c.rect.y + c.rect.height / 2);
				break;
			case "show":
				Mostra();
				return;
			case "prefs":
				foreach (var v in PlayerPrefs.All) Console.WriteLine($"  {v.Key} = {v.Value}");
				return;
			case "focus":
				Engine.Broadcast("OnApplicationFocus", Numero(p, 1) != 0);
				break;
			case "network":
				GooglePlayConnection.instance.SetNetwork(Numero(p, 1) != 0);
				break;
			// These guarded cases must come before the unguarded ones at 89. In the setup scene
			// they fall through to that case.
			case "check" when suPista:
				// The cast truncates, so "check 2.7" means checkpoint 2.
				var n = (int)Numero(p, 1);
				if (n < 1 || n > 10) throw new FormatException("bad number: checkpoint " + p[1] + " is not 1..10");
				// Sends the checkpoint's trigger the car body's collider, as if the car had driven
				// through it.
				Engine.Send(Scena.Check[n - 1].gameObject, "OnTriggerEnter", Scena.CorpoMacchina.GetComponent<Collider>());
				break;
			case "penalty" when suPista:
				Engine.Send(Scena.Penalita.gameObject, "OnTriggerEnter", Scena.CorpoMacchina.GetComponent<Collider>());
				break;
			case "hit" when suPista:
				// The value is the speed of impact, sent backwards along z: "hit 20" gives (0, 0,
				// -20).
				Engine.Send(macchina.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, -Numero(p, 1)) });
				break;
			case "drive" when suPista:
				// Converts km/h to m/s along z: "drive 36" gives 10 m/s. Without a second number
				// the steering goes back to 0.
				macchina.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, Numero(p, 1) / 3.6f);
				macchina.steerInput = p.Length > 2 ? Numero(p, 2) : 0;
				break;
			case "rival" when suPista:
				// Builds the packet in the order Mostra decodes sent packets: position, rotation,
				// then the three floats it labels steer, wheel and best.
				var s = new UnitySerializer();
				s.Serialize(new Vector3(Numero(p, 1), Numero(p, 2), Numero(p, 3)));
				s.Serialize(Quaternion.identity);
				s.Serialize(Numero(p, 4));
				s.Serialize(Numero(p, 5));
				s.Serialize(Numero(p, 6));
				if (!GooglePlayRTM.instance.Receive(s.ByteArray)) Console.WriteLine("no room open: the packet goes nowhere");
				break;
			case "leave" when suPista:
				GooglePlayRTM.instance.RivalLeaves();
				break;
			case "check": case "penalty": case "hit": case "drive": case "rival": case "leave":
				Console.WriteLine(p[0] + ": not in a track scene");
				return;
			default:
				Console.WriteLine("unknown command: " + p[0]);
				return;
			}
			// Each acting command gets one frame, so a touch or message set above is handled
			// before the next line.
			Engine.Frame();
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			// An IndexOutOfRangeException here means too few words, as in "tap 10".
			Console.WriteLine(e is FormatException ? e.Message : p[0] + ": a number is missing");
		}
	}

	static void Mostra() {
		Console.WriteLine($"time {Time.time:0.00} (timeScale {Time.timeScale:0.00}, volume {AudioListener.volume:0.00})");
		foreach (var c in Engine.Drawn) Console.WriteLine("  " + c);
		// Segnali holds the hidden objects Riempi made, plus the rival car. Only the names of
		// those now active are printed.
		Console.WriteLine("active: " + string.Join(", ", Scena.Segnali.Where(o => o.activeSelf).Select(o => o.name)));
		if (Scena.Gestore == null) return;
		var g = Scena.Gestore;
		foreach (var t in new[] { g.testo, g.testoRec, g.testoInterm, g.TestoVelo })
			Console.WriteLine($"  {t.gameObject.name}: \"{t.text}\" {t.color}");
		var m = g.Macch;
		Console.WriteLine($"car: {m.VelocitaCar:0.0} km/h, {(m.bloccata ? "held" : "free")}, position {m.transform.position}, " +
			$"motorPerformancePeak {m.motorPerformancePeak:0.0}, steerMax {m.steerMax:0.0}, airDrag {m.airDrag:0.0}, " +
			$"brakeBalance {m.brakeBalance:0.00}, suspension {g.FL.suspensionDistance:0.00}, anti-roll {g.AntRollF.AntiRoll:0}/{g.AntRollR.AntiRoll:0}, " +
			$"tc {(g.MacchSett.tc ? "on" : "off")}, esp {(g.MacchSett.esp ? "on" : "off")}, calibration {m.scalaCalib:0.00}");
		Console.WriteLine($"gauges: rev needle {g.LancetCntGiri.localEulerAngles.x:0.0}, speed needle {g.LancetVeloc.localEulerAngles.x:0.0}; " +
			$"black cover alpha {g.nero.guiTexture.color.a:0.00}, red overlay alpha {g.imgSanguObj.guiTexture.color.a:0.00}, airbag {g.trasfAirb.localScale.x:0.00}");
		Console.WriteLine("collider groups on: " + string.Join(" ", Scena.Gruppi.Select((gr, i) =>
			$"{i + 1}:{gr.gameObject.GetComponentsInChildren<MeshCollider>().Count(c => c.enabled)}/3")));
		Console.WriteLine($"ads: banner {(Scena.Banner.bann.showing ? "showing" : "hidden")}, full-screen ads shown {Scena.Banner.bannInt.shown}");
		var rtm = GooglePlayRTM.instance;
		var ultimo = "";
		// lastSent stays null until the game sends while a room is active.
		if (rtm.lastSent != null) {
			var d = new UnitySerializer(rtm.lastSent);
			// Interpolation runs left to right, so the Deserialize calls read the packet fields in
			// order.
			ultimo = $", last: position {d.DeserializeVector3()}, rotation {d.DeserializeQuaternion().eulerAngles}, steer {d.DeserializeFloat():0.00}, wheel {d.DeserializeFloat():0.00}, best {d.DeserializeFloat():0.000}";
		}
		Console.WriteLine($"online: room {rtm.currentRoom.status}, packets sent {rtm.sent}{ultimo}; rival car at {Scena.Online.MacchinaRete.transform.position}");
	}
}
