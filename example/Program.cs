// The start: builds the select screen as its Unity scene would, and takes typed button presses.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    static PlayerDemo demo;
    public static Button next, play, buy;
    public static Text hargaTxt, JumlahUang;

    /// <summary>
    /// Adds the object to Engine.scene, so Frame runs its behaviours and GameObject.Find can see
    /// it.
    /// </summary>
    static T Buat<T>(string nama) where T : Component, new() {
        GameObject obj = new(nama);
        Engine.scene.Add(obj);
        return obj.AddComponent<T>();
    }

    // Sets a private [SerializeField] by name, as Unity's scene loader does.
    static void Isi(string field, object nilai) {
        // The name must match a field of PlayerDemo exactly, because GetField returns null for an
        // unknown name and SetValue then throws.
        typeof(PlayerDemo).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(demo, nilai);
    }

    // Runs two simulated seconds of frames, then prints what the screen shows.
    static void Jalan() {
        for (int i = 0; i < 20; i++) {
            Engine.Frame();
        }
        Console.WriteLine(Engine.loadedScene != null ? "scene loaded: " + Engine.loadedScene
            : $"bike {PlayerDemo.playerIndex}, coins {JumlahUang.text}, play {play.interactable}, buy {buy.interactable}, next {next.interactable}, price text {hargaTxt.text}");
    }

    public static void Load() {
        // A null name clears the scene, coroutines and pending loads and leaves loadedScene null,
        // which Main reads as still on this screen.
        Engine.OpenScene(null);
        demo = Buat<PlayerDemo>("PlayerDemo");
        // Move looks up "Next" by name to re-enable it, so this object must keep that name.
        Isi("next", next = Buat<Button>("Next"));
        Isi("play", play = Buat<Button>("Play"));
        Isi("buy", buy = Buat<Button>("Buy"));
        Isi("hargaTxt", hargaTxt = Buat<Text>("Harga"));
        Isi("JumlahUang", JumlahUang = Buat<Text>("Uang"));
        Isi("PanelHarga", Buat<Animator>("PanelHarga"));
        Isi("pade", Buat<Animator>("Pade"));
        Isi("logouang", Buat<Image>("LogoUang"));
        Isi("imageloading", Buat<Image>("Loading").gameObject);
        // These six bikes are never added to Engine.scene, so their Move never runs. Only copies
        // made by Object.Instantiate, which adds them to the scene, take part.
        Isi("Player", Enumerable.Range(0, 6).Select(i => new GameObject("Motor" + i).AddComponent<Player_Select.Move>().gameObject).ToArray());
        demo.HargaMotor = new[] { 0, 0, 250, 500, 1000, 2000 };
        Jalan();
    }

    /// <summary>
    /// A press counts only when the button is both interactable and enabled. Either way, Perintah
    /// then runs the frames.
    /// </summary>
    static void Tekan(Button tombol, Action aksi) {
        if (tombol.interactable && tombol.enabled) {
            aksi();
        } else {
            Console.WriteLine(tombol.gameObject.name + " can't be pressed now");
        }
    }

    public static void Perintah(string baris) {
        // "play Race" splits into "play" and "Race". A bare "play" or an unknown word matches no
        // case and only runs frames.
        string[] kata = baris.Split(' ', 2);
        switch (kata[0]) {
            case "next": Tekan(next, demo.RepeatPlayer); break;
            case "buy": Tekan(buy, demo.BeliMotor); break;
            case "play" when kata.Length > 1: Tekan(play, () => demo.Nextscene(kata[1])); break;
            case "back": demo.back(); break;
        }
        Jalan();
    }

    public static void Main() {
        Load();
        string baris;
        while (Engine.loadedScene == null && (baris = Console.ReadLine()) != null) {
            Perintah(baris);
        }
        PlayerPrefs.Save();
    }
}
