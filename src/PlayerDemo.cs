/*
 * Runs a vehicle-selection screen that cycles through six prefabs, spawning each at this object's
 * position. Unlock state lives in PlayerPrefs string keys "0" to "5", each holding "kunci" or
 * "buka", and the balance lives in "Uang". Awake unlocks the first two on a fresh save, and once
 * all six are unlocked it hides the money display and buy button. RepeatPlayer moves to the next
 * vehicle and sets the play and buy buttons from lock state and balance, while BeliMotor pays for
 * and unlocks the current one. Both scene changes fade out, then load asynchronously with
 * activation held back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerDemo : MonoBehaviour {
    [SerializeField] private Button next;
    [SerializeField] private Button play;
    [SerializeField] private Text hargaTxt;
    [SerializeField] private Text JumlahUang;
    [SerializeField] private Animator PanelHarga;
    [SerializeField] private Button buy;
    private int uangku;

    [HideInInspector]public bool lanjut;
    [HideInInspector] public bool isShow;

    [SerializeField] private Animator pade;
    [SerializeField] private GameObject imageloading;
    [SerializeField] private Image logouang;
    [SerializeField] private GameObject[] Player = new GameObject[6];
    /// <summary>
    /// Static, so other scripts can read it, and Start resets it to 0 each time this screen loads.
    /// </summary>
    [HideInInspector] public static int playerIndex = 0;
    /// <summary>
    /// Indexed by playerIndex, which runs 0 to 5, so this and Player need six entries.
    /// </summary>
    public int[] HargaMotor = new int[6];
    private string[] kunciMotor = new string[6];
    private void Awake() {
        string[] tempKM = new string[2];
        for (int i = 0; i < tempKM.Length; i++) {
            tempKM[i] = PlayerPrefs.GetString(i.ToString(), "kunci");
        }
        // Both keys still return the "kunci" default only on a fresh save, which starts the player
        // with vehicles 0 and 1 unlocked.
        if (tempKM[0].Equals("kunci") && tempKM[1].Equals("kunci")) {
            for (int i = 0; i < tempKM.Length; i++) {
                PlayerPrefs.SetString(i.ToString(), "buka");
            }
        }
        string[] TempKunci = new string[Player.Length];
        for(int i = 0; i < Player.Length; i++) {
            TempKunci[i] = PlayerPrefs.GetString(i.ToString(), "kunci");
        }
        // Indices 0 to 5 are checked explicitly, which assumes Player has exactly six entries.
        if(TempKunci[0].Equals("buka") && TempKunci[1].Equals("buka") && TempKunci[2].Equals("buka") && TempKunci[3].Equals("buka") &&
            TempKunci[4].Equals("buka") && TempKunci[5].Equals("buka")) {
            JumlahUang.enabled = false;
            uangku = 0;
            PlayerPrefs.SetInt("Uang", uangku);
            logouang.enabled = false;
            buy.enabled = false;
            PlayerPrefs.SetString("complete", "true");
        } else {
            uangku = PlayerPrefs.GetInt("Uang", 0);
            JumlahUang.text = uangku.ToString();
        }
    }

    void Start() {
        imageloading.SetActive(false);
        playerIndex = 0;
        PlayerPrefs.SetInt("PlayerIndex", playerIndex);
        next.interactable = false;
        PanelHarga.SetBool("In", false);
        PanelHarga.SetBool("Out", false);
        Instantiate(Player[playerIndex], transform.position, Quaternion.identity);
    }
    public void RepeatPlayer() {
        next.interactable = false;
        playerIndex++;
        // Wraps around, so pressing next on vehicle 5 gives 6, which resets to 0.
        if (playerIndex > 5) {
            playerIndex = 0;
        }
        kunciMotor[playerIndex] = PlayerPrefs.GetString(playerIndex.ToString(), "kunci");
        Instantiate(Player[playerIndex], transform.position, Quaternion.identity);

        // Reads isShow before it is updated below, so lanjut records whether the previous vehicle
        // was locked.
        if (isShow) {
            lanjut = true;
        } else {
            lanjut = false;
        }
        Player_Select.Move.gerak = true;
        if (kunciMotor[playerIndex].Equals("buka")) {
            // Only unlocked vehicles are stored as the selection, so landing on a locked one keeps
            // the last unlocked choice saved.
            PlayerPrefs.SetInt("PlayerIndex", playerIndex);
            play.interactable = true;
            isShow = false;
        }
        else {
            play.interactable = false;
            isShow = true;
            // For example, with a balance of 500 and a price of 300, buy is enabled.
            if(uangku >= HargaMotor[playerIndex]) {
                buy.interactable = true;
            } else {
                buy.interactable = false;
            }
        }
    }
    public void BeliMotor() {
        PlayerPrefs.SetString(playerIndex.ToString(), "buka");
        play.interactable = true;
        // This method does not check the balance. Buy is enabled only through RepeatPlayer's
        // check, so 500 minus 300 leaves 200 to store.
        uangku -= HargaMotor[playerIndex];
        PlayerPrefs.SetInt("Uang", uangku);
        PlayerPrefs.SetInt("PlayerIndex", playerIndex);
        // Flushes to disk so the unlock and the spent money survive a crash or quit.
        PlayerPrefs.Save();
        JumlahUang.text = uangku.ToString();
        hargaTxt.text = "Succesfully";
        PanelHarga.SetBool("Out", true);
        PanelHarga.SetBool("In", false);
        
    }
    public void Nextscene(string scene) {
        StartCoroutine(loading(scene));
    }

    IEnumerator loading(string scene) {
        imageloading.SetActive(true);
        pade.SetBool("In", true);
        yield return new WaitForSeconds(1);
        AsyncOperation Scene = SceneManager.LoadSceneAsync(scene);
        // With activation held, Unity stops progress at 0.9, so the loop below waits for loading
        // to finish before showing the scene.
        Scene.allowSceneActivation = false;
        yield return new WaitForEndOfFrame();
        while (Scene.progress < 0.9f) {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        Scene.allowSceneActivation = true;
    }
    public void back() {
        StartCoroutine(kembali());
    }
    /// <summary>
    /// Repeats the loading sequence with a fixed target scene.
    /// </summary>
    IEnumerator kembali() {
        imageloading.SetActive(true);
        pade.SetBool("In", true);
        yield return new WaitForSeconds(1);
        AsyncOperation Scene = SceneManager.LoadSceneAsync("Main Menu");
        Scene.allowSceneActivation = false;
        yield return new WaitForEndOfFrame();
        while (Scene.progress < 0.9f) {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        Scene.allowSceneActivation = true;
    }
}
