/// <summary>
/// Shows a promo image and a close button, both sized from screen width, once LoadXML.promoImage is
/// available. While the left mouse button is held, each frame tests the pointer: over the close
/// button it hides both and sets promoClosed, and over the visible image it calls
/// gameConfigs.promoUs.
/// </summary>
public class promoFun : UnityEngine.MonoBehaviour {
    private UnityEngine.GUITexture promoAd;

    private UnityEngine.GUITexture promoClose;

    private bool promoClosed;

    private void Start() {
        promoAd = UnityEngine.GameObject.Find("promo").guiTexture;
        // Two thirds of the screen width wide and one third high, so a 1200-pixel screen gives 800
        // by 400.
        promoAd.pixelInset = new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width / 1.5f, UnityEngine.Screen.width / 3);
        promoClose = UnityEngine.GameObject.Find("promoClose").guiTexture;
        promoClose.pixelInset = new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width / 20, UnityEngine.Screen.width / 20);
        promoClose.gameObject.SetActive(false);
    }

    private void Update() {
        if (UnityEngine.Input.GetMouseButton(0)) {
            MovementControl(UnityEngine.Input.mousePosition);
        }

        // promoClosed stops the button from returning after a close.
        if (LoadXML.promoImage && !promoClosed) {
            promoClose.gameObject.SetActive(true);
        }

        if (LoadXML.promoImage && promoAd.guiTexture.texture == null) {
            promoAd.guiTexture.texture = LoadXML.promoImage;
        }
    }

    private void MovementControl(UnityEngine.Vector2 position) {
        if (promoClose.GetScreenRect().Contains(position) && LoadXML.promoImage) {
            promoAd.gameObject.SetActive(false);
            promoClose.gameObject.SetActive(false);
            promoClosed = true;
        }

        if (promoAd.GetScreenRect().Contains(position) && promoAd.gameObject.activeInHierarchy && LoadXML.promoImage) {
            gameConfigs.promoUs();
        }
    }
}
