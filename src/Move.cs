using UnityEngine;
using UnityEngine.UI;

namespace Player_Select {
    // On each bike: the one shown before rides off, then the one on show frees the Next button.
    public class Move : MonoBehaviour {
        public static bool gerak;
        private static Move tampil;
        [SerializeField] private float kecepatan = 20f;
        [SerializeField] private float jarak = 10f;
        private bool siap;

        void Start() {
            tampil = this;
        }

        void Update() {
            if (tampil != this) {
                transform.Translate(kecepatan * Time.deltaTime, 0, 0);
                if (System.Math.Abs(transform.position.x - tampil.transform.position.x) >= jarak) {
                    gerak = false;
                    Destroy(gameObject);
                }
            } else if (!gerak && !siap) {
                siap = true;
                GameObject.Find("Next").GetComponent<Button>().interactable = true;
            }
        }
    }
}
