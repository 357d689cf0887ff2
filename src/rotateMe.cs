/// <summary>
/// Spins its object five degrees about its local x axis every frame.
/// </summary>
public class rotateMe : UnityEngine.MonoBehaviour {
    private void Start() {
    }

    private void Update() {
        transform.Rotate(5f, 0f, 0f);
    }
}
