using UnityEngine;

public class FullScreenGui : MonoBehaviour {
    GUITexture mgui_image;
    float GUIPageWidth = 1280;
    float GUIPageHeight = 800;

    void OnEnable() {
        mgui_image = gameObject.GetComponent<GUITexture>();

        GuiTextureSizer(mgui_image);
    }

    void OnDisable() {
    }

    void GuiTextureSizer(GUITexture GUITextureName) {
        // Fills the whole screen from the bottom-left corner again on each enable.
        GUITextureName.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
    }
}
