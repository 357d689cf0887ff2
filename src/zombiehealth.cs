public class zombiehealth : UnityEngine.MonoBehaviour {
    private float times;

    private void Start() {
    }

    private void Update() {
        times = UnityEngine.Time.fixedTime;
    }

    private void OnTriggerStay(UnityEngine.Collider col) {
        // Damage applies only when fixedTime lands on a whole second, so at most once per second
        // of contact.
        if (col.gameObject.tag == "Enemy" && times % 1f == 0f) {
            DummyTarget.health--;
        }
    }
}
