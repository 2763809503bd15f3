using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test: empty PlayerPrefs and a fresh run; the game driven through the start's scene and commands.
public abstract class Prova {
	protected readonly StringWriter Uscita = new StringWriter();

	protected Prova() {
		Engine.Reset();
		Console.SetOut(Uscita);
	}

	protected static Ago_GestoreGioco G => Scena.Gestore;
	protected static CarControl Macch => Scena.Gestore.Macch;

	protected static void Fai(params string[] comandi) {
		foreach (var c in comandi) Comandi.Esegui(c);
	}

	// Past the green light, with the pause and power buttons shown.
	protected static void Verde(int pista = 1) {
		Scena.Pista(pista);
		Fai("wait 9");
	}

	protected static void Giro(string attesa = "wait 0") {
		foreach (var n in "2 3 4 5 6 7 8 9 10 1".Split(' ')) Fai(attesa, "check " + n);
	}

	protected static bool Attivo(string nome) => Scena.Segnali.First(o => o.name == nome).activeSelf;
	protected static bool Disegnato(string nome) => Engine.Drawn.Any(c => c.label == nome);

	// A touch on the slider drawn as the N-th, at that fraction of its width.
	protected static void Tocca(int slider, float frazione) {
		var r = Engine.Drawn.Where(c => c.kind == "slider").ElementAt(slider).rect;
		Fai($"tap {r.x + r.width * frazione} {r.y + 2}");
	}
}
