public class zombiehealth : UnityEngine.MonoBehaviour {
    private float times;

    private int hitSecond;

    private void Start() {
    }

    private void Update() {
        times = UnityEngine.Time.fixedTime;
    }

    private void OnTriggerStay(UnityEngine.Collider col) {
        // Damage applies once in each whole second of fixedTime that the contact reaches.
        if (col.gameObject.tag == "Enemy" && (int)times > hitSecond) {
            hitSecond = (int)times;
            DummyTarget.health--;
        }
    }
}
